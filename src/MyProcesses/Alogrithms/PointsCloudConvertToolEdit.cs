/*
 * Edits and runs a point cloud conversion tool: two HALCON windows show the input and the result,
 * and the controls are copied to and from the tool's Params. The constructor sets Subject before
 * InitializeComponent. Load fills the combo boxes and then calls LoadParas, which queues with
 * BeginInvoke the copy of Params into the controls and the display of the input. An input or
 * output held as an HObject is drawn as a 2D image. One held as an HTuple is treated as a 3D
 * object model handle, drawn by visualize_object_model_3d on a worker task while the matching
 * buttons stay disabled. The text of the input and output format combos is parsed as
 * PointsCloudConvertTool.ImageType to choose file filters and the read or write operator.
 */
using HalconDotNet;
using MyControls;
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Drawing.Imaging;      // For Bitmap and ImageFormat
using System.Runtime.InteropServices;

namespace MyProcesses.Alogrithms
{
    public partial class PointsCloudConvertToolEdit : TAlgorithmEdit
    {
        /// <summary>
        /// Added to pnlInputImage and docked in the Load handler; its HalconWindow is where the
        /// input image or input model is drawn.
        /// </summary>
        private HalconDotNet.HWindowControl inputImageHSmartWindowControl = new HalconDotNet.HWindowControl();
        /// <summary>
        /// Added to pnlRecordImage in Load; its HalconWindow receives Subject.OutputImage after a
        /// run.
        /// </summary>
        private HalconDotNet.HWindowControl recordImageHSmartWindowControl = new HalconDotNet.HWindowControl();

        /// <summary>
        /// With a null argument a fresh PointsCloudConvertTool becomes Subject, so Subject is never
        /// null by the time InitializeComponent wires the handlers and Load reads it.
        /// </summary>
        public PointsCloudConvertToolEdit(PointsCloudConvertTool subject = null)
        {
            if (subject != null)
            {
                Subject = subject;
            }
            else
            {
                Subject = new PointsCloudConvertTool();
            }
            this.Dock = DockStyle.Fill;
            InitializeComponent();
        }
        /// <summary>
        /// The order matters: the combo lists are filled before LoadParas, whose queued delegate
        /// sets their Text from Params. The status labels then show the subject's last Result, Msg
        /// and RunTime.
        /// </summary>
        private void PointsCloudConvertToolEdit_Load(object sender, EventArgs e)
        {
            // 将HalconWindow控件添加到面板上
            pnlInputImage.Controls.Add(inputImageHSmartWindowControl);
            inputImageHSmartWindowControl.Dock = DockStyle.Fill;

            pnlRecordImage.Controls.Add(recordImageHSmartWindowControl);
            recordImageHSmartWindowControl.Dock = DockStyle.Fill;
            //插入Roi类型combox值
            foreach (var item in Enum.GetValues(typeof(RoiType)))
            {
                cmbTypeRoi.Items.Add(item.ToString());
            }
            //插入夹具combox值
            cmbFixture.Items.Add("");
            foreach (string key in IProcess.dicFixtures.Keys)
            {
                cmbFixture.Items.Add(key.ToString());
            }
            // Both format combos get the same ImageType names. The load and save handlers parse
            // these texts back with Enum.TryParse, so the entries must stay identical to the enum
            // names.
            foreach (var item in Enum.GetValues(typeof(PointsCloudConvertTool.ImageType)))
            {
                cmbInputType.Items.Add(item.ToString());
                cmbOutputType.Items.Add(item.ToString());
            }

            // Starts as None; LoadParas may replace this when Params.ROI is set.
            cmbTypeRoi.Text = RoiType.None.ToString();
            LoadParas();
            if (Subject.Result)
            {
                lblResult.BackColor = Color.Green;
                lblResult.Text = "True";
            }
            else
            {
                lblResult.BackColor = Color.Red;
                lblResult.Text = "False";
            }
            // Only the first 50 characters fit on the label; for example, an 80-character Msg
            // shows characters 0 to 49, while the tooltip on the status strip holds the whole
            // text.
            lblMsg.Text = Msg.Length > 50 ? Msg.Substring(0, 50) : Msg;
            lblMsgToolTip.SetToolTip(BtmStatusStrip, Msg);
            lblRunTime.Text = $"{Subject.RunTime}ms";
            // Both windows are pushed onto HDevWindowStack with the result window last, so it ends
            // up on top of the stack.
            HalconDotNet.HDevWindowStack.Push(inputImageHSmartWindowControl.HalconWindow);
            HalconDotNet.HDevWindowStack.Push(recordImageHSmartWindowControl.HalconWindow);
        }
        public override void UpdataInputs()
        {
            // These keys must be the same strings that LoadParas reads back. A renamed key would
            // break the round trip. The text shown is stored, also when no list item is selected.
            Subject.Params.Inputs["输入格式"] = cmbInputType.Text;
            Subject.Params.Inputs["输出格式"] = cmbOutputType.Text;
            Subject.Params.Inputs["是否后处理"] = ckbAfter.Checked;
            // Empty text gives a new Fixture. Non-empty text that is not a key of dicFixtures
            // leaves the current Fixture unchanged.
            if (cmbFixture.Text == "")
            {
                Subject.Params.Fixture = new Fixture();
            }
            else
            {
                if (IProcess.dicFixtures.ContainsKey(cmbFixture.Text))
                {
                    Subject.Params.Fixture = IProcess.dicFixtures[cmbFixture.Text];
                }
            }
        }
        /// <summary>
        /// The body is posted with BeginInvoke, so it runs only after the current message, for
        /// example after Load returns. Code right after a call to LoadParas still sees the old
        /// control values.
        /// </summary>
        public override void LoadParas()
        {
            this.BeginInvoke(new Action(() =>
            {
                cmbInputType.Text = Subject.Params.Inputs["输入格式"].ToString();
                cmbOutputType.Text = Subject.Params.Inputs["输出格式"].ToString();
                // Convert.ToBoolean accepts a stored bool as well as a "True" or "False" string.
                ckbAfter.Checked = Convert.ToBoolean(Subject.Params.Inputs["是否后处理"]);
                // An HObject input is a 2D image and is drawn directly. An HTuple input is a 3D
                // model handle and is rendered off the UI thread.
                if (Subject.InputImage != null)
                {
                    if (Subject.InputImage is HalconDotNet.HObject)
                    {
                        TAlgorithm.DispImage((HObject)Subject.InputImage, inputImageHSmartWindowControl.HalconWindow);
                    }
                    else if (Subject.InputImage is HTuple)
                    {
                        // Both buttons are off while the worker draws the model, so InputImage
                        // cannot be replaced by a new file or parameter set mid-render. They are
                        // turned back on through BeginInvoke from the task.
                        btnLoadImage.Enabled = false;
                        btnLoadParas.Enabled = false;
                        HalconDotNet.HOperatorSet.ClearWindow(inputImageHSmartWindowControl.HalconWindow);
                        Task.Run(() =>
                        {
                            HTuple pose = new HTuple();
                            HTuple objectModel3DID = new HTuple();
                            // Names and values pair by position: "lut" takes "color1" and
                            // "intensity" takes "coord_z".
                            HTuple visualizeMode = new HTuple(["lut", "intensity"]);
                            HTuple paramValues = new HTuple(["color1", "coord_z"]);
                            TAlgorithm.visualize_object_model_3d(inputImageHSmartWindowControl.HalconWindow, Subject.InputImage as HTuple, objectModel3DID, pose, visualizeMode, paramValues, "显示3D点云模型", new HTuple(), new HTuple(), out HTuple _);
                            // 按钮只能在界面线程上改
                            this.BeginInvoke(new Action(() =>
                            {
                                btnLoadImage.Enabled = true;
                                btnLoadParas.Enabled = true;
                            }));
                        });
                    }
                }
                if (Subject.Params.ROI != null)
                {
                    // Types are compared exactly with GetType, so a subclass of one of these ROI
                    // types falls to the default branch and shows None.
                    switch (Subject.Params.ROI.GetType())
                    {
                        case var t when t == typeof(HRectangle2):
                            cmbTypeRoi.Text = RoiType.Rectangle2.ToString();
                            break;
                        case var t when t == typeof(HCircle):
                            cmbTypeRoi.Text = RoiType.Circle.ToString();
                            break;
                        case var t when t == typeof(HSegment):
                            cmbTypeRoi.Text = RoiType.Segment.ToString();
                            break;
                        default:
                            cmbTypeRoi.Text = RoiType.None.ToString();
                            break;
                    }
                    // The draw checkbox is checked for any ROI kind other than None. When
                    // Params.ROI is null, neither the ROI combo nor the checkbox is touched.
                    if (cmbTypeRoi.Text.ToString() != "None")
                    {
                        ckbDrawRoi.Checked = true;
                    }
                    else
                    {
                        ckbDrawRoi.Checked = false;
                    }
                }
                // A null fixture selects the empty entry, which UpdataInputs later maps back to a
                // new Fixture.
                if (Subject.Params.Fixture != null)
                {

                    cmbFixture.Text = Subject.Params.Fixture.strName;
                }
                else
                {
                    cmbFixture.Text = "";
                }

                return;
            }));
        }
        /// <summary>
        /// No output fields are shown, so the posted delegate returns at once; btnRun_Click still
        /// calls it after each run.
        /// </summary>
        public override void UpdataOutputs()
        {
            this.BeginInvoke(new Action(() =>
            {
                return;
            }));
        }
        /// <summary>
        /// The subject's image, if any, is copied to the editor's InputImage before Run executes
        /// synchronously on the UI thread.
        /// </summary>
        public override void btnRun_Click(object sender, EventArgs e)
        {
            if (Subject.InputImage != null)
            {
                InputImage = Subject.InputImage;
            }
            // The end time is read inside the queued delegate, so lblRunTime counts Run plus any
            // wait in the message queue before the delegate executes.
            DateTime StartTime = DateTime.Now;
            Run();
            this.BeginInvoke(new Action(() =>
            {
                if (Subject.Result)
                {
                    lblResult.BackColor = Color.Green;
                    lblResult.Text = "True";
                }
                else
                {
                    lblResult.BackColor = Color.Red;
                    lblResult.Text = "False";
                }
                lblMsg.Text = Msg.Length > 50 ? Msg.Substring(0, 50) : Msg;
                lblMsgToolTip.SetToolTip(BtmStatusStrip, Msg);
                lblRunTime.Text = ($"{(DateTime.Now - StartTime).TotalMilliseconds}ms");

                UpdataOutputs();
                // The result tab is selected before drawing so the output appears in the visible
                // window.
                imgTabControl.SelectedTab = tabPageRecordImage;
                if (Subject.OutputImage != null)
                {
                    if (Subject.OutputImage is HObject)
                    {
                        TAlgorithm.DispImage((HObject)Subject.OutputImage, recordImageHSmartWindowControl.HalconWindow);
                    }
                    else if (Subject.OutputImage is HTuple outputmodel)
                    {
                        // Only btnRun is disabled while the output model renders; the task
                        // re-enables it through BeginInvoke.
                        btnRun.Enabled = false;
                        HalconDotNet.HOperatorSet.ClearWindow(recordImageHSmartWindowControl.HalconWindow);
                        Task.Run(() =>
                        {
                            HTuple pose = new HTuple();
                            HTuple objectModel3DID = new HTuple();
                            // Pairs by position: "disp_pose" is "true", "color_attrib" is
                            // "coord_z" and "lut" is "color1", so points are coloured by height
                            // and the pose is shown.
                            HTuple visualizeMode = new HTuple(["disp_pose", "color_attrib", "lut"]);
                            HTuple paramValues = new HTuple(["true", "coord_z", "color1"]);
                            TAlgorithm.visualize_object_model_3d(recordImageHSmartWindowControl.HalconWindow, Subject.OutputImage as HTuple, objectModel3DID, pose, visualizeMode, paramValues, "显示3D点云模型", new HTuple(), new HTuple(), out HTuple _);
                            this.BeginInvoke(new Action(() => btnRun.Enabled = true));
                        });
                    }
                }
                
                // This runs right after the render task is started, not after the model has been
                // drawn.
                GC.Collect();
                return;
            }));
        }
        /// <summary>
        /// The text of cmbInputType picks both the dialog filter and the reader. It is parsed once
        /// before the dialog and again after it, and any text that does not parse returns before
        /// the dialog opens.
        /// </summary>
        public override void btnLoadImage_Click(object sender, EventArgs e)
        {
            HTuple ObjectModel3D;
            using OpenFileDialog openFileDialog = new OpenFileDialog();
            // With one file allowed, FileNames holds a single path and fileNames[0] is the chosen
            // file.
            openFileDialog.Multiselect = false; // 只允许选择单个文件
            if (Enum.TryParse<PointsCloudConvertTool.ImageType>(cmbInputType.Text, out PointsCloudConvertTool.ImageType imagetype))
            {
                switch (imagetype)
                {
                    case PointsCloudConvertTool.ImageType.DeepImage:
                        openFileDialog.Filter = "Image Files (*.tif;*.tiff)|*.tif;*.tiff|All Files (*.*)|*.*";
                        break;
                    case PointsCloudConvertTool.ImageType.PointsCloud:
                        openFileDialog.Filter = "Image Files (*.om3)|*.om3|All Files (*.*)|*.*";
                        break;
                    default:
                        return;
                }
            }
            else
            {
                return;
            }
            // 打开文件对话框
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string[] fileNames = openFileDialog.FileNames;
                if (fileNames.Length > 0)
                {
                    if (Enum.TryParse<PointsCloudConvertTool.ImageType>(cmbInputType.Text, out PointsCloudConvertTool.ImageType imagetype1))
                    {
                        switch (imagetype1)
                        {
                            case PointsCloudConvertTool.ImageType.DeepImage:
                                // On a null result the status turns red and shows the path, and
                                // Subject.InputImage keeps its previous value.
                                HObject Image = ReadImage(fileNames[0]);
                                if (Image == null)
                                {
                                    lblResult.BackColor = Color.Red;
                                    lblResult.Text = "False";
                                    lblMsg.Text = "图片导入失败,路径为" + fileNames[0];
                                    return;
                                }
                                Subject.InputImage = Image;
                                imgTabControl.SelectedTab = tabPageInputImage;
                                TAlgorithm.DispImage(Image, inputImageHSmartWindowControl.HalconWindow);
                                break;

                            case PointsCloudConvertTool.ImageType.PointsCloud:
                                // The scale argument "m" tells ReadObjectModel3d that the file's
                                // coordinates are in metres.
                                HOperatorSet.ReadObjectModel3d(fileNames[0], "m", new HTuple(), new HTuple(), out ObjectModel3D, out HTuple _1);
                                if (ObjectModel3D == null)
                                {
                                    lblResult.BackColor = Color.Red;
                                    lblResult.Text = "False";
                                    lblMsg.Text = "图片导入失败,路径为" + fileNames[0];
                                    return;
                                }
                                Subject.InputImage = ObjectModel3D;
                                imgTabControl.SelectedTab = tabPageInputImage;
                                // Only btnLoadImage is disabled here, while LoadParas also
                                // disables btnLoadParas during its render.
                                btnLoadImage.Enabled = false;
                                HalconDotNet.HOperatorSet.ClearWindow(inputImageHSmartWindowControl.HalconWindow);
                                Task.Run(() =>
                                {
                                    HTuple pose = new HTuple();
                                    HTuple objectModel3DID = new HTuple();
                                    HTuple visualizeMode = new HTuple(["disp_pose", "color_attrib", "lut"]);
                                    HTuple paramValues = new HTuple(["true", "coord_z", "color1"]);
                                    TAlgorithm.visualize_object_model_3d(inputImageHSmartWindowControl.HalconWindow, ObjectModel3D, objectModel3DID, pose, visualizeMode, paramValues, "显示3D点云模型", new HTuple(), new HTuple(), out HTuple _3);
                                    this.BeginInvoke(new Action(() => btnLoadImage.Enabled = true));
                                });

                                break;
                            default:
                                lblResult.BackColor = Color.Red;
                                lblResult.Text = "False";
                                lblMsg.Text = "不支持输入格式[" + cmbInputType.Text + "]";
                                return;
                        }
                    }
                }
            }
        }
        public override void btnSaveParas_Click(object sender, EventArgs e)
        {
            // All saving is done by the base class.
            base.btnSaveParas_Click(sender, e);
        }
        public override void ckbDrawRoi_CheckedChanged(object sender, EventArgs e)
        {

        }
        public override void cmbTypeRoi_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// A name found in dicFixtures assigns that fixture. Any other text, including the empty
        /// entry, assigns a new Fixture. An exception is swallowed and leaves the fixture as it
        /// was.
        /// </summary>
        public override void cmbFixture_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (IProcess.dicFixtures.ContainsKey(cmbFixture.Text))
                {
                    Subject.Params.Fixture = IProcess.dicFixtures[cmbFixture.Text];
                }
                else
                {
                    Subject.Params.Fixture = new Fixture();
                }
            }
            catch { }

        }

        /// <summary>
        /// cmbAfterType starts disabled and is enabled only while ckbAfter is checked; setting
        /// Checked in LoadParas also raises this handler.
        /// </summary>
        private void ckbAfter_CheckedChanged(object sender, EventArgs e)
        {
            cmbAfterType.Enabled = ckbAfter.Checked;
        }

        /// <summary>
        /// The dialog opens only when cmbOutputType parses and OutputImage is not null. The default
        /// file name follows the format: output.tif or output.om3.
        /// </summary>
        private void btnSaveImage_Click(object sender, EventArgs e)
        {
            // 弹出保存文件对话框
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Title = "保存文件";
                saveFileDialog.InitialDirectory = Application.StartupPath;
                if (Enum.TryParse<PointsCloudConvertTool.ImageType>(cmbOutputType.Text, out PointsCloudConvertTool.ImageType imagetype) && Subject.OutputImage != null)
                {
                    switch (imagetype)
                    {
                        case PointsCloudConvertTool.ImageType.DeepImage:
                            saveFileDialog.Filter = "图像文件 (*.tif)|*.tif|所有文件 (*.*)|*.*";
                            saveFileDialog.FileName = "output.tif";
                            break;
                        case PointsCloudConvertTool.ImageType.PointsCloud:
                            saveFileDialog.Filter = "图像文件 (*.om3)|*.om3|所有文件 (*.*)|*.*";
                            saveFileDialog.FileName = "output.om3";
                            break;
                        default:
                            return;
                    }
                }
                else
                {
                    return;
                }
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    var savePath = saveFileDialog.FileName;
                    if (!string.IsNullOrEmpty(savePath))
                    {
                        if (Enum.TryParse<PointsCloudConvertTool.ImageType>(cmbOutputType.Text, out PointsCloudConvertTool.ImageType imagetype1))
                        {
                            switch (imagetype1)
                            {
                                case PointsCloudConvertTool.ImageType.DeepImage:
                                    try
                                    {
                                        // If the output is not an HObject, for example a model
                                        // handle while DeepImage is selected, nothing is written
                                        // and no message is shown.
                                        var outputimage = Subject.OutputImage as HObject;
                                        if (outputimage != null)
                                        {
                                            // Written as TIFF with fill value 0 to the chosen
                                            // path.
                                            HOperatorSet.WriteImage(outputimage, "tiff", 0, savePath);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failure is reported only in lblMsg; lblResult keeps
                                        // its colour and text.
                                        lblMsg.Text = "保存失败,原因是:" + ex.Message;
                                    }
                                    break;
                                case PointsCloudConvertTool.ImageType.PointsCloud:
                                    try
                                    {
                                        // The model handle is written only when the output is an
                                        // HTuple; other output types are skipped without a
                                        // message.
                                        var outputimage = Subject.OutputImage as HTuple;
                                        if (outputimage != null)
                                        {
                                            // Saved in om3 format with no extra parameters.
                                            HOperatorSet.WriteObjectModel3d(outputimage, "om3", savePath, new HTuple(), new HTuple());
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        lblMsg.Text = "保存失败,原因是:" + ex.Message;
                                    }
                                    break;
                                default:
                                    return;
                            }
                        }
                    }
                }
            }
        }
    }
}
