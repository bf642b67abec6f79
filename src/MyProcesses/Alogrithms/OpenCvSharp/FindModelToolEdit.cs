/*
 * Provides the editing panel for a FindModelTool. On load it fills the ROI, fixture and model-type
 * lists, copies the tool's saved parameters into the controls and shows the last run's outputs.
 * LoadParas and UpdataInputs move data in opposite directions between Subject.Params and the
 * controls, and both convert the ROI with the same Subject.Params.Fixture: they add its offset for
 * display and subtract it for storage. The fixture and model-type combo boxes write into
 * Subject.Params as soon as they change, while the numeric fields reach the inputs only when
 * UpdataInputs runs.
 */
using HalconDotNet;
using MyControls;
using OpenCvSharp;
using OpenCvSharp.Dnn;

using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Windows.Forms;


namespace MyProcesses.Alogrithms.OpenCvSharp
{
    public partial class FindModelToolEdit : TAlgorithmEdit
    {
        /// <summary>
        /// A null subject gets a new FindModelTool, so Subject is set before InitializeComponent
        /// and before any handler that reads it.
        /// </summary>
        public FindModelToolEdit(FindModelTool subject = null)
        {
            Subject = subject ?? new FindModelTool();
            Dock = DockStyle.Fill;
            InitializeComponent();
        }

        private void FindModelToolEdit_Load(object sender, EventArgs e)
        {
            pnlInputImage.Controls.Add(inputImageHSmartWindowControl);
            inputImageHSmartWindowControl.Dock = DockStyle.Fill;
            pnlRecordImage.Controls.Add(recordImageHSmartWindowControl);
            recordImageHSmartWindowControl.Dock = DockStyle.Fill;
            // Only the input window allows drawing, so the ROI is edited there while the record
            // window only displays.
            inputImageHSmartWindowControl.bAllowDraw = true;
            foreach (var value in Enum.GetValues(typeof(RoiType)))
            {
                cmbTypeRoi.Items.Add(value.ToString());
            }
            // The list starts with an empty entry for "no fixture". That name is not a key in
            // dicFixtures, so selecting it makes cmbFixture_SelectedIndexChanged assign a new
            // Fixture.
            cmbFixture.Items.Add("");
            foreach (var value in IProcess.dicFixtures.Keys)
            {
                cmbFixture.Items.Add(value);
            }
            foreach (var value in Enum.GetValues(typeof(FindModelTool.ModelType)))
            {
                cmbModelType.Items.Add(value.ToString());
            }
            // The ROI type starts at None, and LoadParas then switches it to the saved shape's
            // type.
            cmbTypeRoi.Text = RoiType.None.ToString();
            LoadParas();
            UpdataOutputs();
        }

        public override void LoadParas()
        {
            cmbModelType.Text = ((FindModelTool)Subject).ModelID.Type.ToString();
            ShowModel(((FindModelTool)Subject).ModelID);
            // The numbers are shown through ProcessParams.ConvertToString and read back with
            // double.TryParse in UpdataInputs.
            dtxtModelParam3.Text = ProcessParams.ConvertToString(Subject.Params.Inputs["ScaleRMin"]);
            dtxtModelParam4.Text = ProcessParams.ConvertToString(Subject.Params.Inputs["ScaleRMax"]);
            dtxtModelParam5.Text = ProcessParams.ConvertToString(Subject.Params.Inputs["MinScore"]);
            dtxtModelParam7.Text = ProcessParams.ConvertToString(Subject.Params.Inputs["AngleStart"]);
            dtxtModelParam8.Text = ProcessParams.ConvertToString(Subject.Params.Inputs["AngleExtent"]);
            cmbFixture.Text = Subject.Params.Fixture.strName;
            // 保存的 ROI 相对跟随,加上跟随的位置显示在输入图像上
            Fixture fixture = Subject.Params.Fixture;
            // The saved ROI is relative to the fixture. For example, a Rectangle2 saved at X=10,
            // Y=5, Phi=0.1 with a fixture at X=100, Y=50, Phi=0.2 is drawn at (110, 55) with Phi
            // 0.3. Widths, heights and radii are not changed. Segment ends are shifted by X and Y
            // only.
            switch (Subject.Params.ROI)
            {
                case HRectangle2 roi:
                    cmbTypeRoi.Text = RoiType.Rectangle2.ToString();
                    inputImageHSmartWindowControl.oRoi = new HRectangle2(roi.X + fixture.X, roi.Y + fixture.Y, roi.Phi + fixture.Phi, roi.Width, roi.Height);
                    break;
                case HCircle roi:
                    cmbTypeRoi.Text = RoiType.Circle.ToString();
                    inputImageHSmartWindowControl.oRoi = new HCircle(roi.X + fixture.X, roi.Y + fixture.Y, roi.Radius);
                    break;
                case HSegment roi:
                    cmbTypeRoi.Text = RoiType.Segment.ToString();
                    inputImageHSmartWindowControl.oRoi = new HSegment(roi.StartX + fixture.X, roi.StartY + fixture.Y, roi.EndX + fixture.X, roi.EndY + fixture.Y);
                    break;
                // Any other ROI type only resets the combo text and does not assign oRoi here.
                default:
                    cmbTypeRoi.Text = RoiType.None.ToString();
                    break;
            }
        }

        /// <summary>
        /// 创建模板页的缩放、分数和角度写入搜索用的输入;ROI 减去跟随的位置后保存,与找线工具相同
        /// </summary>
        public override void UpdataInputs()
        {
            // 不能解析的数字保留原来的值
            Subject.Params.Inputs["ScaleRMin"] = double.TryParse(dtxtModelParam3.Text, out double value) ? value : Subject.Params.Inputs["ScaleRMin"];
            // Each field is parsed on its own. For example, "abc" in the MinScore box keeps the
            // old MinScore while the other valid fields are still written.
            Subject.Params.Inputs["ScaleRMax"] = double.TryParse(dtxtModelParam4.Text, out value) ? value : Subject.Params.Inputs["ScaleRMax"];
            Subject.Params.Inputs["MinScore"] = double.TryParse(dtxtModelParam5.Text, out value) ? value : Subject.Params.Inputs["MinScore"];
            Subject.Params.Inputs["AngleStart"] = double.TryParse(dtxtModelParam7.Text, out value) ? value : Subject.Params.Inputs["AngleStart"];
            Subject.Params.Inputs["AngleExtent"] = double.TryParse(dtxtModelParam8.Text, out value) ? value : Subject.Params.Inputs["AngleExtent"];
            Fixture fixture = Subject.Params.Fixture;
            // Subtracting the fixture undoes LoadParas, so a rectangle drawn at X=110 with a
            // fixture at X=100 is stored as X=10. If the fixture combo changed after loading, the
            // drawn position is stored relative to the newly selected fixture.
            switch (inputImageHSmartWindowControl.oRoi)
            {
                case HRectangle2 roi:
                    Subject.Params.ROI = new HRectangle2(roi.X - fixture.X, roi.Y - fixture.Y, roi.Phi - fixture.Phi, roi.Width, roi.Height);
                    break;
                case HCircle roi:
                    Subject.Params.ROI = new HCircle(roi.X - fixture.X, roi.Y - fixture.Y, roi.Radius);
                    break;
                case HSegment roi:
                    Subject.Params.ROI = new HSegment(roi.StartX - fixture.X, roi.StartY - fixture.Y, roi.EndX - fixture.X, roi.EndY - fixture.Y);
                    break;
                // When no shape is drawn, an empty ROI instance is stored rather than null.
                default:
                    Subject.Params.ROI = new ROI();
                    break;
            }
        }

        /// <summary>
        /// 工具保存在 文件夹/名称/名称.json,读取时用 文件夹/名称.json:选中保存的文件时换成后者
        /// </summary>
        public override void btnLoadParas_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "文本文件 (*.json)|*.json|所有文件 (*.*)|*.*";
                if (openFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                string name = Path.GetFileNameWithoutExtension(openFileDialog.FileName);
                string dir = Path.GetDirectoryName(openFileDialog.FileName);
                // For example, picking folder/A/A.json loads folder/A.json because the parent
                // directory name matches the file name. Any other file is loaded as picked.
                string path = Path.GetFileName(dir) == name ? Path.Combine(Path.GetDirectoryName(dir), name + ".json") : openFileDialog.FileName;
                // The controls are refreshed only when Load reports success, so a failed load
                // leaves the previous values on screen.
                if (Subject.Load(path))
                {
                    LoadParas();
                }
            }
        }

        /// <summary>
        /// 选择的模板类型写入输入 "ModelType"
        /// </summary>
        public void UpdataInputsUI()
        {
            // Enum.TryParse also accepts numeric text such as "1". Text that does not parse leaves
            // the "ModelType" input unchanged.
            if (Enum.TryParse(cmbModelType.Text, out FindModelTool.ModelType modelType))
            {
                Subject.Params.Inputs["ModelType"] = modelType;
            }
        }

        /// <summary>
        /// 状态栏显示结果、消息和运行时间,结果页列出每个匹配的位置和角度
        /// </summary>
        public override void UpdataOutputs()
        {
            lblResult.BackColor = Subject.Result ? System.Drawing.Color.Green : System.Drawing.Color.Red;
            lblResult.Text = Subject.Result ? "True" : "False";
            // The status label shows at most the first 50 characters, and the full message stays
            // available in the tooltip on the status strip.
            lblMsg.Text = Msg.Length > 50 ? Msg.Substring(0, 50) : Msg;
            lblMsgToolTip.SetToolTip(BtmStatusStrip, Msg);
            lblRunTime.Text = $"{Subject.RunTime}ms";
            // An output that is missing or is not a List<double> becomes an empty list, so only
            // the Count line is shown.
            var columns = Subject.Params.Outputs["CenterX"] as List<double> ?? new List<double>();
            var rows = Subject.Params.Outputs["CenterY"] as List<double> ?? new List<double>();
            var phis = Subject.Params.Outputs["Phi"] as List<double> ?? new List<double>();
            // rows and phis are indexed by position in the CenterX list, so they must be at least
            // as long. Phi is in radians and shown in degrees, so 1.5708 displays as 90.
            txtResults.Text = $"Count: {ProcessParams.ConvertToString(Subject.Params.Outputs["Count"])}" + Environment.NewLine
                + string.Join(Environment.NewLine, columns.Select((x, i) => $"X: {x:0.##}, Y: {rows[i]:0.##}, Angle: {phis[i] * 180 / Math.PI:0.##}"));
        }

        public override void cmbTypeRoi_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any exception while converting the image or building a shape is swallowed, and the
            // drawn ROI is then left as it was.
            try
            {
                RoiType roiType;
                if (Enum.TryParse<RoiType>(cmbTypeRoi.Text.ToString(), out roiType))
                {
                    // Width and height stay 0 when the input is not a Mat, so every default shape
                    // collapses to the origin with zero size.
                    HTuple hv_Width = 0, hv_Height = 0;


                    if (this.InputImage != null && this.InputImage is Mat inputImg)
                    {
                        TAlgorithm.Mat2HObject(inputImg, out var imageHObject);
                        HOperatorSet.GetImageSize(imageHObject, out hv_Width, out hv_Height);
                    }

                    switch (roiType)
                    {
                        case RoiType.Rectangle2:
                            // For example, a 640x480 image gives a rectangle centred at (320, 240)
                            // with Width 160 and Height 120. A circle gets the same centre and
                            // radius 160, and a segment runs from (0, 0) to (160, 120).
                            inputImageHSmartWindowControl.oRoi = new HRectangle2((double)(hv_Width.TupleReal() / 2), (double)(hv_Height.TupleReal() / 2), 0, (double)(hv_Width.TupleReal() / 4), (double)(hv_Height.TupleReal() / 4));
                            break;
                        case RoiType.Circle:
                            inputImageHSmartWindowControl.oRoi = new HCircle((double)(hv_Width.TupleReal() / 2), (double)(hv_Height.TupleReal() / 2), (double)(hv_Width.TupleReal() / 4));
                            break;
                        case RoiType.Segment:
                            inputImageHSmartWindowControl.oRoi = new HSegment(0.0, 0.0, (double)(hv_Width.TupleReal() / 4), (double)(hv_Height.TupleReal() / 4));
                            break;
                        case RoiType.None:
                        default:
                            inputImageHSmartWindowControl.oRoi = null;
                            break;
                    }

                }
            }
            catch { }
        }


        public override void cmbFixture_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Any name that is not in dicFixtures, including the empty first entry, gets a new
                // Fixture.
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

        private void ShowToolTip(Control control, string message)
        {
            toolTip.SetToolTip(control, message);
        }

        public void ClearAllEventHandlers()
        {
            // Looks up a non-public instance field named MouseHover declared on Label and sets it
            // to null on this control only when the lookup finds it.
            FieldInfo field = typeof(Label).GetField("MouseHover", BindingFlags.Instance | BindingFlags.NonPublic);
            if (field != null)
            {
                field.SetValue(this, null);
            }
        }
        private void cmbModelType_TextUpdate(object sender, EventArgs e)
        {
            // Typed text goes through the same handler, so a value that parses as a ModelType is
            // written to the inputs while typing.
            cmbModelType_SelectedIndexChanged(sender, e);
        }
        private void cmbModelType_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdataInputsUI();
        }
    }
}
