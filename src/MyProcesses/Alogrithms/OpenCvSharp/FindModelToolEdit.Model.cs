/*
 * Handles the model-building part of the find-model editor. The create button shows the input Mat
 * as a Halcon image and puts a default rotated rectangle on it. The save button turns that
 * rectangle into a cropped grayscale template and passes it, with the typed parameters, to the
 * FindModelTool subject's CreateModel. ShowModel stores a model on the subject and redraws its
 * image, and a resize calls it again. Saving reads the ROI left on the create window, which the
 * create button normally places.
 */
using OpenCvSharp;
using System;
using System.Windows.Forms;

namespace MyProcesses.Alogrithms.OpenCvSharp
{
    public partial class FindModelToolEdit : TAlgorithmEdit
    {
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created parts; it is null when none were added, so it is
            // disposed only if present.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void btnCreateModel_Click(object sender, EventArgs e)
        {
            // Only a Mat input goes on, since the `is` test also rules out null. Any other input
            // makes the button do nothing.
            if (InputImage != null && InputImage is Mat)
            {               
                this.imgTabControl.SelectedTab = tabPageModelImage;
                HalconDotNet.HObject img;
                TAlgorithm.Mat2HObject((Mat)InputImage, out img);
                HalconDotNet.HTuple width, height;
                HalconDotNet.HOperatorSet.GetImageSize(img, out width, out height);
                createModelImageHSmartWindowControl.ShowHoImage(img, true);
                createModelImageHSmartWindowControl.bAllowDraw = true;
                // The default ROI has its centre at half the image size and half-lengths of a
                // quarter of it, so it covers half of each dimension. For a 640x480 image the
                // arguments are 320, 240, 0, 160 and 120.
                createModelImageHSmartWindowControl.oRoi = new MyControls.HRectangle2(width.TupleReal() / 2, height.TupleReal() / 2, 0, width.TupleReal() / 4, height.TupleReal() / 4);
            }
        }

        private void btnSaveModel_Click(object sender, EventArgs e)
        {
            try
            {
                // If the combo text does not parse to a ModelType, nothing is saved and no message
                // appears.
                if (InputImage != null && InputImage is Mat && Enum.TryParse(this.cmbModelType.Text, out FindModelTool.ModelType modelType))
                {
                    string useMask = dtxtModelParam1.Text;
                    string brushRadius = dtxtModelParam2.Text;
                    // Any field that does not convert throws, and the outer catch shows why saving
                    // was cancelled.
                    double minScale = Convert.ToDouble(dtxtModelParam3.Text);
                    double maxScale = Convert.ToDouble(dtxtModelParam4.Text);
                    double minScore = Convert.ToDouble(dtxtModelParam5.Text);
                    double numMatches = Convert.ToDouble(dtxtModelParam6.Text);
                    double modelParam7 = Convert.ToDouble(dtxtModelParam7.Text);
                    double modelParam8 = Convert.ToDouble(dtxtModelParam8.Text);
                    string modelParam9 = dtxtModelParam9.Text;
                    string modelParam10 = dtxtModelParam10.Text;
                    string modelParam11 = dtxtModelParam11.Text;
                    // Convert.ToInt16 throws for text outside the short range, which also ends up
                    // in the catch below.
                    int numLevels = Convert.ToInt16(dtxtModelParam12.Text);

                    // Assumes the drawn ROI is an HRectangle2; another ROI type makes this cast
                    // throw and the save is abandoned with a message.
                    MyControls.HRectangle2 roi = (MyControls.HRectangle2)createModelImageHSmartWindowControl.oRoi;
                    HalconDotNet.HObject reg;
                    // The Halcon region is rebuilt from the ROI's own row, column, angle and
                    // half-lengths, so whatever the user drew or moved is what gets cut out.
                    HalconDotNet.HOperatorSet.GenRectangle2(out reg, roi.Row, roi.Column, roi.Phi, roi.SemiLength1, roi.SemiLength2);

                    HalconDotNet.HObject tmp;
                    TAlgorithm.Mat2HObject((Mat)InputImage, out tmp);
                    
                    HalconDotNet.HTuple channels = new HalconDotNet.HTuple();
                    using (HalconDotNet.HDevDisposeHelper devDisposeHelper = new HalconDotNet.HDevDisposeHelper())
                    {
                        try
                        {
                            HalconDotNet.HOperatorSet.CountChannels(tmp, out channels);
                            // A non-single-channel image is converted to gray. Any error inside
                            // this block is swallowed, so tmp keeps its last successful value and
                            // the save goes on.
                            if (channels.TupleInt() != 1) HalconDotNet.HOperatorSet.Rgb1ToGray(tmp, out tmp);
                            HalconDotNet.HOperatorSet.CountChannels(tmp, out channels);
                            if (channels.TupleInt() != 1) HalconDotNet.HOperatorSet.Rgb1ToGray(tmp, out tmp);
                        }
                        catch { }
                    }
                    
                    HalconDotNet.HObject obj;
                    // ReduceDomain limits the image to the rectangle, and CropDomain then cuts it
                    // to that region's bounding box. The template Mat therefore holds only the ROI
                    // area, not the whole frame.
                    HalconDotNet.HOperatorSet.ReduceDomain(tmp, reg, out obj);
                    HalconDotNet.HOperatorSet.CropDomain(obj, out obj);
                    Mat img;
                    TAlgorithm.HObject2Mat(obj,out img);
                  
                    bool ret = false;
                    if (modelType== FindModelTool.ModelType.灰度匹配)
                    {
                        // CreateModel receives the fixed string "auto" in two argument positions,
                        // alongside the parsed fields.
                        ret = ((FindModelTool)Subject).CreateModel(img, modelType, useMask, minScale, maxScale, brushRadius, minScore, numMatches, "auto",
                             modelParam7, modelParam8, "auto", modelParam9, modelParam10, modelParam11, numLevels);
                    }
                    else
                    {
                        ret =((FindModelTool)Subject).CreateModel(img, modelType, useMask, minScale, maxScale, brushRadius, minScore, numMatches, "auto",
                              modelParam7, modelParam8, "auto", modelParam9, modelParam10, modelParam11, numLevels);
                    }
                   
                    // When CreateModel returns false, nothing is shown and lblMsg is left
                    // unchanged.
                    if (ret)
                    {
                        HalconDotNet.HObject nullReg = new HalconDotNet.HObject();
                        parasTabControl.SelectedTab = tabPageRunParas;
                        HalconDotNet.HObject modelReg;
                        // The displayed image comes from the model the subject now holds, not from
                        // the local crop.
                        TAlgorithm.Mat2HObject(((FindModelTool)Subject).ModelID.hoImage,out modelReg);
                        modelImageHSmartWindowControl.ShowHoImage(modelReg, true);
                        modelImageHSmartWindowControl.DispObj(nullReg);
                        modelImageHSmartWindowControl.ShowMsg("创建模板成功", true);
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure above ends here, including parse errors, overflow, a wrong or
                // missing ROI, and exceptions from CreateModel.
                lblMsg.Text = "创建模板失败,原因是:" + ex.Message;
            }
        }
        /// <summary>
        /// Puts a model on the subject and, when it has a positive width, clears the model window
        /// and shows the model image with a success message.
        /// </summary>
        public void ShowModel(OModel ModelID)
        {
            try
            {
                ((FindModelTool)Subject).ModelID = ModelID;
                if (ModelID != null && ModelID.Width > 0)
                {
                    HalconDotNet.HObject nullReg;
                    HalconDotNet.HOperatorSet.GenEmptyObj(out nullReg);      
                    modelImageHSmartWindowControl.ClearObj();

                    HalconDotNet.HObject modelReg;
                    TAlgorithm.Mat2HObject(ModelID.hoImage, out modelReg);
                    modelImageHSmartWindowControl.ShowHoImage(modelReg, true);

                    modelImageHSmartWindowControl.DispObj(nullReg);
                    modelImageHSmartWindowControl.ShowMsg("创建模板成功", true);
                }
            }
            catch { }
        }

        private void FindModelToolEdit_SizeChanged(object sender, EventArgs e)
        {
            // Each resize redraws the model the subject currently holds, reassigning the same
            // ModelID.
            this.ShowModel(((FindModelTool)Subject).ModelID);
        }
    }
}
