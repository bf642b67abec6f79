/*
 * A WinForms editor for one IntersectionLine2Tool, held as Subject, that moves settings between
 * the form and Subject.Params and shows run results. The Load handler puts the two Halcon window
 * controls into their panels, fills the ROI and fixture lists, calls LoadParas and shows the last
 * result. UpdataInputs and LoadParas mirror each other: the first stores the drawn ROI relative to
 * the chosen fixture by subtracting the fixture offsets, and the second adds them back before
 * display. btnRun_Click calls Run, then queues a UI-thread step that updates the status bar, calls
 * UpdataOutputs and draws the image and record in the result window.
 */
using System;
using System.Windows.Forms;
using HalconDotNet;
using MyControls;
using OpenCvSharp;

namespace MyProcesses.Alogrithms
{
    public partial class IntersectionLine2ToolEdit : TAlgorithmEdit
    {
        /// <summary>
        /// A supplied tool is edited in place; with no argument a fresh IntersectionLine2Tool is
        /// made, so Subject is never null after construction.
        /// </summary>
        public IntersectionLine2ToolEdit(IntersectionLine2Tool subject = null)
        {
            if (subject != null)
            {
                Subject = subject;
            }
            else
            {
                Subject = new IntersectionLine2Tool();
            }

            this.Dock = System.Windows.Forms.DockStyle.Fill;
            InitializeComponent();
        }

        #region  界面
        /// <summary>
        /// 窗体载入事件
        /// </summary>

        private void IntersectionLine2ToolEdit_Load(object sender, EventArgs e)
        {
            //将输入图像控件添加到输入图像Panel
            pnlInputImage.Controls.Add(inputImageHSmartWindowControl);
            // Filling the panel makes the input window resize with the tab page.
            inputImageHSmartWindowControl.Dock = DockStyle.Fill;

            //将结果图像控件添加到结果图像Panel
            pnlRecordImage.Controls.Add(recordImageHSmartWindowControl);
            recordImageHSmartWindowControl.Dock = DockStyle.Fill;

            //绑定ROI类型
            foreach (var value in Enum.GetValues(typeof(RoiType)))
            {
                //界面添加类型
                cmbTypeRoi.Items.Add(value.ToString());
            }

            //绑定夹具
            cmbFixture.Items.Add("");
            // The blank first entry stands for no fixture; UpdataInputs maps blank text to a new
            // Fixture.
            foreach (var value in IProcess.dicFixtures.Keys)
            {
                //界面添加类型
                cmbFixture.Items.Add(value.ToString());
            }

            //设置ROI类型
            cmbTypeRoi.Text = RoiType.None.ToString();

            //加载参数
            LoadParas();

            //更新状态栏的结果，运行时间
            if (Subject.Result == true)
            {
                // These lines show the state of the last run, not a new one; the run time comes
                // from Subject.RunTime here, while btnRun_Click measures its own.
                lblResult.BackColor = System.Drawing.Color.Green;
                lblResult.Text = "True";
            }
            else
            {
                lblResult.BackColor = System.Drawing.Color.Red;
                lblResult.Text = "False";
            }
            // Only the first 50 characters fit the status bar, so an 80-character message shows
            // characters 0 to 49 and the full text stays in the tooltip.
            lblMsg.Text = Msg.Length > 50 ? Msg.Substring(0, 50) : Msg;
            lblMsgToolTip.SetToolTip(BtmStatusStrip, Msg);
            lblRunTime.Text = $"{Subject.RunTime}ms";

        }

        /// <summary>
        /// 更新算法测试界面上设置的输入数据
        /// </summary>
        public override void UpdataInputs()
        {

            // These keys must match the ones LoadParas reads, or the two checkboxes will not
            // round-trip.
            Subject.Params.Inputs["是否期望有交点"] = ckbNeedInter.Checked;
            Subject.Params.Inputs["要求交点在线段上"] = ckbOnSegment.Checked;

            // Blank text resets the fixture; a non-blank name missing from dicFixtures leaves the
            // current fixture unchanged.
            if (cmbFixture.Text == "")
            {
                Subject.Params.Fixture = new Fixture();
            }
            else if (IProcess.dicFixtures.ContainsKey(cmbFixture.Text))
            {
                Subject.Params.Fixture = IProcess.dicFixtures[cmbFixture.Text];
            }

            // The window holds the ROI in image coordinates but it is stored relative to the
            // fixture. Example: a rectangle at X=300, Y=200, Phi=0.5 with a fixture at X=100,
            // Y=50, Phi=0.2 is stored as 200, 150, 0.3; width and height stay as drawn. The type
            // test is exact, so a null oRoi or any other type falls to the plain ROI branch.
            if (inputImageHSmartWindowControl.oRoi?.GetType() == typeof(HRectangle2))
            {
                HRectangle2 tem = (HRectangle2)inputImageHSmartWindowControl.oRoi;
                Subject.Params.ROI = new HRectangle2(tem.X - Subject.Params.Fixture.X, tem.Y - Subject.Params.Fixture.Y, tem.Phi - Subject.Params.Fixture.Phi, tem.Width, tem.Height);
            }
            else if (inputImageHSmartWindowControl.oRoi?.GetType() == typeof(HCircle))
            {
                HCircle tem = (HCircle)inputImageHSmartWindowControl.oRoi;
                Subject.Params.ROI = new HCircle(tem.X - Subject.Params.Fixture.X, tem.Y - Subject.Params.Fixture.Y, tem.Radius);
            }
            else if (inputImageHSmartWindowControl.oRoi?.GetType() == typeof(HSegment))
            {
                HSegment tem = (HSegment)inputImageHSmartWindowControl.oRoi;
                // A segment has no angle, so only both endpoints are shifted by the fixture X and
                // Y.
                Subject.Params.ROI = new HSegment(tem.StartX - Subject.Params.Fixture.X, tem.StartY - Subject.Params.Fixture.Y, tem.EndX - Subject.Params.Fixture.X, tem.EndY - Subject.Params.Fixture.Y);
            }
            else
            {
                Subject.Params.ROI = new ROI();
            }
        }

        /// <summary>
        /// 加载参数到算法测试界面
        /// </summary>
        public override void LoadParas()
        {
            // BeginInvoke queues the work on the UI thread and returns at once, so controls are
            // not yet filled when LoadParas returns.
            this.BeginInvoke(new Action(() =>
            {

                ckbNeedInter.Checked = Convert.ToBoolean(Subject.Params.Inputs["是否期望有交点"]);
                ckbOnSegment.Checked = Convert.ToBoolean(Subject.Params.Inputs["要求交点在线段上"]);

                //加载输入图像
                if (InputImage != null && InputImage is HObject)
                {
                    // An uninitialized HObject is skipped so an empty image is never sent to the
                    // window.
                    if (((HObject)InputImage).IsInitialized())
                    {
                        inputImageHSmartWindowControl.ShowHoImage((HObject)InputImage, true);
                    }
                }
                else if (InputImage != null && InputImage is Mat)
                {
                    // Mat and Bitmap inputs are converted to HObject because the window only shows
                    // Halcon images.
                    TAlgorithm.Mat2HObject((Mat)InputImage, out HObject image);
                    inputImageHSmartWindowControl.ShowHoImage(image, true);
                }
                else if (InputImage != null && InputImage is System.Drawing.Bitmap)
                {
                    TAlgorithm.Bitmap2HObject((System.Drawing.Bitmap)InputImage, out HObject image);
                    inputImageHSmartWindowControl.ShowHoImage(image, true);
                }

                //加载输入线段
                object obj1 = Subject.Params.Inputs["基准线段"];
                object obj2 = Subject.Params.Inputs["相交线段"];
                // Both inputs must be HSegment; their row and column ends become line regions
                // drawn over the input image.
                if (obj1 is HSegment && obj2 is HSegment)
                {
                    HOperatorSet.GenRegionLine(out HObject img1, ((HSegment)obj1).BeginRow, ((HSegment)obj1).BeginColumn, ((HSegment)obj1).EndRow, ((HSegment)obj1).EndColumn);
                    HOperatorSet.GenRegionLine(out HObject img2, ((HSegment)obj2).BeginRow, ((HSegment)obj2).BeginColumn, ((HSegment)obj2).EndRow, ((HSegment)obj2).EndColumn);
                    inputImageHSmartWindowControl.DispObj(img1, true);
                    inputImageHSmartWindowControl.DispObj(img2, true);
                }

                //加载输入的Roi
                var roiType = Subject.Params.ROI?.GetType();
                // Setting cmbTypeRoi.Text and ckbDrawRoi.Checked can fire their change handlers,
                // which may put a default shape in oRoi or enable drawing; oRoi is then replaced
                // here and again by the fixture-shifted ROI below, so the stored ROI wins.
                if (Subject.Params.ROI != null)
                {
                    switch (roiType)
                    {
                        case var t when t == typeof(HRectangle2): cmbTypeRoi.Text = RoiType.Rectangle2.ToString(); break;
                        case var t when t == typeof(HCircle): cmbTypeRoi.Text = RoiType.Circle.ToString(); break;
                        case var t when t == typeof(HSegment): cmbTypeRoi.Text = RoiType.Segment.ToString(); break;
                        default: cmbTypeRoi.Text = RoiType.None.ToString(); break;
                    }
                    if (cmbTypeRoi.Text.ToString() != "None")
                    {
                        ckbDrawRoi.Checked = true;
                    }
                    else
                    {
                        ckbDrawRoi.Checked = false;
                    }

                    //加载输入的Roi区域
                    inputImageHSmartWindowControl.oRoi = Subject.Params.ROI;
                }

                // The fixture name is shown so the list matches the fixture in use; a null fixture
                // shows the blank entry.
                if (Subject.Params.Fixture != null)
                {
                    cmbFixture.Text = Subject.Params.Fixture.strName;
                }
                else
                {
                    cmbFixture.Text = "";
                }

                // Inverse of the subtraction in UpdataInputs: the stored ROI plus the fixture
                // offsets gives the position drawn on the image, and a plain ROI clears the window
                // ROI.
                switch (roiType)
                {
                    case var t when t == typeof(HRectangle2): inputImageHSmartWindowControl.oRoi = new HRectangle2(Subject.Params.ROI.X + Subject.Params.Fixture.X, Subject.Params.ROI.Y + Subject.Params.Fixture.Y, Subject.Params.ROI.Phi + Subject.Params.Fixture.Phi, ((HRectangle2)Subject.Params.ROI).Width, ((HRectangle2)Subject.Params.ROI).Height); break;
                    case var t when t == typeof(HCircle): inputImageHSmartWindowControl.oRoi = new HCircle(Subject.Params.ROI.X + Subject.Params.Fixture.X, Subject.Params.ROI.Y + Subject.Params.Fixture.Y, ((HCircle)Subject.Params.ROI).Radius); break;
                    case var t when t == typeof(HSegment): inputImageHSmartWindowControl.oRoi = new HSegment(((HSegment)Subject.Params.ROI).StartX + Subject.Params.Fixture.X, ((HSegment)Subject.Params.ROI).StartY + Subject.Params.Fixture.Y, ((HSegment)Subject.Params.ROI).EndX + Subject.Params.Fixture.X, ((HSegment)Subject.Params.ROI).EndY + Subject.Params.Fixture.Y); break;
                    default: inputImageHSmartWindowControl.oRoi = null; break;
                }

            }));
        }

        /// <summary>
        /// 更新显示算法测试界面上结果数据
        /// </summary>
        public override void UpdataOutputs()
        {

            // The X, Y and Angle outputs are shown as text; these keys must exist in Outputs.
            this.BeginInvoke(new Action(() =>
            {
                txtResultX.Text = Subject.Params.Outputs["X"].ToString();
                txtResultY.Text = Subject.Params.Outputs["Y"].ToString();
                txtResultAngle.Text = Subject.Params.Outputs["Angle"].ToString();

                object obj1 = Subject.Params.Inputs["基准线段"];
                object obj2 = Subject.Params.Inputs["相交线段"];
                // The same two input segments are drawn on the result window so the result can be
                // checked against them.
                if (obj1 is HSegment && obj2 is HSegment)
                {
                    HOperatorSet.GenRegionLine(out HObject img1, ((HSegment)obj1).BeginRow, ((HSegment)obj1).BeginColumn, ((HSegment)obj1).EndRow, ((HSegment)obj1).EndColumn);
                    HOperatorSet.GenRegionLine(out HObject img2, ((HSegment)obj2).BeginRow, ((HSegment)obj2).BeginColumn, ((HSegment)obj2).EndRow, ((HSegment)obj2).EndColumn);
                    recordImageHSmartWindowControl.DispObj(img1, true);
                    recordImageHSmartWindowControl.DispObj(img2, true);
                }
            }));
        }
        #endregion

        #region 算法测试界面事件
        /// <summary>
        /// 算法测试界面 运行按钮 事件
        /// </summary>

        public override void btnRun_Click(object sender, EventArgs e)
        {
            // An image held by the tool replaces the editor's image before the run.
            if (Subject.InputImage != null)
            {
                InputImage = Subject.InputImage;
            }
            // The elapsed time is read inside the queued delegate, so the shown figure covers Run
            // plus the wait until that delegate runs.
            DateTime StartTime = System.DateTime.Now;
            Run();

            this.BeginInvoke(new Action(() =>
            {
                if (Subject.Result == true)
                {
                    lblResult.BackColor = System.Drawing.Color.Green;
                    lblResult.Text = "True";
                    // The window colour is set before drawing so the record objects below follow
                    // the run result.
                    recordImageHSmartWindowControl.SetColor("green");
                }
                else
                {
                    lblResult.BackColor = System.Drawing.Color.Red;
                    lblResult.Text = "False";
                    recordImageHSmartWindowControl.SetColor("red");
                }
                lblMsg.Text = Msg.Length > 50 ? Msg.Substring(0, 50) : Msg;
                lblMsgToolTip.SetToolTip(BtmStatusStrip, Msg);
                lblRunTime.Text = $"{(System.DateTime.Now - StartTime).TotalMilliseconds}ms";
                // UpdataOutputs queues its own delegate, which runs after this one, so its
                // segments are drawn on top of the image shown below.
                UpdataOutputs();
                imgTabControl.SelectedTab = tabPageRecordImage;

                if (Subject.InputImage != null)
                {
                    if (Subject.InputImage is HObject)
                    {
                        recordImageHSmartWindowControl.ShowHoImage((HObject)Subject.InputImage, true);
                    }
                    else if (Subject.InputImage is System.Drawing.Bitmap)
                    {
                        TAlgorithm.Bitmap2HObject((System.Drawing.Bitmap)Subject.InputImage, out HObject image);
                        recordImageHSmartWindowControl.ShowHoImage(image, true);
                    }
                    else if (Subject.InputImage is Mat)
                    {
                        TAlgorithm.Mat2HObject((Mat)Subject.InputImage, out HObject image);
                        recordImageHSmartWindowControl.ShowHoImage(image, true);
                    }
                }

                // OK objects are drawn with true and NG objects with false; each message i is
                // placed at Column[i], Row[i] and styled as OK only when Result[i] is 1, so those
                // arrays must be at least as long as Msg.
                if (Subject.Record != null && Subject.Record is MsgRecord)
                {
                    var record = Subject.Record as MsgRecord;
                    recordImageHSmartWindowControl.DispObj(record.RecordObject_OK, true);
                    recordImageHSmartWindowControl.DispObj(record.RecordObject_NG, false);
                    for (int i = 0; i < record.Msg.Length; i++)
                    {
                        recordImageHSmartWindowControl.ShowMsg(record.Msg[i], record.Result[i] == 1, record.Column[i], record.Row[i]);
                    }
                }
                else if (Subject.Record != null && Subject.Record is ObjectRecord)
                {
                    // An ObjectRecord carries objects only, so no text is shown.
                    var record = Subject.Record;
                    recordImageHSmartWindowControl.DispObj(record.RecordObject_OK, true);
                    recordImageHSmartWindowControl.DispObj(record.RecordObject_NG, false);
                }

                //释放内存
                GC.Collect();
            }));
        }

        /// <summary>
        /// 算法测试界面 打开图片 事件
        /// </summary>

        public override void btnLoadImage_Click(object sender, EventArgs e)
        {
            using OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = false;  // 设置为单选
            openFileDialog.Filter = "Image Files (*.png;*.jpg;*.jpeg;*.bmp)|*.png;*.jpg;*.jpeg;*.bmp|All Files (*.*)|*.*";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // With Multiselect off there is at most one path, so only the first entry is read.
                string[] filePaths = openFileDialog.FileNames;
                if (filePaths.Length > 0)
                {
                    HObject image = ReadImage(filePaths[0]);
                    // A failed read marks the status red but still assigns null to InputImage,
                    // clearing the earlier image.
                    if (image == null)
                    {
                        lblResult.BackColor = System.Drawing.Color.Red;
                        lblResult.Text = "False";
                        lblMsg.Text = "图片导入失败,路径为" + filePaths[0];
                    }
                    InputImage = image;
                    imgTabControl.SelectedTab = tabPageInputImage;
                }
            }
        }

        /// <summary>
        /// 算法测试界面 保存参数 事件
        /// </summary>
        ///
        public override void btnSaveParas_Click(object sender, EventArgs e)
        {
            // Saving is left entirely to the base editor.
            base.btnSaveParas_Click(sender, e);
        }
        #endregion

        #region  参数设置界面控件事件
        /// <summary>
        /// Roi绘制 事件
        /// </summary>

        public override void ckbDrawRoi_CheckedChanged(object sender, EventArgs e)
        {
            // Checking enables drawing and brings the input image forward; unchecking also drops
            // the stored ROI by setting a plain ROI.
            if (ckbDrawRoi.Checked == true)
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
        /// 选择类型 事件
        /// </summary>

        public override void cmbTypeRoi_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Text that is not a RoiType name does nothing. Without an HObject image the size
                // stays 0 and every shape collapses to zeros. Example: a 640x480 image gives a
                // rectangle centred at 320, 240 with sizes 160 and 120, a circle of radius 160,
                // and a segment from 0, 0 to 160, 120.
                if (Enum.TryParse(cmbTypeRoi.Text.ToString(), out RoiType roiType))
                {
                    HTuple imageWidth = 0;
                    HTuple imageHeight = 0;
                    if (InputImage != null && InputImage is HObject)
                    {
                        HOperatorSet.GetImageSize((HObject)InputImage, out imageWidth, out imageHeight);
                    }
                    switch (roiType)
                    {
                        case RoiType.Rectangle2:
                            inputImageHSmartWindowControl.oRoi = new HRectangle2(imageWidth.TupleReal() / 2, imageHeight.TupleReal() / 2, 0, imageWidth.TupleReal() / 4, imageHeight.TupleReal() / 4);
                            break;

                        case RoiType.Circle:
                            inputImageHSmartWindowControl.oRoi = new HCircle(imageWidth.TupleReal() / 2, imageHeight.TupleReal() / 2, imageWidth.TupleReal() / 4);
                            break;

                        case RoiType.Segment:
                            inputImageHSmartWindowControl.oRoi = new HSegment(0, 0, imageWidth.TupleReal() / 4, imageHeight.TupleReal() / 4);
                            break;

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
        /// 夹具联动 事件
        /// </summary>

        public override void cmbFixture_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Unlike UpdataInputs, any text not found as a key, non-blank or not, resets the
                // fixture to a new Fixture.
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
        #endregion
    }
}
