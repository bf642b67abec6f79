/*
 * Keeps ten shared HALCON tuples as public static fields, each with a getter and setter pair that
 * work the same way. A setter takes ownership of the tuple it receives and disposes the tuple it
 * replaces, so one static slot owns at most one live tuple at a time. Getters hand out the stored
 * reference itself rather than a copy. As a result, a tuple obtained earlier becomes disposed once
 * a different tuple is set for the same slot.
 */
using HalconDotNet;

namespace MyProcesses.Alogrithms.Halcon
{
	public partial class HDevelopExport
	{

		/// <summary>
		/// These fields are public, so assigning one directly skips the disposal its setter
		/// performs.
		/// </summary>
		public static HTuple gIsSinglePose;
		public static HTuple gTerminationButtonLabel;
		public static HTuple gInfoDecor;
		public static HTuple gInfoPos;
		public static HTuple gTitlePos;
		public static HTuple gTitleDecor;
		public static HTuple gAlphaDeselected;
		public static HTuple gDispObjOffset;
		public static HTuple gLabelsDecor;
		public static HTuple gUsesOpenGL;


		/// <summary>
		/// Returns the shared instance, or null if nothing was set; callers must not dispose it
		/// themselves.
		/// </summary>
		public static HTuple ExpGetGlobalVar_gIsSinglePose()
		{



			return gIsSinglePose;
		}

		/// <summary>
		/// Passing null disposes the current tuple and leaves the slot empty.
		/// </summary>
		public static void ExpSetGlobalVar_gIsSinglePose(HTuple val)
		{

			// The casts to object force a reference comparison instead of any overloaded operator.
			// Setting the tuple already stored therefore does nothing, rather than disposing the
			// very tuple being kept.
			if ((object)gIsSinglePose != (object)val)
			{
				if ((object)gIsSinglePose != null)
				{
					// This runs before the new value is stored, so the old tuple is released even
					// if no other reference to it remains.
					gIsSinglePose.Dispose();
				}

				gIsSinglePose = val;
			}

		}

		public static HTuple ExpGetGlobalVar_gTerminationButtonLabel()
		{



			return gTerminationButtonLabel;
		}

		public static void ExpSetGlobalVar_gTerminationButtonLabel(HTuple val)
		{

			if ((object)gTerminationButtonLabel != (object)val)
			{
				if ((object)gTerminationButtonLabel != null)
				{
					gTerminationButtonLabel.Dispose();
				}

				gTerminationButtonLabel = val;
			}

		}

		public static HTuple ExpGetGlobalVar_gInfoDecor()
		{



			return gInfoDecor;
		}

		public static void ExpSetGlobalVar_gInfoDecor(HTuple val)
		{

			if ((object)gInfoDecor != (object)val)
			{
				if ((object)gInfoDecor != null)
				{
					gInfoDecor.Dispose();
				}

				gInfoDecor = val;
			}

		}

		public static HTuple ExpGetGlobalVar_gInfoPos()
		{



			return gInfoPos;
		}

		public static void ExpSetGlobalVar_gInfoPos(HTuple val)
		{

			if ((object)gInfoPos != (object)val)
			{
				if ((object)gInfoPos != null)
				{
					gInfoPos.Dispose();
				}

				gInfoPos = val;
			}

		}

		public static HTuple ExpGetGlobalVar_gTitlePos()
		{



			return gTitlePos;
		}

		public static void ExpSetGlobalVar_gTitlePos(HTuple val)
		{

			if ((object)gTitlePos != (object)val)
			{
				if ((object)gTitlePos != null)
				{
					gTitlePos.Dispose();
				}

				gTitlePos = val;
			}

		}

		public static HTuple ExpGetGlobalVar_gTitleDecor()
		{



			return gTitleDecor;
		}

		public static void ExpSetGlobalVar_gTitleDecor(HTuple val)
		{

			if ((object)gTitleDecor != (object)val)
			{
				if ((object)gTitleDecor != null)
				{
					gTitleDecor.Dispose();
				}

				gTitleDecor = val;
			}

		}

		public static HTuple ExpGetGlobalVar_gAlphaDeselected()
		{



			return gAlphaDeselected;
		}

		public static void ExpSetGlobalVar_gAlphaDeselected(HTuple val)
		{

			if ((object)gAlphaDeselected != (object)val)
			{
				if ((object)gAlphaDeselected != null)
				{
					gAlphaDeselected.Dispose();
				}

				gAlphaDeselected = val;
			}

		}

		public static HTuple ExpGetGlobalVar_gDispObjOffset()
		{



			return gDispObjOffset;
		}

		public static void ExpSetGlobalVar_gDispObjOffset(HTuple val)
		{

			if ((object)gDispObjOffset != (object)val)
			{
				if ((object)gDispObjOffset != null)
				{
					gDispObjOffset.Dispose();
				}

				gDispObjOffset = val;
			}

		}

		public static HTuple ExpGetGlobalVar_gLabelsDecor()
		{



			return gLabelsDecor;
		}

		public static void ExpSetGlobalVar_gLabelsDecor(HTuple val)
		{

			if ((object)gLabelsDecor != (object)val)
			{
				if ((object)gLabelsDecor != null)
				{
					gLabelsDecor.Dispose();
				}

				gLabelsDecor = val;
			}

		}

		public static HTuple ExpGetGlobalVar_gUsesOpenGL()
		{



			return gUsesOpenGL;
		}

		/// <summary>
		/// Follows the same ownership rule as the other setters above.
		/// </summary>
		public static void ExpSetGlobalVar_gUsesOpenGL(HTuple val)
		{

			if ((object)gUsesOpenGL != (object)val)
			{
				if ((object)gUsesOpenGL != null)
				{
					gUsesOpenGL.Dispose();
				}

				gUsesOpenGL = val;
			}

		}
	}
}
