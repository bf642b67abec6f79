/*
 * Draws a multi-line text button with a raised 3D look into a HALCON window, and places a title
 * block and an information block at positions chosen by global settings. disp_text_button saves
 * the window's color, image part, clip setting and draw mode. It then switches the window to pixel
 * coordinates, draws two shadow polygons and a filled face, writes each line, and restores what it
 * saved. disp_title_and_information splits the title and the information text on newlines. It
 * computes a window-coordinate anchor for each block from gTitlePos or gInfoPos and the decor
 * tuples, then passes each block to disp_message. Both methods dispose their local tuples on
 * return and when a HalconException is caught, then rethrow it.
 */
using HalconDotNet;

namespace MyProcesses.Alogrithms.Halcon
{
	/// <summary>
	/// Class for exporting procedures from HDevelop
	/// </summary>
	public partial class HDevelopExport
	{
		// Chapter: Graphics / Text
		// Short Description: Display a text button in a window. 
		public static void disp_text_button(HTuple hv_WindowHandle, HTuple hv_String, HTuple hv_CoordSystem,
			HTuple hv_Row, HTuple hv_Column, HTuple hv_TextColor, HTuple hv_ButtonColor)
		{
			// Local iconic variables 

			HObject ho_Rectangle1, ho_Rectangle2, ho_Rectangle;
			// Local control variables 

			HTuple hv_Red = new HTuple(), hv_Green = new HTuple(), hv_Blue = new HTuple();
			HTuple hv_Row1Part = new HTuple(), hv_Column1Part = new HTuple(), hv_Row2Part = new HTuple();
			HTuple hv_Column2Part = new HTuple(), hv_RowWin = new HTuple(), hv_ColumnWin = new HTuple();
			HTuple hv_WidthWin = new HTuple(), hv_HeightWin = new HTuple(), hv_Exception = new HTuple();
			HTuple hv_ButtonColorRgb = new HTuple(), hv_Shift = new HTuple(), hv_ShadowColorLeftToPass = new HTuple();
			HTuple hv_ShadowColorRightToPass = new HTuple(), hv_ShadowColorLeft = new HTuple();
			HTuple hv_ShadowColorRight = new HTuple(), hv_Ascent = new HTuple(), hv_Descent = new HTuple();
			HTuple hv_MaxWidth = new HTuple(), hv_MaxHeight = new HTuple(), hv_RowFactor = new HTuple();
			HTuple hv_ColumnFactor = new HTuple();
			HTuple hv_YButtonExt = new HTuple(), hv_Column2 = new HTuple(), hv_Row2 = new HTuple();
			HTuple hv_ColumnEnd = new HTuple();
			HTuple hv_TextWidths = new HTuple(), hv_i = new HTuple();
			HTuple hv_Ascent1 = new HTuple(), hv_Descent1 = new HTuple(), hv_Width = new HTuple();
			HTuple hv_Height = new HTuple(), hv_XTextExt = new HTuple(), hv_YTextExt = new HTuple();
			HTuple hv_ClipRegion = new HTuple(), hv_Draw = new HTuple(), hv_DelRad = new HTuple();
			HTuple hv_CurrentTextColor = new HTuple();
			// Row, Column, String and TextColor are copied so the method can reassign them without
			// changing the caller's tuples.
			HTuple hv_Column_COPY_INP_TMP = new HTuple(hv_Column);
			HTuple hv_Row_COPY_INP_TMP = new HTuple(hv_Row);
			HTuple hv_String_COPY_INP_TMP = new HTuple(hv_String);
			HTuple hv_TextColor_COPY_INP_TMP = new HTuple(hv_TextColor);
			// Initialize local and output iconic variables 
			HOperatorSet.GenEmptyObj(out ho_Rectangle1);
			HOperatorSet.GenEmptyObj(out ho_Rectangle2);
			HOperatorSet.GenEmptyObj(out ho_Rectangle);
			try
			{
				// Each output tuple is disposed before an operator refills it; the same pattern
				// repeats throughout both methods.
				hv_Red.Dispose();
				hv_Green.Dispose();
				hv_Blue.Dispose();
				// The current drawing color is saved. It is restored at the end, and text lines
				// whose color is "" or "auto" are drawn with it.
				HOperatorSet.GetRgb(hv_WindowHandle, out hv_Red, out hv_Green, out hv_Blue);
				hv_Row1Part.Dispose();
				hv_Column1Part.Dispose();
				hv_Row2Part.Dispose();
				hv_Column2Part.Dispose();
				// The current image part is saved because SetPart below replaces it. It is
				// restored at the end and is also used to convert image coordinates.
				HOperatorSet.GetPart(hv_WindowHandle, out hv_Row1Part, out hv_Column1Part, out hv_Row2Part,
					out hv_Column2Part);
				hv_RowWin.Dispose();
				hv_ColumnWin.Dispose();
				hv_WidthWin.Dispose();
				hv_HeightWin.Dispose();
				HOperatorSet.GetWindowExtents(hv_WindowHandle, out hv_RowWin, out hv_ColumnWin,
					out hv_WidthWin, out hv_HeightWin);
				using (new HDevDisposeHelper())
				{
					// Setting the part to the full window size makes one unit equal one window
					// pixel, so all later drawing is in window coordinates; for example, a 640x480
					// window gets part 0,0,479,639.
					HOperatorSet.SetPart(hv_WindowHandle, 0, 0, hv_HeightWin - 1, hv_WidthWin - 1);
				}
				//If row coordinate it set to outside the window,
				//move it just inside the window
				if ((int)(new HTuple(hv_Row_COPY_INP_TMP.TupleEqual(-1))) != 0)
				{
					// A row of -1 is replaced by 12 before any coordinate conversion, so with
					// "window" coordinates the button starts 12 pixels from the top.
					hv_Row_COPY_INP_TMP.Dispose();
					hv_Row_COPY_INP_TMP = 12;
				}
				//If column coordinate it set to outside the window,
				//move it just inside the window.
				if ((int)(new HTuple(hv_Column_COPY_INP_TMP.TupleEqual(-1))) != 0)
				{
					hv_Column_COPY_INP_TMP.Dispose();
					hv_Column_COPY_INP_TMP = 12;
				}
				//If TextColor is empty, the current window color is used.
				if ((int)(new HTuple(hv_TextColor_COPY_INP_TMP.TupleEqual(new HTuple()))) != 0)
				{
					// An empty TextColor tuple becomes "", which the text loop treats like "auto".
					// This also keeps its length at least 1, so the modulo at the color selection
					// never divides by zero.
					hv_TextColor_COPY_INP_TMP.Dispose();
					hv_TextColor_COPY_INP_TMP = "";
				}
				try
				{
					// The button color is converted into numeric channel values only to derive the
					// two shadow colors; any failure is rethrown as a HalconException with a fixed
					// message.
					hv_ButtonColorRgb.Dispose();
					color_string_to_rgb(hv_ButtonColor, out hv_ButtonColorRgb);
				}
				catch (HalconException HDevExpDefaultException1)
				{
					HDevExpDefaultException1.ToHTuple(out hv_Exception);
					hv_Exception.Dispose();
					hv_Exception = "Wrong value of control parameter ButtonColor (must be a valid color string)";
					throw new HalconException(hv_Exception);
				}
				hv_Shift.Dispose();
				// A shift of 0.4 moves each channel 40% of the way toward 255 for the left shadow
				// and toward 0 for the right one. For example, channel 100 gives
				// 100+int(155*0.4+0.5)=162 and 100-int(100*0.4+0.5)=60.
				hv_Shift = 0.4;
				hv_ShadowColorLeftToPass.Dispose();
				using (new HDevDisposeHelper())
				{
					hv_ShadowColorLeftToPass = hv_ButtonColorRgb + (((255.0 - hv_ButtonColorRgb) * hv_Shift) + 0.5).TupleInt()
						;
				}
				hv_ShadowColorRightToPass.Dispose();
				using (new HDevDisposeHelper())
				{
					hv_ShadowColorRightToPass = hv_ButtonColorRgb - ((hv_ButtonColorRgb * hv_Shift) + 0.5).TupleInt()
						;
				}
				hv_ShadowColorLeft.Dispose();
				using (new HDevDisposeHelper())
				{
					// Each channel is formatted as two lowercase hex digits, and TupleSum joins
					// the strings, so channels 162,162,162 become "#a2a2a2".
					hv_ShadowColorLeft = "#" + ((("" + hv_ShadowColorLeftToPass.TupleString("02x")).TupleSum()));
				}
				hv_ShadowColorRight.Dispose();
				using (new HDevDisposeHelper())
				{
					hv_ShadowColorRight = "#" + ((("" + hv_ShadowColorRightToPass.TupleString("02x")).TupleSum()));
				}
				//split_string returns always a tuple, independent of
				//the input type
				using (new HDevDisposeHelper())
				{
					{
						// Prefixing "" forces a string, so numeric input is split as well and a
						// single line still yields a one-element tuple.
						HTuple ExpTmpOutVar_0 = ("" + hv_String_COPY_INP_TMP + "").TupleSplit("\n");
						hv_String_COPY_INP_TMP.Dispose();
						hv_String_COPY_INP_TMP = ExpTmpOutVar_0;
					}
				}
				hv_Ascent.Dispose(); hv_Descent.Dispose(); hv_MaxWidth.Dispose(); hv_MaxHeight.Dispose();
				HOperatorSet.GetFontExtents(hv_WindowHandle, out hv_Ascent, out hv_Descent, out hv_MaxWidth,
					out hv_MaxHeight);
				// "window" uses the row and column as given. Any other value is treated as image
				// coordinates and scaled by window size over part size. Example: a 640-wide window
				// showing columns 0..319 gives ColumnFactor 2, so column 100 maps to
				// (100-0+0.5)*2=201.
				if ((int)(new HTuple(hv_CoordSystem.TupleEqual("window"))) != 0)
				{
					hv_YButtonExt.Dispose();
					hv_YButtonExt = new HTuple(hv_Row_COPY_INP_TMP);
					hv_Column2.Dispose();
					hv_Column2 = new HTuple(hv_Column_COPY_INP_TMP);
				}
				else
				{
					hv_RowFactor.Dispose();
					using (new HDevDisposeHelper())
					{
						hv_RowFactor = (1.0 * hv_HeightWin) / ((hv_Row2Part - hv_Row1Part) + 1);
					}
					hv_ColumnFactor.Dispose();
					using (new HDevDisposeHelper())
					{
						hv_ColumnFactor = (1.0 * hv_WidthWin) / ((hv_Column2Part - hv_Column1Part) + 1);
					}
					hv_YButtonExt.Dispose();
					using (new HDevDisposeHelper())
					{
						hv_YButtonExt = (hv_Row_COPY_INP_TMP - hv_Row1Part + 0.5) * hv_RowFactor;
					}
					hv_Column2.Dispose();
					using (new HDevDisposeHelper())
					{
						hv_Column2 = (hv_Column_COPY_INP_TMP - hv_Column1Part + 0.5) * hv_ColumnFactor;
					}
				}
				using (new HDevDisposeHelper())
				{
					{
						// A space on each side of every line pads the text inside the button; the
						// widths measured below include these spaces.
						HTuple ExpTmpOutVar_0 = " " + hv_String_COPY_INP_TMP + " ";
						hv_String_COPY_INP_TMP.Dispose();
						hv_String_COPY_INP_TMP = ExpTmpOutVar_0;
					}
				}
				hv_TextWidths.Dispose();
				hv_TextWidths = new HTuple();
				// Measures the pixel width of each padded line with the window's current font;
				// only the widths are kept.
				for (hv_i = 0; (int)hv_i <= (int)((new HTuple(hv_String_COPY_INP_TMP.TupleLength())) - 1); hv_i = (int)hv_i + 1)
				{
					using (new HDevDisposeHelper())
					{
						hv_Ascent1.Dispose(); hv_Descent1.Dispose(); hv_Width.Dispose(); hv_Height.Dispose();
						HOperatorSet.GetStringExtents(hv_WindowHandle, hv_String_COPY_INP_TMP.TupleSelect(hv_i),
							out hv_Ascent1, out hv_Descent1, out hv_Width, out hv_Height);
					}
					using (new HDevDisposeHelper())
					{
						HTuple ExpTmpOutVar_0 = hv_TextWidths.TupleConcat(hv_Width);
						hv_TextWidths.Dispose();
						hv_TextWidths = ExpTmpOutVar_0;
					}
				}
				//Calculate button and shadow extent in window coordinates.
				hv_XTextExt.Dispose();
				using (new HDevDisposeHelper())
				{
					// XTextExt is the vertical size of the face, line count times the font's
					// maximum height, e.g. 3 lines at 16 give 48. YTextExt is the horizontal size:
					// the widest line, or 0 when there are no lines.
					hv_XTextExt = hv_MaxHeight * (new HTuple(hv_String_COPY_INP_TMP.TupleLength()));
				}
				hv_YTextExt.Dispose();
				using (new HDevDisposeHelper())
				{
					hv_YTextExt = (new HTuple(0).TupleConcat(hv_TextWidths)).TupleMax();
				}
				hv_Row2.Dispose();
				using (new HDevDisposeHelper())
				{
					// (YButtonExt, Column2) is the upper-left corner of the button face and (Row2,
					// ColumnEnd) its lower-right corner.
					hv_Row2 = hv_YButtonExt + hv_XTextExt;
				}
				hv_ColumnEnd.Dispose();
				using (new HDevDisposeHelper())
				{
					hv_ColumnEnd = hv_Column2 + hv_YTextExt;
				}
				//Display the button with a 3D look.
				//Turn clipping off and draw filled regions.
				hv_ClipRegion.Dispose();
				// Clipping is switched off and the draw mode set to fill only while the three
				// regions are drawn; both are restored right after, before the text is written.
				HOperatorSet.GetSystem("clip_region", out hv_ClipRegion);
				HOperatorSet.SetSystem("clip_region", "false");
				hv_Draw.Dispose();
				HOperatorSet.GetDraw(hv_WindowHandle, out hv_Draw);
				HOperatorSet.SetDraw(hv_WindowHandle, "fill");
				hv_DelRad.Dispose();
				// DelRad is the bevel width in pixels; both shadow polygons reach 2 pixels beyond
				// the face on each side.
				hv_DelRad = 2;
				ho_Rectangle1.Dispose();
				using (new HDevDisposeHelper())
				{
					// The light bevel runs from the outer top-left corner to the outer top-right
					// corner, in to the inner top-right, diagonally to the inner bottom-left and
					// out to the outer bottom-left. It covers the top and left strips, and the
					// face later covers its inner triangle.
					HOperatorSet.GenRegionPolygonFilled(out ho_Rectangle1, (hv_YButtonExt - hv_DelRad).TupleConcat(
						hv_YButtonExt - hv_DelRad).TupleConcat(hv_YButtonExt).TupleConcat(hv_Row2).TupleConcat(
						hv_Row2 + hv_DelRad), (hv_Column2 - hv_DelRad).TupleConcat(hv_ColumnEnd + hv_DelRad).TupleConcat(
						hv_ColumnEnd).TupleConcat(hv_Column2).TupleConcat(hv_Column2 - hv_DelRad));
				}
				ho_Rectangle2.Dispose();
				using (new HDevDisposeHelper())
				{
					// The dark bevel starts at the outer bottom-right and goes up to the outer
					// top-right, then follows the same inner diagonal to the outer bottom-left. It
					// covers the right and bottom strips and overlaps the light bevel along that
					// diagonal.
					HOperatorSet.GenRegionPolygonFilled(out ho_Rectangle2, (hv_Row2 + hv_DelRad).TupleConcat(
						hv_YButtonExt - hv_DelRad).TupleConcat(hv_YButtonExt).TupleConcat(hv_Row2).TupleConcat(
						hv_Row2 + hv_DelRad), (hv_ColumnEnd + hv_DelRad).TupleConcat(hv_ColumnEnd + hv_DelRad).TupleConcat(
						hv_ColumnEnd).TupleConcat(hv_Column2).TupleConcat(hv_Column2 - hv_DelRad));
				}
				ho_Rectangle.Dispose();
				HOperatorSet.GenRectangle1(out ho_Rectangle, hv_YButtonExt, hv_Column2, hv_Row2,
					hv_ColumnEnd);
				// Order matters: light bevel, dark bevel, then face, so each later region paints
				// over its overlap with earlier ones. The face uses ButtonColor as given, not the
				// converted channels.
				HOperatorSet.SetColor(hv_WindowHandle, hv_ShadowColorLeft);
				HOperatorSet.DispObj(ho_Rectangle1, hv_WindowHandle);
				HOperatorSet.SetColor(hv_WindowHandle, hv_ShadowColorRight);
				HOperatorSet.DispObj(ho_Rectangle2, hv_WindowHandle);
				HOperatorSet.SetColor(hv_WindowHandle, hv_ButtonColor);
				HOperatorSet.DispObj(ho_Rectangle, hv_WindowHandle);
				HOperatorSet.SetDraw(hv_WindowHandle, hv_Draw);
				HOperatorSet.SetSystem("clip_region", hv_ClipRegion);
				//Write text.
				for (hv_i = 0; (int)hv_i <= (int)((new HTuple(hv_String_COPY_INP_TMP.TupleLength())) - 1); hv_i = (int)hv_i + 1)
				{
					hv_CurrentTextColor.Dispose();
					using (new HDevDisposeHelper())
					{
						hv_CurrentTextColor = hv_TextColor_COPY_INP_TMP.TupleSelect(hv_i % (new HTuple(hv_TextColor_COPY_INP_TMP.TupleLength()
							)));
					}
					// A named color is set directly; "" or "auto" falls back to the color saved at
					// entry.
					if ((int)((new HTuple(hv_CurrentTextColor.TupleNotEqual(""))).TupleAnd(new HTuple(hv_CurrentTextColor.TupleNotEqual(
						"auto")))) != 0)
					{
						HOperatorSet.SetColor(hv_WindowHandle, hv_CurrentTextColor);
					}
					else
					{
						HOperatorSet.SetRgb(hv_WindowHandle, hv_Red, hv_Green, hv_Blue);
					}
					hv_Row_COPY_INP_TMP.Dispose();
					using (new HDevDisposeHelper())
					{
						// Each line starts MaxHeight pixels below the previous one, counted from
						// the button's top row, e.g. rows Y, Y+16 and Y+32 when MaxHeight is 16.
						hv_Row_COPY_INP_TMP = hv_YButtonExt + (hv_MaxHeight * hv_i);
					}
					using (new HDevDisposeHelper())
					{
						// DispText is given "window" because the part now maps one unit to one
						// pixel, and "false" as the final argument.
						HOperatorSet.DispText(hv_WindowHandle, hv_String_COPY_INP_TMP.TupleSelect(hv_i), "window",
							hv_Row_COPY_INP_TMP, hv_Column2, hv_CurrentTextColor, "box", "false");
					}
				}
				//Reset changed window states.
				HOperatorSet.SetRgb(hv_WindowHandle, hv_Red, hv_Green, hv_Blue);
				HOperatorSet.SetPart(hv_WindowHandle, hv_Row1Part, hv_Column1Part, hv_Row2Part,
					hv_Column2Part);
				ho_Rectangle1.Dispose();
				ho_Rectangle2.Dispose();
				ho_Rectangle.Dispose();

				hv_Column_COPY_INP_TMP.Dispose();
				hv_Row_COPY_INP_TMP.Dispose();
				hv_String_COPY_INP_TMP.Dispose();
				hv_TextColor_COPY_INP_TMP.Dispose();
				hv_Red.Dispose();
				hv_Green.Dispose();
				hv_Blue.Dispose();
				hv_Row1Part.Dispose();
				hv_Column1Part.Dispose();
				hv_Row2Part.Dispose();
				hv_Column2Part.Dispose();
				hv_RowWin.Dispose();
				hv_ColumnWin.Dispose();
				hv_WidthWin.Dispose();
				hv_HeightWin.Dispose();
				hv_ButtonColorRgb.Dispose();
				hv_Exception.Dispose();
				hv_Shift.Dispose();
				hv_ShadowColorLeftToPass.Dispose();
				hv_ShadowColorRightToPass.Dispose();
				hv_ShadowColorLeft.Dispose();
				hv_ShadowColorRight.Dispose();
				hv_Ascent.Dispose();
				hv_Descent.Dispose();
				hv_MaxWidth.Dispose();
				hv_MaxHeight.Dispose();
				hv_YButtonExt.Dispose();
				hv_Column2.Dispose();
				hv_RowFactor.Dispose();
				hv_ColumnFactor.Dispose();
				hv_TextWidths.Dispose();
				hv_i.Dispose();
				hv_Ascent1.Dispose();
				hv_Descent1.Dispose();
				hv_Width.Dispose();
				hv_Height.Dispose();
				hv_XTextExt.Dispose();
				hv_YTextExt.Dispose();
				hv_Row2.Dispose();
				hv_ColumnEnd.Dispose();
				hv_ClipRegion.Dispose();
				hv_Draw.Dispose();
				hv_DelRad.Dispose();
				hv_CurrentTextColor.Dispose();

				return;
			}
			catch (HalconException HDevExpDefaultException1)
			{
				// On a HalconException, including the fixed-message ButtonColor error, the locals
				// are disposed and the exception is rethrown to the caller.
				ho_Rectangle1.Dispose();
				ho_Rectangle2.Dispose();
				ho_Rectangle.Dispose();

				hv_Column_COPY_INP_TMP.Dispose();
				hv_Row_COPY_INP_TMP.Dispose();
				hv_String_COPY_INP_TMP.Dispose();
				hv_TextColor_COPY_INP_TMP.Dispose();
				hv_Red.Dispose();
				hv_Green.Dispose();
				hv_Blue.Dispose();
				hv_Row1Part.Dispose();
				hv_Column1Part.Dispose();
				hv_Row2Part.Dispose();
				hv_Column2Part.Dispose();
				hv_RowWin.Dispose();
				hv_ColumnWin.Dispose();
				hv_WidthWin.Dispose();
				hv_HeightWin.Dispose();
				hv_ButtonColorRgb.Dispose();
				hv_Exception.Dispose();
				hv_Shift.Dispose();
				hv_ShadowColorLeftToPass.Dispose();
				hv_ShadowColorRightToPass.Dispose();
				hv_ShadowColorLeft.Dispose();
				hv_ShadowColorRight.Dispose();
				hv_Ascent.Dispose();
				hv_Descent.Dispose();
				hv_MaxWidth.Dispose();
				hv_MaxHeight.Dispose();
				hv_YButtonExt.Dispose();
				hv_Column2.Dispose();
				hv_RowFactor.Dispose();
				hv_ColumnFactor.Dispose();
				hv_TextWidths.Dispose();
				hv_i.Dispose();
				hv_Ascent1.Dispose();
				hv_Descent1.Dispose();
				hv_Width.Dispose();
				hv_Height.Dispose();
				hv_XTextExt.Dispose();
				hv_YTextExt.Dispose();
				hv_Row2.Dispose();
				hv_ColumnEnd.Dispose();
				hv_ClipRegion.Dispose();
				hv_Draw.Dispose();
				hv_DelRad.Dispose();
				hv_CurrentTextColor.Dispose();

				throw HDevExpDefaultException1;
			}
		}

		// Chapter: Graphics / Text
		// Short Description: Display title and main information of the example. 
		public static void disp_title_and_information(HTuple hv_WindowHandle, HTuple hv_Title,
			HTuple hv_Information)
		{
			// Local control variables 

			HTuple hv_RowWin = new HTuple(), hv_ColumnWin = new HTuple(), hv_WidthWin = new HTuple();
			HTuple hv_HeightWin = new HTuple(), hv_NumLinesTitle = new HTuple(), hv_Row1Cell = new HTuple();
			HTuple hv_Column1Cell = new HTuple(), hv_Row1Cell2 = new HTuple();
			HTuple hv_Ascent = new HTuple(), hv_Descent = new HTuple(), hv_Phosphor = new HTuple();
			HTuple hv_Slant = new HTuple();
			HTuple hv_NumLinesInformation = new HTuple();
			HTuple hv_Information_COPY_INP_TMP = new HTuple(hv_Information);
			HTuple hv_Title_COPY_INP_TMP = new HTuple(hv_Title);
			// Initialize local and output iconic variables 
			try
			{
				hv_RowWin.Dispose();
				hv_ColumnWin.Dispose();
				hv_WidthWin.Dispose();
				hv_HeightWin.Dispose();
				// Only the window width and height are used below, to place blocks relative to the
				// right and bottom edges.
				HOperatorSet.GetWindowExtents(hv_WindowHandle, out hv_RowWin, out hv_ColumnWin,
					out hv_WidthWin, out hv_HeightWin);

				using (new HDevDisposeHelper())
				{
					{
						// Prefixing "" forces a string before splitting, so the title becomes a
						// tuple with one element per line.
						HTuple ExpTmpOutVar_0 = ((("" + hv_Title_COPY_INP_TMP)))
							.TupleSplit("\n");
						hv_Title_COPY_INP_TMP.Dispose();
						hv_Title_COPY_INP_TMP = ExpTmpOutVar_0;
					}
				}

				hv_NumLinesTitle.Dispose();
				using (new HDevDisposeHelper())
				{
					hv_NumLinesTitle = new HTuple(hv_Title_COPY_INP_TMP.TupleLength());
				}
				// The title is displayed only when there is at least one line.
				if ((int)(new HTuple(hv_NumLinesTitle.TupleGreater(0))) != 0)
				{
					hv_Row1Cell.Dispose();
					// The title row is 12 pixels from the top for every gTitlePos value.
					hv_Row1Cell = 12;
					if ((int)(new HTuple(ExpGetGlobalVar_gTitlePos().TupleEqual("UpperLeft"))) != 0)
					{
						hv_Column1Cell.Dispose();
						hv_Column1Cell = 12;
					}
					else
					{
						if ((int)(new HTuple(ExpGetGlobalVar_gTitlePos().TupleEqual("UpperCenter"))) != 0)
						{
							hv_Row1Cell2.Dispose();
							max_line_width(hv_WindowHandle, hv_Title_COPY_INP_TMP, out hv_Row1Cell2);
							hv_Column1Cell.Dispose();
							using (new HDevDisposeHelper())
							{
								// Example: a 640-pixel window and a widest line of 200 give column
								// 320-100=220.
								hv_Column1Cell = (hv_WidthWin / 2) - (hv_Row1Cell2 / 2);
							}
						}
						else
						{
							if ((int)(new HTuple(ExpGetGlobalVar_gTitlePos().TupleEqual("UpperRight"))) != 0)
							{
								// When the second gTitleDecor element is "true", two spaces are
								// appended to each line before measuring. This widens the measured
								// width and moves the block further left.
								if ((int)(new HTuple(ExpGetGlobalVar_gTitleDecor().TupleSelect(1).TupleEqual("true"))) != 0)
								{
									using (new HDevDisposeHelper())
									{
										hv_Row1Cell2.Dispose();
										max_line_width(hv_WindowHandle, hv_Title_COPY_INP_TMP + "  ", out hv_Row1Cell2);
									}
								}
								else
								{
									hv_Row1Cell2.Dispose();
									max_line_width(hv_WindowHandle, hv_Title_COPY_INP_TMP, out hv_Row1Cell2);
								}
								hv_Column1Cell.Dispose();
								using (new HDevDisposeHelper())
								{
									// Example: width 640 and a widest line of 200 give column
									// 640-200-10=430.
									hv_Column1Cell = (hv_WidthWin - hv_Row1Cell2) - 10;
								}
							}
						}
					}
					using (new HDevDisposeHelper())
					{
						// The title lines are passed in window coordinates, with the first two
						// gTitleDecor elements as the last two arguments.
						disp_message(hv_WindowHandle, hv_Title_COPY_INP_TMP, "window", hv_Row1Cell, hv_Column1Cell,
							ExpGetGlobalVar_gTitleDecor().TupleSelect(0), ExpGetGlobalVar_gTitleDecor().TupleSelect(1));
					}
				}
				//Display information box, if needed
				using (new HDevDisposeHelper())
				{
					{
						// The information text is split into lines the same way as the title.
						HTuple ExpTmpOutVar_0 = ((("" + hv_Information_COPY_INP_TMP)))
							.TupleSplit("\n");
						hv_Information_COPY_INP_TMP.Dispose();
						hv_Information_COPY_INP_TMP = ExpTmpOutVar_0;
					}
				}
				hv_NumLinesInformation.Dispose();
				using (new HDevDisposeHelper())
				{
					hv_NumLinesInformation = new HTuple(hv_Information_COPY_INP_TMP.TupleLength());
				}
				if ((int)(new HTuple(hv_NumLinesInformation.TupleGreater(0))) != 0)
				{
					// gInfoPos selects the anchor: "UpperLeft" is (12,12), "UpperRight" is 12
					// pixels from the right edge, and "LowerLeft" is 12 pixels above the bottom.
					// Any other value leaves Row1Cell and Column1Cell as the title step set them.
					if ((int)(new HTuple(ExpGetGlobalVar_gInfoPos().TupleEqual("UpperLeft"))) != 0)
					{
						hv_Row1Cell.Dispose();
						hv_Row1Cell = 12;
						hv_Column1Cell.Dispose();
						hv_Column1Cell = 12;
					}
					else if ((int)(new HTuple(ExpGetGlobalVar_gInfoPos().TupleEqual("UpperRight")
						)) != 0)
					{
						// As for the title, a "true" second decor element adds two spaces per line
						// before the widest line is measured.
						if ((int)(new HTuple(ExpGetGlobalVar_gInfoDecor().TupleSelect(1).TupleEqual("true"))) != 0)
						{
							using (new HDevDisposeHelper())
							{
								hv_Row1Cell2.Dispose();
								max_line_width(hv_WindowHandle, hv_Information_COPY_INP_TMP + "  ", out hv_Row1Cell2);
							}
						}
						else
						{
							hv_Row1Cell2.Dispose();
							max_line_width(hv_WindowHandle, hv_Information_COPY_INP_TMP, out hv_Row1Cell2);
						}
						hv_Row1Cell.Dispose();
						hv_Row1Cell = 12;
						hv_Column1Cell.Dispose();
						using (new HDevDisposeHelper())
						{
							// Example: width 640 and a widest line of 300 give column
							// 640-300-12=328.
							hv_Column1Cell = (hv_WidthWin - hv_Row1Cell2) - 12;
						}
					}
					else
					{
						if ((int)(new HTuple(ExpGetGlobalVar_gInfoPos().TupleEqual("LowerLeft"))) != 0)
						{
							hv_Ascent.Dispose(); hv_Descent.Dispose(); hv_Phosphor.Dispose(); hv_Slant.Dispose();
							// Extents of the information lines are measured to compute how far
							// above the bottom edge the block must start.
							HOperatorSet.GetStringExtents(hv_WindowHandle, hv_Information_COPY_INP_TMP, out hv_Ascent,
								out hv_Descent, out hv_Phosphor, out hv_Slant);
							hv_Row1Cell.Dispose();
							using (new HDevDisposeHelper())
							{
								// Lines after the first each take ascent plus descent, and the
								// fourth output is added once for the last line. TupleMax2 keeps
								// the line factor at least 0. Example: height 480, 3 lines, ascent
								// 12, descent 4, last value 16 give 480-(2*16+16)-12=420.
								hv_Row1Cell = (hv_HeightWin - (((new HTuple(0).TupleMax2(hv_NumLinesInformation-1)) * (hv_Ascent + hv_Descent)) + hv_Slant)) - 12;
							}
							hv_Column1Cell.Dispose();
							hv_Column1Cell = 12;
						}
					}
					using (new HDevDisposeHelper())
					{
						// The information lines are passed in window coordinates, with the first
						// two gInfoDecor elements as the last two arguments.
						disp_message(hv_WindowHandle, hv_Information_COPY_INP_TMP, "window", hv_Row1Cell, hv_Column1Cell,
							ExpGetGlobalVar_gInfoDecor().TupleSelect(0), ExpGetGlobalVar_gInfoDecor().TupleSelect(1));
					}
				}

				hv_Information_COPY_INP_TMP.Dispose();
				hv_Title_COPY_INP_TMP.Dispose();
				hv_RowWin.Dispose();
				hv_ColumnWin.Dispose();
				hv_WidthWin.Dispose();
				hv_HeightWin.Dispose();
				hv_NumLinesTitle.Dispose();
				hv_Row1Cell.Dispose();
				hv_Column1Cell.Dispose();
				hv_Row1Cell2.Dispose();
				hv_NumLinesInformation.Dispose();
				hv_Ascent.Dispose();
				hv_Descent.Dispose();
				hv_Phosphor.Dispose();
				hv_Slant.Dispose();

				return;
			}
			catch (HalconException HDevExpDefaultException1)
			{
				// On a HalconException, the local tuples are disposed and the exception is
				// rethrown to the caller.
				hv_Information_COPY_INP_TMP.Dispose();
				hv_Title_COPY_INP_TMP.Dispose();
				hv_RowWin.Dispose();
				hv_ColumnWin.Dispose();
				hv_WidthWin.Dispose();
				hv_HeightWin.Dispose();
				hv_NumLinesTitle.Dispose();
				hv_Row1Cell.Dispose();
				hv_Column1Cell.Dispose();
				hv_Row1Cell2.Dispose();
				hv_NumLinesInformation.Dispose();
				hv_Ascent.Dispose();
				hv_Descent.Dispose();
				hv_Phosphor.Dispose();
				hv_Slant.Dispose();

				throw HDevExpDefaultException1;
			}
		}
	}
}
