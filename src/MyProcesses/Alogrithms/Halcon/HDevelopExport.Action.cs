/*
 * Segments a depth scene into connected 3D parts, measures each part, and shows the parts whose
 * volume and maximum diameter fall inside fixed ranges. action reads a three-channel XYZ image,
 * scales and enlarges it, and turns it into a 3D object model. It then keeps the points with z
 * between 0.5 and 0.67, splits them into components, and measures the volume and maximum diameter
 * of each component. The feature table goes to a second window, while each model along the way is
 * shown in the main window, and the pose returned by one view becomes the starting pose of the
 * next. The components are then shifted by -0.67 in z, tagged with their index, filtered, and
 * labelled by the tags they keep; the locals are disposed on both the normal path and the
 * exception path.
 */
using HalconDotNet;
using System;
using System.Linq;
using System.Windows.Forms;

namespace MyProcesses.Alogrithms.Halcon
{
    public partial class HDevelopExport
    {
        /// <summary>
        /// Runs the whole segmentation once, with no input and no return value, and keeps all data,
        /// windows and 3D model handles local to the call. It opens a main window for the 3D views
        /// and an info window for the feature table, and at the end it closes only the info window.
        /// </summary>
        private void action()
        {
            HObject ho_Depth = new HObject();
            HObject ho_X = new HObject();
            HObject ho_Y = new HObject();
            HObject ho_Z = new HObject();

            // Local control variables 

            HTuple hv_DataDirectory = new HTuple(), hv_ObjectModel3D = new HTuple();
            HTuple hv_Pose = new HTuple(), hv_Instruction = new HTuple();
            HTuple hv_CamParam = new HTuple(), hv_GenParamName = new HTuple();
            HTuple hv_GenParamValue = new HTuple(), hv_WindowHandle = new HTuple();
            HTuple hv_Z = new HTuple(), hv_MinZ = new HTuple();
            HTuple hv_MaxZ = new HTuple(), hv_ObjectSelected = new HTuple();
            HTuple hv_ObjectConnected = new HTuple(), hv_Volumes = new HTuple();
            HTuple hv_Diameters = new HTuple(), hv_WindowHandleInfo = new HTuple();
            HTuple hv_Indices = new HTuple(), hv_Info = new HTuple();
            HTuple hv_Message = new HTuple(), hv_Indices1 = new HTuple();
            HTuple hv_MinVolume = new HTuple(), hv_MaxVolume = new HTuple();
            HTuple hv_MinMaxDiameter = new HTuple(), hv_MaxMaxDiameter = new HTuple();
            HTuple hv_BMIdentity = new HTuple(), hv_BMRefToCC = new HTuple();
            HTuple hv_BMCCToRef = new HTuple(), hv_ObjectModel3DAffineTrans = new HTuple();
            HTuple hv_i = new HTuple(), hv_VolumesAffineTrans = new HTuple();
            HTuple hv_ObjectsSelected = new HTuple(), hv_Message1 = new HTuple();
            HTuple hv_SelectedIndices = new HTuple(), hv_Index = new HTuple();
            HTuple hv_Message2 = new HTuple();

            // Initialize local and output iconic variables 
            HOperatorSet.GenEmptyObj(out ho_Depth);
            HOperatorSet.GenEmptyObj(out ho_X);
            HOperatorSet.GenEmptyObj(out ho_Y);
            HOperatorSet.GenEmptyObj(out ho_Z);
            try
            {
                //************************************************************************
                //* Example description
                //************************************************************************
                //* This example illustrates the analysis of a 3D scene represented as an
                //* object model 3D by segmenting it into connected components.
                //*
                dev_update_off();
                // Closes the window that is active on HDevWindowStack, if there is one, so that a
                // window left from an earlier run does not stay active.
                if (HDevWindowStack.IsOpen())
                    HOperatorSet.CloseWindow(HDevWindowStack.Pop());

                //************************************************************************
                //* Read and convert data
                //************************************************************************
                //** Read depth map and convert into an object model 3D.
                hv_DataDirectory.Dispose();
                // The name is relative, so ReadImage resolves it against its configured image
                // search path after the file name is appended below.
                hv_DataDirectory = new HTuple("time_of_flight/");
                ho_Depth.Dispose();
                // The image carries X, Y and Z coordinates as three channels, which Decompose3
                // splits apart further down.
                HOperatorSet.ReadImage(out ho_Depth, hv_DataDirectory + "engine_cover_xyz_01");
                {
                    HObject ExpTmpOutVar_0;
                    // ScaleImage computes g*0.001+0 per pixel, which brings the coordinates into
                    // the unit of the later thresholds; the messages multiply that unit by 1000 to
                    // print mm, so the unit is meters. Each operator writes to a temporary, and
                    // the old image is disposed before the variable is reassigned.
                    HOperatorSet.ScaleImage(ho_Depth, out ExpTmpOutVar_0, 0.001, 0);
                    ho_Depth.Dispose();
                    ho_Depth = ExpTmpOutVar_0;
                }
                {
                    HObject ExpTmpOutVar_0;
                    // Enlarges every channel by a factor of 2 in each direction, so a W×H map
                    // becomes 2W×2H and yields about four times as many points.
                    HOperatorSet.ZoomImageFactor(ho_Depth, out ExpTmpOutVar_0, 2, 2, "constant");
                    ho_Depth.Dispose();
                    ho_Depth = ExpTmpOutVar_0;
                }
                ho_X.Dispose(); ho_Y.Dispose(); ho_Z.Dispose();
                HOperatorSet.Decompose3(ho_Depth, out ho_X, out ho_Y, out ho_Z);
                hv_ObjectModel3D.Dispose();
                // Each pixel of the image domain becomes one 3D point, built from the X, Y and Z
                // values at that pixel.
                HOperatorSet.XyzToObjectModel3d(ho_X, ho_Y, ho_Z, out hv_ObjectModel3D);

                // Precomputes the data that HALCON uses to segment this model.
                HOperatorSet.PrepareObjectModel3d(hv_ObjectModel3D, "segmentation", "true", 
                    new HTuple(), new HTuple());

                //** Camera pose to orient the object:
                hv_Pose.Dispose();
                HOperatorSet.CreatePose(0.058, -0.165, 0.66, 345, 355, 356,
                    "Rp+T", "gba", "point", out hv_Pose);
                //* mouse interaction help
                hv_Instruction.Dispose();
                hv_Instruction = new HTuple();
                hv_Instruction[0] = "Rotate: Left button";
                hv_Instruction[1] = "Zoom:   Shift + left button";
                hv_Instruction[2] = "Move:   Ctrl  + left button";
                //** Visualization of the results.
                hv_CamParam.Dispose();
                // Camera parameters for the views: focus 0.01, no distortion, a 7e-6 cell size,
                // the center at (352, 288) and a 710×576 image, which is the same size as the main
                // window opened below.
                gen_cam_par_area_scan_division(0.01, 0, 7e-006, 7e-006, 352, 288,
                    710, 576, out hv_CamParam);
                //* display parameters
                //* choose smaller alpha to render the plane points transparent
                hv_GenParamName.Dispose();
                // Names and values are parallel tuples, so entry k of one belongs to entry k of
                // the other.
                hv_GenParamName = new HTuple();
                hv_GenParamName[0] = "color";
                hv_GenParamName[1] = "disp_pose";
                hv_GenParamName[2] = "alpha";
                hv_GenParamValue.Dispose();
                hv_GenParamValue = new HTuple();
                hv_GenParamValue[0] = "green";
                hv_GenParamValue[1] = "false";
                hv_GenParamValue[2] = 0.8;

                //open windows for visualization
                HOperatorSet.SetWindowAttr("background_color", "black");
                // The black background set just before applies to this window, because
                // SetWindowAttr acts only on windows opened after it; that is why it is set again
                // before the info window. Pushing the handle makes this the active window on
                // HDevWindowStack.
                HOperatorSet.OpenWindow(0, 0, 710, 576, 0, "visible", "", out hv_WindowHandle);
                HDevWindowStack.Push(hv_WindowHandle);
                set_display_font(hv_WindowHandle, 16, "mono", "true", "false");
                //* Visualize result
                {
                    HTuple ExpTmpOutVar_0;
                    // visualize_object_model_3d returns a pose, which replaces hv_Pose after the
                    // old tuple is disposed, so the next view starts from the pose this one ended
                    // with.
                    visualize_object_model_3d(hv_WindowHandle, hv_ObjectModel3D, hv_CamParam, 
                        hv_Pose, hv_GenParamName, hv_GenParamValue, "This scene will be segmented into single objects", 
                        new HTuple(), hv_Instruction, out ExpTmpOutVar_0);
                    hv_Pose.Dispose();
                    hv_Pose = ExpTmpOutVar_0;
                }
                //* segmentation of the 3D data
                //* threshold 3d data
                hv_Z.Dispose();
                HOperatorSet.GetObjectModel3dParams(hv_ObjectModel3D, "point_coord_z", out hv_Z);
                hv_MinZ.Dispose();
                hv_MinZ = 0.5;
                hv_MaxZ.Dispose();
                hv_MaxZ = 0.67;
                hv_ObjectSelected.Dispose();
                // Keeps only the points with z between 0.5 and 0.67, so a point at z = 0.7,
                // farther from the camera, is dropped. The result is a new model, and
                // hv_ObjectModel3D keeps all of its points.
                HOperatorSet.SelectPointsObjectModel3d(hv_ObjectModel3D, "point_coord_z",
                    hv_MinZ, hv_MaxZ, out hv_ObjectSelected);
                {
                    HTuple ExpTmpOutVar_0;
                    // The caption prints MaxZ times 1000, which is 670 for 0.67.
                    visualize_object_model_3d(hv_WindowHandle, hv_ObjectSelected, hv_CamParam, 
                        hv_Pose, hv_GenParamName, hv_GenParamValue, "Result after thresholding at z=" + 
                        (hv_MaxZ * 1000.0).TupleString(".3") + "mm from the camera", new HTuple(), hv_Instruction,
                        out ExpTmpOutVar_0);
                    hv_Pose.Dispose();
                    hv_Pose = ExpTmpOutVar_0;
                }

                // Index 0 of both tuples is overwritten, so the pair "color"/"green" becomes
                // "colored"/12, while "disp_pose" and "alpha" keep their positions and values.
                hv_GenParamName[0] = "colored";
                hv_GenParamValue[0] = 12;
                //* connect components
                hv_ObjectConnected.Dispose();
                // Points closer than 0.01 to each other end up in the same component. The output
                // is a tuple with one model per component, and its length drives the indices,
                // loops and labels below.
                HOperatorSet.ConnectionObjectModel3d(hv_ObjectSelected, "distance_3d",
                    0.01, out hv_ObjectConnected);
                //* determine connected components which are fulfilling some criterion.
                hv_Volumes.Dispose();
                // The plane is given as the pose [0,0,MaxZ,0,0,0,0], which has no rotation and a z
                // offset of 0.67. Each volume is therefore signed and measured against the z =
                // 0.67 plane, the far end of the threshold band, with one value per component in
                // the order of hv_ObjectConnected.
                HOperatorSet.VolumeObjectModel3dRelativeToPlane(hv_ObjectConnected,
                    new HTuple(0).TupleConcat(0).TupleConcat(hv_MaxZ).TupleConcat(0).TupleConcat(0).TupleConcat(0).TupleConcat(0), "signed",
                    "true", out hv_Volumes);
                hv_Diameters.Dispose();
                // Returns one maximum diameter per component in the same order, so index k of
                // hv_Volumes and of hv_Diameters describes the same part.
                HOperatorSet.MaxDiameterObjectModel3d(hv_ObjectConnected, out hv_Diameters);
                HOperatorSet.SetWindowAttr("background_color", "black");
                // Opens a window of width 400 and height 576 at column 720, just right of the
                // 710-pixel-wide main window with a 10-pixel gap.
                HOperatorSet.OpenWindow(0, 720, 400, 576, 0, "visible", "", out hv_WindowHandleInfo);
                HDevWindowStack.Push(hv_WindowHandleInfo);
                set_display_font(hv_WindowHandleInfo, 14, "mono", "true", "false");
                hv_Indices.Dispose();
                // For n components this yields 0..n-1, for example 0,1,2 for three, which become
                // the labels "#0", "#1" and "#2" in the view below.
                HOperatorSet.TupleGenSequence(0, new HTuple(hv_ObjectConnected.TupleLength()
                    ) - 1, 1, out hv_Indices);

                hv_Info.Dispose();
                hv_Info = new HTuple();
                hv_Info[0] = "Features of the connected components:";
                hv_Info[1] = " ";
                hv_Info[2] = " ";
                disp_message(hv_WindowHandleInfo, hv_Info, "window", 12, 12, "white", "false");
                hv_Message.Dispose();
                hv_Message = "  #  Max. diameter    Volume";
                hv_Indices1.Dispose();
                HOperatorSet.TupleGenSequence(0, new HTuple(hv_ObjectConnected.TupleLength()
                    ) - 1, 1, out hv_Indices1);
                {
                    // The tuple arithmetic is element-wise, so with n components this builds n
                    // table lines, each with the index, the diameter in mm and the volume in dm³.
                    // For example, a diameter of 0.2 prints as 200.0 mm and a volume of 0.0005 m³
                    // prints as 0.500 dm³, since 1 m³ = 1000 dm³; all lines are appended after the
                    // header string.
                    HTuple su = hv_Message.TupleConcat(hv_Indices1.TupleString(" 3") + "     " + (hv_Diameters * 1000.0).TupleString("7.1f") + " mm  " + (hv_Volumes * 1000.0).TupleString("7.3f")
                        + " dm³");
                    hv_Message.Dispose();
                    hv_Message = su;
                }

                // Drawn at row 50, below the three-line header written at row 12.
                disp_message(hv_WindowHandleInfo, hv_Message, "window", 50, 12, "white", "false");
                // Makes the main window active again, because the info window was pushed last and
                // sits on top.
                HDevWindowStack.SetActive(hv_WindowHandle);
                {
                    HTuple ExpTmpOutVar_0;
                    visualize_object_model_3d(hv_WindowHandle, hv_ObjectConnected, hv_CamParam, 
                        hv_Pose, hv_GenParamName, hv_GenParamValue, new HTuple("Found ") + new HTuple(hv_ObjectConnected.TupleLength()
                        ) + " connected components", new HTuple("#") + hv_Indices, hv_Instruction, out ExpTmpOutVar_0);
                    hv_Pose.Dispose();
                    hv_Pose = ExpTmpOutVar_0;
                }
                //* now select connected components which are fulfilling some criterion
                hv_MinVolume.Dispose();
                // Selection bounds in the measurement units: a volume of 0.00035 to 0.001 m³ (0.35
                // to 1.0 dm³) and a maximum diameter of 0.185 to 0.3 (185 to 300 mm).
                hv_MinVolume = 0.00035;
                hv_MaxVolume.Dispose();
                hv_MaxVolume = 0.001;
                hv_MinMaxDiameter.Dispose();
                hv_MinMaxDiameter = 0.185;
                hv_MaxMaxDiameter.Dispose();
                hv_MaxMaxDiameter = 0.3;
                //* move object models back to object by applying an affine transformation
                hv_BMIdentity.Dispose();
                HOperatorSet.HomMat3dIdentity(out hv_BMIdentity);
                hv_BMRefToCC.Dispose();
                // Translating by -MaxZ moves the z = 0.67 plane to z = 0; for example, a point at
                // z = 0.62 ends up at z = -0.05. Measurements relative to z = 0 on the shifted
                // models therefore match measurements relative to the threshold plane before the
                // shift.
                HOperatorSet.HomMat3dTranslate(hv_BMIdentity, 0, 0, -hv_MaxZ, 
                    out hv_BMRefToCC);
                hv_BMCCToRef.Dispose();
                HOperatorSet.HomMat3dInvert(hv_BMRefToCC, out hv_BMCCToRef);
                hv_ObjectModel3DAffineTrans.Dispose();
                // Produces one transformed model per input in the same order, so index k still
                // refers to component k.
                HOperatorSet.AffineTransObjectModel3d(hv_ObjectConnected, hv_BMRefToCC, 
                    out hv_ObjectModel3DAffineTrans);
                //
                //calculate volumes for the new place of the components
                for (hv_i = 0; (int)hv_i <= (int)(new HTuple(hv_ObjectConnected.TupleLength()
                    ) - 1); hv_i = (int)hv_i + 1)
                {
                    // Stores k in the "&Index" attribute of the k-th shifted model.
                    // SelectObjectModel3d below returns only a subset of the models, and this tag
                    // lets the later loop recover each kept model's original number.
                    HOperatorSet.SetObjectModel3dAttribMod(hv_ObjectModel3DAffineTrans.TupleSelect(
                        hv_i), "&Index", new HTuple(), hv_i);
                }
                hv_VolumesAffineTrans.Dispose();
                // The identity pose puts the plane at z = 0, which is where the threshold plane
                // was moved to.
                HOperatorSet.VolumeObjectModel3dRelativeToPlane(hv_ObjectModel3DAffineTrans, 
                    new HTuple(0).TupleConcat(0).TupleConcat(0).TupleConcat(0).TupleConcat(0).TupleConcat(0).TupleConcat(0), "signed",
                    "true", out hv_VolumesAffineTrans);
                hv_ObjectsSelected.Dispose();
                // Keeps the models that meet both ranges ("and"). The minimum and maximum values
                // are paired by position with the feature names, so volume uses 0.00035..0.001 and
                // diameter_object uses 0.185..0.3.
                HOperatorSet.SelectObjectModel3d(hv_ObjectModel3DAffineTrans, new HTuple("volume").TupleConcat(
                    "diameter_object"), "and", hv_MinVolume.TupleConcat(hv_MinMaxDiameter), 
                    hv_MaxVolume.TupleConcat(hv_MaxMaxDiameter), out hv_ObjectsSelected);
                //
                hv_Message1.Dispose();
                hv_Message1 = new HTuple();
                hv_Message1[0] = "Parts selected by using the following features: ";
                // Builds a three-line caption for the selection view, with the volume bounds in
                // dm³ and the diameter bounds in mm.
                hv_Message1 = hv_Message1.TupleConcat("       " + (hv_MinVolume * 1000.0).TupleString(
                    "3.1f") + " dm³ <= volume <= " + (hv_MaxVolume * 1000.0).TupleString("3.1f") + " dm³");
                hv_Message1 = hv_Message1.TupleConcat("and:   " + (hv_MinMaxDiameter * 1000.0).TupleString(
                    ".1f") + " mm <= max. diameter <= " + (hv_MaxMaxDiameter * 1000.0).TupleString(".1f") + " mm");

                hv_SelectedIndices.Dispose();
                hv_SelectedIndices = new HTuple();
                // For each kept model, reads back its "&Index" tag and appends a "#k" label. If
                // components 2 and 4 pass, the labels are "#2" and "#4", matching the numbering in
                // the info table.
                for (hv_i = 0; (int)hv_i <= (int)(new HTuple(hv_ObjectsSelected.TupleLength()
                    ) - 1); hv_i = (int)hv_i + 1)
                {
                    hv_Index.Dispose();
                    HOperatorSet.GetObjectModel3dParams(hv_ObjectsSelected.TupleSelect(hv_i),
                        "&Index", out hv_Index);
                    HTuple sv = hv_SelectedIndices.TupleConcat(new HTuple("#") + hv_Index);
                    hv_SelectedIndices.Dispose();
                    hv_SelectedIndices = sv;
                }
                // Shows the selection only when at least one model passed; otherwise the main
                // window gets a text message instead of a 3D view.
                if ((int)(new HTuple(hv_ObjectsSelected.TupleLength()).TupleGreater(
                    0)) != 0)
                {
                    HTuple ExpTmpOutVar_0;
                    // An empty pose is passed here instead of hv_Pose, but the returned pose still
                    // replaces hv_Pose.
                    visualize_object_model_3d(hv_WindowHandle, hv_ObjectsSelected, hv_CamParam, 
                        new HTuple(), hv_GenParamName, hv_GenParamValue, hv_Message1, hv_SelectedIndices,
                        hv_Instruction, out ExpTmpOutVar_0);
                    hv_Pose.Dispose();
                    hv_Pose = ExpTmpOutVar_0;
                }
                else
                {
                    hv_Message2.Dispose();
                    // Assigning a string gives a one-element tuple, and setting indices 1 and 2
                    // extends it to three message lines.
                    hv_Message2 = "No object left after using the following features: ";
                    hv_Message2[1] = ("       " + (hv_MinVolume * 1000.0).TupleString(
                        "3.1f") + " dm³ <= volume <= " + (hv_MaxVolume * 1000.0).TupleString("3.1f") + " dm³");
                    hv_Message2[2] = ("and:   " + (hv_MinMaxDiameter * 1000.0).TupleString(
                        ".1f") + " mm <= max. diameter <= " + (hv_MaxMaxDiameter * 1000.0).TupleString(".1f") + " mm");
                    disp_message(hv_WindowHandle, hv_Message2, "window", 12, 12, "black", 
                        "true");
                }
                // Making the info window active puts it on top, so Pop returns that window for
                // closing and the main window stays open.
                HDevWindowStack.SetActive(hv_WindowHandleInfo);
                if (HDevWindowStack.IsOpen())
                    HOperatorSet.CloseWindow(HDevWindowStack.Pop());
                // The 3D models are handles owned by HALCON and are cleared explicitly, because
                // disposing the HTuple alone does not free the models. The catch below clears them
                // after an error.
                HOperatorSet.ClearObjectModel3d(hv_ObjectModel3D.TupleConcat(
                    hv_ObjectSelected).TupleConcat(hv_ObjectsSelected).TupleConcat(hv_ObjectModel3DAffineTrans).TupleConcat(
                    hv_ObjectConnected));
            }
            catch (HalconException HDevExpDefaultException)
            {
                // The 3D models made before the error are cleared too.
                HOperatorSet.ClearObjectModel3d(hv_ObjectModel3D.TupleConcat(
                    hv_ObjectSelected).TupleConcat(hv_ObjectsSelected).TupleConcat(hv_ObjectModel3DAffineTrans).TupleConcat(
                    hv_ObjectConnected));
                ho_Depth.Dispose();
                ho_X.Dispose();
                ho_Y.Dispose();
                ho_Z.Dispose();

                hv_DataDirectory.Dispose();
                hv_ObjectModel3D.Dispose();
                hv_Pose.Dispose();
                hv_Instruction.Dispose();
                hv_CamParam.Dispose();
                hv_GenParamName.Dispose();
                hv_GenParamValue.Dispose();
                hv_WindowHandle.Dispose();
                hv_Z.Dispose();
                hv_MinZ.Dispose();
                hv_MaxZ.Dispose();
                hv_ObjectSelected.Dispose();
                hv_ObjectConnected.Dispose();
                hv_Volumes.Dispose();
                hv_Diameters.Dispose();
                hv_WindowHandleInfo.Dispose();
                hv_Indices.Dispose();
                hv_Info.Dispose();
                hv_Message.Dispose();
                hv_Indices1.Dispose();
                hv_MinVolume.Dispose();
                hv_MaxVolume.Dispose();
                hv_MinMaxDiameter.Dispose();
                hv_MaxMaxDiameter.Dispose();
                hv_BMIdentity.Dispose();
                hv_BMRefToCC.Dispose();
                hv_BMCCToRef.Dispose();
                hv_ObjectModel3DAffineTrans.Dispose();
                hv_i.Dispose();
                hv_VolumesAffineTrans.Dispose();
                hv_ObjectsSelected.Dispose();
                hv_Message1.Dispose();
                hv_SelectedIndices.Dispose();
                hv_Index.Dispose();
                hv_Message2.Dispose();

                // Rethrows the same HalconException after the cleanup, so the caller still sees
                // the failure.
                throw HDevExpDefaultException;
            }
            // Normal-path cleanup of the same locals that the catch block disposes.
            ho_Depth.Dispose();
            ho_X.Dispose();
            ho_Y.Dispose();
            ho_Z.Dispose();

            hv_DataDirectory.Dispose();
            hv_ObjectModel3D.Dispose();
            hv_Pose.Dispose();
            hv_Instruction.Dispose();
            hv_CamParam.Dispose();
            hv_GenParamName.Dispose();
            hv_GenParamValue.Dispose();
            hv_WindowHandle.Dispose();
            hv_Z.Dispose();
            hv_MinZ.Dispose();
            hv_MaxZ.Dispose();
            hv_ObjectSelected.Dispose();
            hv_ObjectConnected.Dispose();
            hv_Volumes.Dispose();
            hv_Diameters.Dispose();
            hv_WindowHandleInfo.Dispose();
            hv_Indices.Dispose();
            hv_Info.Dispose();
            hv_Message.Dispose();
            hv_Indices1.Dispose();
            hv_MinVolume.Dispose();
            hv_MaxVolume.Dispose();
            hv_MinMaxDiameter.Dispose();
            hv_MaxMaxDiameter.Dispose();
            hv_BMIdentity.Dispose();
            hv_BMRefToCC.Dispose();
            hv_BMCCToRef.Dispose();
            hv_ObjectModel3DAffineTrans.Dispose();
            hv_i.Dispose();
            hv_VolumesAffineTrans.Dispose();
            hv_ObjectsSelected.Dispose();
            hv_Message1.Dispose();
            hv_SelectedIndices.Dispose();
            hv_Index.Dispose();
            hv_Message2.Dispose();
        }
    }
}
