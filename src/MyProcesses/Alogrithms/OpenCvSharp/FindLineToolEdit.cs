/*
 * Editor control for a line-finding tool that moves settings between the form's controls and the
 * subject's Params (the Inputs dictionary, ROI and Fixture), and shows run results. The
 * constructor guarantees a subject with a segment ROI. Load fills the combo boxes and then queues
 * LoadParas, which writes the stored values into the controls and shows the ROI shifted by the
 * fixture offset. UpdataInputs does the reverse, subtracting that offset again. The subject,
 * InputImage and the input window's oRoi are the state the handlers share, and most UI writes are
 * queued with BeginInvoke so they run on the control's thread after the current handler returns.
 */
using HalconDotNet;
using MyControls;
using OpenCvSharp;
using System;
using System.Drawing;
using System.Windows.Forms;


namespace MyProcesses.Alogrithms.OpenCvSharp
{
    public partial class FindLineToolEdit : TAlgorithmEdit
    {
        /// <summary>
        /// With no subject a new FindLineTool is created. Any ROI that is not an HSegment is
        /// replaced by a segment from (0,0) to (250,250). As a result the editor always starts with
        /// a segment ROI, whatever shape the passed tool had.
        /// </summary>
        public FindLineToolEdit(FindLineTool subject = null) : base()
        {
            if (subject == null)
            {
                Subject = new FindLineTool() as FindLineTool;
            }
            else
            {
                if (subject is FindLineTool)
                {
                    Subject = subject as FindLineTool;
                }
            }
            if (!(Subject.Params.ROI is HSegment))
            {
                Subject.Params.ROI = new HSegment(0, 0, 250, 250);
            }
            Dock = DockStyle.Fill;
            InitializeComponent();
        }

        /// <summary>
        /// Runs after InitializeComponent has built the controls, so the panels exist when the two
        /// window controls are docked into them.
        /// </summary>
        private void HFindLineToolEdit_Load(object sender, EventArgs e)
        {

            // 添加HSmartWindowControl控件
            pnlInputImage.Controls.Add(inputImageHSmartWindowControl);
            inputImageHSmartWindowControl.Dock = DockStyle.Fill;
            pnlRecordImage.Controls.Add(recordImageHSmartWindowControl);
            recordImageHSmartWindowControl.Dock = DockStyle.Fill;

            // Combo items are the enum member names, and the code parses these same names back
            // with Enum.TryParse, so renaming an enum member changes what is stored and matched.
            foreach (var item in Enum.GetValues(typeof(RoiType)))
            {
                cmbTypeRoi.Items.Add(item.ToString());
            }
            foreach (var item in Enum.GetValues(typeof(Transition)))
            {
                cmbTransition.Items.Add(item.ToString());
            }
            foreach (var item in Enum.GetValues(typeof(Selector)))
            {
                cmbSelect.Items.Add(item.ToString());
            }
            // The empty first entry lets the user pick "no fixture", which UpdataInputs turns into
            // a new Fixture().
            cmbFixture.Items.Add("");
            foreach (var item in IProcess.dicFixtures.Keys)
            {
                cmbFixture.Items.Add(item.ToString());
            }

            // These defaults are set before LoadParas, but LoadParas only queues its work, so the
            // stored values overwrite them once the queued delegate runs. Setting the ROI type
            // text can raise cmbTypeRoi_SelectedIndexChanged and put a default shape in oRoi,
            // which the queued LoadParas replaces.
            ckbDrawRoi.Checked = true;
            cmbTypeRoi.Text = RoiType.Segment.ToString();
            cmbTransition.Text = Transition.Ignore.ToString();
            cmbSelect.Text = Selector.Best.ToString();
            LoadParas();
            // Shows the outcome of the subject's last run. Here the time is Subject.RunTime, not a
            // time measured by this editor.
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
            // Messages longer than 50 characters are cut for the status bar, and the full text
            // goes into the tooltip instead.
            lblMsg.Text = Msg.Length > 50 ? Msg.Substring(0, 50) : Msg;
            lblMsgToolTip.SetToolTip(BtmStatusStrip, Msg);
            lblRunTime.Text = $"{Subject.RunTime}ms";


        }

        /// <summary>
        /// Copies the control values into Subject.Params, and converts the drawn ROI from image
        /// coordinates into coordinates relative to the fixture.
        /// </summary>
        public override void UpdataInputs()
        {
            double doubleValue = 0;
            int intValue = 0;
            // Unparseable text keeps the previous stored value instead of throwing.
            Subject.Params.Inputs["卡尺数量"] = int.TryParse(itxtCaliperCount.Text, out intValue) ? intValue : Subject.Params.Inputs["卡尺数量"];
            Subject.Params.Inputs["卡尺长度"] = double.TryParse(dtxtCaliperHeight.Text, out doubleValue) ? doubleValue : Subject.Params.Inputs["卡尺长度"];
            Subject.Params.Inputs["卡尺宽度"] = double.TryParse(dtxtCaliperWidth.Text, out doubleValue) ? doubleValue : Subject.Params.Inputs["卡尺宽度"];
            Subject.Params.Inputs["过滤一半像素"] = int.TryParse(itxtSigma.Text, out intValue) ? intValue : Subject.Params.Inputs["过滤一半像素"];
            Subject.Params.Inputs["对比度阈值"] = int.TryParse(itxtThreshold.Text, out intValue) ? intValue : Subject.Params.Inputs["对比度阈值"];
            Subject.Params.Inputs["忽略点数"] = int.TryParse(itxtIgnoreCount.Text, out intValue) ? intValue : Subject.Params.Inputs["忽略点数"];
            // The text shown, also when it was typed or picked with the keys and no list item is
            // selected.
            Subject.Params.Inputs["极性"] = cmbTransition.Text;
            Subject.Params.Inputs["边缘位置"] = cmbSelect.Text;

            // An empty fixture name resets to a new Fixture. A non-empty name that is not in
            // dicFixtures leaves the previous Fixture in place, unlike
            // cmbFixture_SelectedIndexChanged.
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
            // The switch matches the exact runtime type, so subclasses and a null oRoi both fall
            // to the default case and store an empty ROI. Example: with fixture X=100, Y=50,
            // Phi=0.1 and a drawn rectangle at X=300, Y=200, Phi=0.5, the stored rectangle is
            // X=200, Y=150, Phi=0.4 with unchanged width and height. Only the position and angle
            // are shifted; points are not rotated about the fixture.
            switch (inputImageHSmartWindowControl.oRoi?.GetType())
            {
                case Type t when t == typeof(HRectangle2):
                    {
                        var roi = (HRectangle2)(inputImageHSmartWindowControl.oRoi);

                        Subject.Params.ROI = new HRectangle2(roi.X - Subject.Params.Fixture.X, roi.Y - Subject.Params.Fixture.Y, roi.Phi - Subject.Params.Fixture.Phi, roi.Width, roi.Height);
                        break;
                    }
                case Type t when t == typeof(HCircle):
                    {
                        var roi = (HCircle)(inputImageHSmartWindowControl.oRoi);
                        Subject.Params.ROI = new HCircle(roi.X - Subject.Params.Fixture.X, roi.Y - Subject.Params.Fixture.Y, roi.Radius);

                        break;
                    }
                case Type t when t == typeof(HSegment):
                    {
                        var roi = (HSegment)(inputImageHSmartWindowControl.oRoi);
                        // Both segment endpoints get the same X and Y shift, and the fixture angle
                        // plays no part here.
                        Subject.Params.ROI = new HSegment(roi.StartX - Subject.Params.Fixture.X, roi.StartY - Subject.Params.Fixture.Y, roi.EndX - Subject.Params.Fixture.X, roi.EndY - Subject.Params.Fixture.Y);

                        break;
                    }
                default:
                    {
                        Subject.Params.ROI = new ROI();
                        break;
                    }
            }
        }
        /// <summary>
        /// The whole body is queued with BeginInvoke, so the control needs a window handle when
        /// this is called, and the controls change only after the caller's handler returns.
        /// </summary>
        public override void LoadParas()
        {

            this.BeginInvoke(new Action(() =>
            {
                itxtCaliperCount.Text = Subject.Params.Inputs["卡尺数量"].ToString();
                dtxtCaliperHeight.Text = Subject.Params.Inputs["卡尺长度"].ToString();
                dtxtCaliperWidth.Text = Subject.Params.Inputs["卡尺宽度"].ToString();
                itxtSigma.Text = Subject.Params.Inputs["过滤一半像素"].ToString();
                itxtThreshold.Text = Subject.Params.Inputs["对比度阈值"].ToString();
                itxtIgnoreCount.Text = Subject.Params.Inputs["忽略点数"].ToString();
                cmbTransition.Text = Subject.Params.Inputs["极性"].ToString();
                cmbSelect.Text = Subject.Params.Inputs["边缘位置"].ToString();

                // Only an OpenCvSharp Mat is shown. It is converted to a Halcon HObject first, and
                // other image types are left undisplayed.
                if (Subject.InputImage != null)
                {
                    if (Subject.InputImage is Mat)
                    {
                        HObject oImage;
                        TAlgorithm.Mat2HObject(Subject.InputImage as Mat, out oImage);
                        inputImageHSmartWindowControl.ShowHoImage(oImage, true);
                    }

                }

                // Picks the ROI combo entry from the exact ROI type. The draw checkbox follows it,
                // and unchecking it clears Subject.Params.ROI through ckbDrawRoi_CheckedChanged.
                if (Subject.Params.ROI != null)
                {
                    switch (Subject.Params.ROI?.GetType())
                    {
                        case Type t when t == typeof(HRectangle2):
                            cmbTypeRoi.Text = RoiType.Rectangle2.ToString();
                            break;
                        case Type t when t == typeof(HCircle):
                            cmbTypeRoi.Text = RoiType.Circle.ToString();
                            break;
                        case Type t when t == typeof(HSegment):
                            cmbTypeRoi.Text = RoiType.Segment.ToString();
                            break;
                        default:
                            cmbTypeRoi.Text = RoiType.None.ToString();
                            break;
                    }
                    // 调用 ToString() 方法
                    string CmbRoiValue = cmbTypeRoi.Text.ToString();
                    if (CmbRoiValue != "None")
                    {
                        ckbDrawRoi.Checked = true;
                    }
                    else
                    {
                        ckbDrawRoi.Checked = false;
                    }
                    // This fixture-relative ROI is only transient. The switch below replaces oRoi
                    // with the offset copy, or with null.
                    inputImageHSmartWindowControl.oRoi = Subject.Params.ROI;
                }


                if (Subject.Params.Fixture != null)
                {
                    cmbFixture.Text = Subject.Params.Fixture.strName;
                }
                else
                {
                    cmbFixture.Text = "";
                }

                // The inverse of the shift in UpdataInputs. Example: a stored rectangle at X=200,
                // Y=150, Phi=0.4 with fixture X=100, Y=50, Phi=0.1 is drawn at X=300, Y=200,
                // Phi=0.5. Fixture must be non-null here because its fields are read directly.
                switch (Subject.Params.ROI?.GetType())
                {
                    case Type t when t == typeof(HRectangle2):
                        {
                            inputImageHSmartWindowControl.oRoi = new HRectangle2(Subject.Params.ROI.X + Subject.Params.Fixture.X,
                                                                                 Subject.Params.ROI.Y + Subject.Params.Fixture.Y,
                                                                                 Subject.Params.ROI.Phi + Subject.Params.Fixture.Phi,
                                                                                 (Subject.Params.ROI as HRectangle2).Width,
                                                                                 (Subject.Params.ROI as HRectangle2).Height);
                            break;
                        }
                    case Type t when t == typeof(HCircle):
                        {
                            inputImageHSmartWindowControl.oRoi = new HCircle(Subject.Params.ROI.X + Subject.Params.Fixture.X,
                                                                             Subject.Params.ROI.Y + Subject.Params.Fixture.Y,
                                                                            (Subject.Params.ROI as HCircle).Radius);

                            break;
                        }
                    case Type t when t == typeof(HSegment):
                        {

                            inputImageHSmartWindowControl.oRoi = new HSegment((Subject.Params.ROI as HSegment).StartX + Subject.Params.Fixture.X,
                                                                               (Subject.Params.ROI as HSegment).StartY + Subject.Params.Fixture.Y,
                                                                               (Subject.Params.ROI as HSegment).EndX + Subject.Params.Fixture.X,
                                                                               (Subject.Params.ROI as HSegment).EndY + Subject.Params.Fixture.Y);
                            break;
                        }
                    default:
                        {
                            inputImageHSmartWindowControl.oRoi = null;
                            break;
                        }
                }

            }));


        }
        /// <summary>
        /// Reads the six output keys by name, so the tool must have filled CenterX, CenterY, Angle,
        /// Width, Height and Count before this runs.
        /// </summary>
        public override void UpdataOutputs()
        {
            this.BeginInvoke(new Action(() =>
            {
                dtxtCenterX.Text = ProcessParams.ConvertToString(Subject.Params.Outputs["CenterX"]);
                dtxtCenterY.Text = ProcessParams.ConvertToString(Subject.Params.Outputs["CenterY"]);
                dtxtAngle.Text = ProcessParams.ConvertToString(Subject.Params.Outputs["Angle"]);
                dtxtWidth.Text = ProcessParams.ConvertToString(Subject.Params.Outputs["Width"]);
                dtxtHeight.Text = ProcessParams.ConvertToString(Subject.Params.Outputs["Height"]);
                dtxtCount.Text = ProcessParams.ConvertToString(Subject.Params.Outputs["Count"]);
            }));

        }
        /// <summary>
        /// Runs the tool and then queues the refresh of the status bar, the output boxes and the
        /// result image.
        /// </summary>
        public override void btnRun_Click(object sender, EventArgs e)
        {
            if (Subject.InputImage != null)
            {
                // The subject's image, when it has one, is copied into the editor's InputImage
                // before Run.
                InputImage = Subject.InputImage;
            }
            // The elapsed time is read inside the queued delegate, so the shown time also includes
            // the wait until that delegate runs, not just Run itself.
            DateTime StartTime = DateTime.Now;
            Run();
            this.BeginInvoke(new Action(() =>
            {

                if (Subject.Result)
                {
                    lblResult.BackColor = Color.Green;
                    lblResult.Text = "True";
                    // The record window gets green for a passing run and red for a failing one,
                    // before the record objects are drawn.
                    recordImageHSmartWindowControl.SetColor("green");
                }
                else
                {
                    lblResult.BackColor = Color.Red;
                    lblResult.Text = "False";
                    recordImageHSmartWindowControl.SetColor("red");
                }
                lblMsg.Text = Msg.Length > 50 ? Msg.Substring(0, 50) : Msg;
                lblMsgToolTip.SetToolTip(BtmStatusStrip, Msg);
                lblRunTime.Text = $"{(DateTime.Now - StartTime).TotalMilliseconds}ms";
                UpdataOutputs();


                // Switches to the result tab so the redrawn record image is visible.
                imgTabControl.SelectedTab = tabPageRecordImage;

                if (Subject.InputImage != null)
                {
                    if (Subject.InputImage is Mat)
                    {
                        HObject oImage;
                        TAlgorithm.Mat2HObject(Subject.InputImage as Mat, out oImage);
                        HOperatorSet.GetImageSize(oImage, out HTuple width, out HTuple height);
                        recordImageHSmartWindowControl.ShowHoImage(oImage, true);
                    }

                }

                if (Subject.Record != null)
                {
                    // For a MsgRecord each message is drawn at (Column[i], Row[i]) and marked OK
                    // when Result[i] is 1. The loop runs over Msg, so Result, Column and Row need
                    // at least as many entries as Msg.
                    if (Subject.Record is MsgRecord record)
                    {
                        recordImageHSmartWindowControl.DispObj(record.RecordObject_OK, true);
                        recordImageHSmartWindowControl.DispObj(record.RecordObject_NG, false);
                        for (var i = 0; i < record.Msg.Length; i++)
                        {
                            recordImageHSmartWindowControl.ShowMsg((string)record.Msg[i], (int)record.Result[i] == 1, (double)record.Column[i], (double)record.Row[i], 0);
                        }
                    }
                    else
                    {
                        // Other record types only have their OK and NG objects drawn, without
                        // text.
                        recordImageHSmartWindowControl.DispObj(Subject.Record.RecordObject_OK, true);
                        recordImageHSmartWindowControl.DispObj(Subject.Record.RecordObject_NG, false);
                    }

                }
                GC.Collect();

            }));


        }

        /// <summary>
        /// Loads one image file through OpenCvSharp and makes it the editor's input image.
        /// </summary>
        public override void btnLoadImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = false;
            openFileDialog.Filter = "Image Files (*.png;*.jpg;*.jpeg;*.bmp)|*.png;*.jpg;*.jpeg;*.bmp|All Files (*.*)|*.*";
            // Show the dialog and get the result
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                var resultPath = openFileDialog.FileNames;
                if (resultPath.Length != 0)
                {
                    // ImreadModes.Color gives a three-channel BGR image for a readable file, so
                    // the grayscale conversion below runs for most loaded files.
                    global::OpenCvSharp.Mat image = global::OpenCvSharp.Cv2.ImRead(resultPath[0], global::OpenCvSharp.ImreadModes.Color);
                    if (image.Channels() != 1)
                    {
                        // The conversion writes into the same Mat, so the colour data is replaced
                        // and not kept.
                        global::OpenCvSharp.Cv2.CvtColor(image, image, ColorConversionCodes.BGR2GRAY);
                        this.BeginInvoke(new Action(() =>
                        {
                            lblMsg.Text = "导入图片非灰度图,自动转换为灰度图";
                        }));
                    }
                    InputImage = image;
                    imgTabControl.SelectedTab = tabPageInputImage;
                    // Assigning the property to itself runs its setter again now that a new image
                    // is set.
                    inputImageHSmartWindowControl.oRoi = inputImageHSmartWindowControl.oRoi;
                }
            }
        }
        public override void btnSaveParas_Click(object sender, EventArgs e)
        {
            base.btnSaveParas_Click(sender, e);
        }
        /// <summary>
        /// Checking the box enables drawing and brings the input tab forward. Unchecking disables
        /// drawing and empties Params.ROI, but leaves oRoi as it is, so a later UpdataInputs
        /// rebuilds the ROI from whatever shape oRoi still holds.
        /// </summary>
        public override void ckbDrawRoi_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbDrawRoi.Checked)
            {
                inputImageHSmartWindowControl.bAllowDraw = true;
                imgTabControl.SelectedTab = tabPageInputImage;
            }
            else
            {
                inputImageHSmartWindowControl.bAllowDraw = false;
                Subject.Params.ROI = new ROI();
            }
        }
        /// <summary>
        /// Replaces the drawn ROI with a default shape sized from the input image. Example for a
        /// 640×480 Mat: the rectangle is at (320,240) with angle 0 and width and height arguments
        /// 160 and 120; the circle is at (320,240) with radius 160; the segment runs from (0,0) to
        /// (160,120). Without a Mat image the width and height stay 0, so every shape collapses to
        /// the origin.
        /// </summary>
        public override void cmbTypeRoi_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Text that is not an enum name leaves oRoi unchanged, and any exception in this
                // handler is swallowed.
                if (Enum.TryParse(cmbTypeRoi.Text.ToString(), out RoiType roiType)) // 尝试将字符串转换为枚举类型
                {
                    HTuple width = 0;
                    HTuple height = 0;
                    if (InputImage != null)
                    {
                        if (InputImage is Mat)
                        {
                            HObject oImage;
                            TAlgorithm.Mat2HObject(InputImage as Mat, out oImage);
                            HOperatorSet.GetImageSize(oImage, out width, out height);
                            // The converted HObject is needed here only for its size, so it is
                            // released at once.
                            oImage.Dispose();
                        }

                    }


                    switch (roiType)
                    {
                        case RoiType.Rectangle2:
                            {

                                inputImageHSmartWindowControl.oRoi = new HRectangle2(width.TupleReal() / 2, height.TupleReal() / 2, 0, width.TupleReal() / 4, height.TupleReal() / 4);
                                break;
                            }
                        case RoiType.Circle:
                            {
                                inputImageHSmartWindowControl.oRoi = new HCircle(width.TupleReal() / 2, height.TupleReal() / 2, width.TupleReal() / 4);
                                break;
                            }
                        case RoiType.Segment:
                            {
                                inputImageHSmartWindowControl.oRoi = new HSegment(0, 0, width.TupleReal() / 4, height.TupleReal() / 4);
                                break;
                            }
                        case RoiType.None:
                        default:
                            inputImageHSmartWindowControl.oRoi = null;
                            break;
                    }

                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// A known fixture name selects that shared dictionary entry. Every other text, including
        /// the empty entry, gives a new Fixture.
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
            catch
            {
            }
        }

        /// <summary>
        /// Redraws the input image and overlays the caliper regions for the current segment, so the
        /// caliper layout can be checked without running the tool.
        /// </summary>
        private void btnShowROI_Click(object sender, EventArgs e)
        {
            this.BeginInvoke(new Action(() =>
            {
                try
                {
                    imgTabControl.SelectedTab = tabPageInputImage;
                    inputImageHSmartWindowControl.ClearObj();
                    if (InputImage != null)
                    {
                        if (InputImage is Mat)
                        {
                            HObject oImage;
                            TAlgorithm.Mat2HObject(InputImage as Mat, out oImage);
                            inputImageHSmartWindowControl.ShowHoImage(oImage, true);
                        }

                    }

                    // The values come straight from the text boxes, not from Params.Inputs, so
                    // edits not yet saved are previewed. Text that does not parse, or a count
                    // beyond the Int16 range, throws, and after the earlier ClearObj the window
                    // then shows only the redrawn image.
                    int rakeCount = Convert.ToInt16(itxtCaliperCount.Text);
                    double rakeHight = Convert.ToDouble(dtxtCaliperHeight.Text);
                    double rakeWidth = Convert.ToDouble(dtxtCaliperWidth.Text);
                    // The preview works only with a segment ROI; with any other shape the cast
                    // yields null and the preview is skipped by the catch. The displayed ROI
                    // already includes the fixture offset (LoadParas adds it).
                    double row1 = Convert.ToDouble((inputImageHSmartWindowControl.oRoi as HSegment).BeginRow);
                    double column1 = Convert.ToDouble((inputImageHSmartWindowControl.oRoi as HSegment).BeginColumn);
                    double row2 = Convert.ToDouble((inputImageHSmartWindowControl.oRoi as HSegment).EndRow);
                    double column2 = Convert.ToDouble((inputImageHSmartWindowControl.oRoi as HSegment).EndColumn);
                    // No image and empty tuples are passed here, so only the segment endpoints and
                    // the three caliper values shape the regions that are drawn.
                    TAlgorithm.GetRakeRegions(null, out HObject rakeRegionRec, rakeCount,
                        rakeHight, rakeWidth, new HTuple(), new HTuple(),
                        new HTuple(), new HTuple(), row1, column1, row2, column2,
                        out HTuple respRow, out HTuple respColumn);
                    inputImageHSmartWindowControl.DispObj(rakeRegionRec, true);
                }
                catch
                {

                    //不做
                }

            }));



        }
    }
}
