/*
 * An editor panel that links one detection tool's settings to text boxes and shows that tool's
 * last run. The constructor makes sure a tool is always attached, and Load puts the two image
 * views into their panels before loading settings and status. UpdataInputs writes the text boxes
 * back into Subject.Params.Inputs and LoadParas reads them out, so the two must keep the same four
 * keys. UpdataOutputs lays out the per-detection output lists as a comma-separated table.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MyProcesses.Alogrithms.DeepLearning
{
    public partial class YOLODetectionToolEdit : TAlgorithmEdit
    {
        public YOLODetectionToolEdit(YOLODetectionTool subject = null)
        {
            // With no tool passed in, a default tool is created, so Subject is set before
            // InitializeComponent runs.
            Subject = subject ?? new YOLODetectionTool();
            Dock = DockStyle.Fill;
            InitializeComponent();
        }

        private void YOLODetectionToolEdit_Load(object sender, EventArgs e)
        {
            // The image window controls are moved into their panels and docked to fill them when
            // the editor loads.
            pnlInputImage.Controls.Add(inputImageHSmartWindowControl);
            inputImageHSmartWindowControl.Dock = DockStyle.Fill;
            pnlRecordImage.Controls.Add(recordImageHSmartWindowControl);
            recordImageHSmartWindowControl.Dock = DockStyle.Fill;
            LoadParas();
            ShowStatus();
        }

        public override void UpdataInputs()
        {
            Subject.Params.Inputs["模型路径"] = txtModelPath.Text;
            // 不能解析的数字保留原来的值
            Subject.Params.Inputs["置信度阈值"] = double.TryParse(dtxtConfThreshold.Text, out double conf) ? conf : Subject.Params.Inputs["置信度阈值"];
            Subject.Params.Inputs["NMS阈值"] = double.TryParse(dtxtNmsThreshold.Text, out double nms) ? nms : Subject.Params.Inputs["NMS阈值"];
            // Input size must parse as an int, so "640.5" fails and the old size is kept.
            Subject.Params.Inputs["输入尺寸"] = int.TryParse(dtxtInputSize.Text, out int size) ? size : Subject.Params.Inputs["输入尺寸"];
        }

        public override void LoadParas()
        {
            txtModelPath.Text = ProcessParams.ConvertToString(Subject.Params.Inputs["模型路径"]);
            dtxtConfThreshold.Text = ProcessParams.ConvertToString(Subject.Params.Inputs["置信度阈值"]);
            dtxtNmsThreshold.Text = ProcessParams.ConvertToString(Subject.Params.Inputs["NMS阈值"]);
            dtxtInputSize.Text = ProcessParams.ConvertToString(Subject.Params.Inputs["输入尺寸"]);
        }

        public override void UpdataOutputs()
        {
            ShowStatus();
            dtxtCount.Text = ProcessParams.ConvertToString(Subject.Params.Outputs["Count"]);
            var columns = new[] { "ClassId", "Score", "CenterX", "CenterY", "Width", "Height" };
            // Each column is read as a List<double>, and a missing entry or any other type becomes
            // an empty list.
            var values = columns.Select(c => Subject.Params.Outputs[c] as List<double> ?? new List<double>()).ToList();
            // The number of rows comes from the ClassId list. For example, two detections give a
            // header plus two lines, and a score of 0.8734 prints as "0.87".
            txtResults.Text = string.Join(", ", columns) + Environment.NewLine
                + string.Join(Environment.NewLine, Enumerable.Range(0, values[0].Count).Select(i => string.Join(", ", values.Select(v => v[i].ToString("0.##")))));
            // Switches to the record tab so the result image is visible after a run.
            imgTabControl.SelectedTab = tabPageRecordImage;
        }

        private void ShowStatus()
        {
            lblResult.BackColor = Subject.Result ? Color.Green : Color.Red;
            lblResult.Text = Subject.Result ? "True" : "False";
            // The label shows at most 50 characters, and the full message is kept in the status
            // strip tooltip.
            lblMsg.Text = Msg.Length > 50 ? Msg.Substring(0, 50) : Msg;
            lblMsgToolTip.SetToolTip(BtmStatusStrip, Msg);
            lblRunTime.Text = $"{Subject.RunTime}ms";
        }

        private void btnSelectModel_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "模型文件 (*.onnx;*.engine)|*.onnx;*.engine|All Files (*.*)|*.*";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    txtModelPath.Text = openFileDialog.FileName;
                }
            }
        }
    }
}
