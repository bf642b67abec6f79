/*
 * Drives tool edit panels inside ProcessEditForm. An ROI drawn on the panel is saved relative to
 * the chosen fixture, and a run uses the last image given to the panel. Closing the form with text
 * that is not JSON asks whether to save, reports the failure, and stays open without touching the
 * file. The tests pump the message loop so that work the panel queues while loading finishes
 * before they act.
 */
using MyControls;
using MyProcesses;
using MyProcesses.Alogrithms;
using MyProcesses.Alogrithms.DeepLearning;
using OpenCvSharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

public class PanelTests
{
    [Fact]
    public void PanelSavesTheDrawnRoiRelativeToTheFixture()
    {
        IProcess.dicFixtures["面板跟随"] = new Fixture(100, 50, 0.25, "面板跟随");
        var form = new ProcessEditForm(new IntersectionLine2Tool());
        form.Show();
        try
        {
            var panel = Assert.IsType<IntersectionLine2ToolEdit>(form.userControl);
            // Load queues LoadParas, which resets the window's ROI; let it run first.
            TestHelpers.WaitUntil(() => false, 300);
            TestHelpers.Find<ComboBox>(panel, "cmbFixture").Text = "面板跟随";
            // Saved relative to the fixture (100, 50, 0.25), this ROI becomes 300 − 100 = 200, 200
            // − 50 = 150 and 0.75 − 0.25 = 0.5, with both semi-lengths unchanged.
            panel.inputImageHSmartWindowControl.oRoi = new HRectangle2(300, 200, 0.75, 40, 20);
            panel.UpdataInputs();
            string dir = TestHelpers.TempDir();
            panel.Subject.strProcessName = "交点";
            Assert.True(panel.Subject.Save(dir));

            var loaded = new IntersectionLine2Tool();
            Assert.True(loaded.Load(Path.Combine(dir, "交点.json")));
            var roi = Assert.IsType<HRectangle2>(loaded.Params.ROI);
            Assert.Equal(new[] { 200.0, 150.0, 0.5, 40, 20 }, new[] { roi.X, roi.Y, roi.Phi, roi.SemiLength1, roi.SemiLength2 });
            Assert.Equal("面板跟随", loaded.Params.Fixture.strName);
        }
        finally
        {
            form.Close();
        }
    }

    [Fact]
    public void PanelRunsOnTheImageLoadedLast()
    {
        var tool = new YOLODetectionTool();
        tool.Params.Inputs["模型路径"] = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "yolo_test.onnx");
        var form = new ProcessEditForm(tool);
        form.Show();
        try
        {
            var panel = Assert.IsType<YOLODetectionToolEdit>(form.userControl);
            TestHelpers.WaitUntil(() => false, 300);
            panel.InputImage = new Mat(480, 640, MatType.CV_8UC3, Scalar.All(255));
            panel.btnRun_Click(null, EventArgs.Empty);
            // The same model is expected to find one object in the white image and none in the
            // black one, so the second count shows that the second image was used.
            Assert.Equal(1, tool.Params.Outputs["Count"]);
            panel.InputImage = new Mat(480, 640, MatType.CV_8UC3, Scalar.All(0));
            panel.btnRun_Click(null, EventArgs.Empty);
            Assert.Equal(0, tool.Params.Outputs["Count"]);
        }
        finally
        {
            form.Close();
        }
    }

    [Fact]
    public void TextThatIsNotJsonKeepsTheWindowOpenOnSave()
    {
        string dir = TestHelpers.TempDir();
        Assert.True(new TestTool().Save(dir));
        string path = Path.Combine(dir, "测试工具.json");
        string saved = File.ReadAllText(path);
        var form = new ProcessEditForm(new TestTool(), path);
        form.Show();
        // Answers the message boxes in turn: 是 to save, OK to the failure, then 否 to close.
        var answers = new Queue<DialogResult>(new[] { DialogResult.Yes, DialogResult.OK, DialogResult.No });
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            // Each tick answers every modal box open at that moment, which closes it. The timer
            // still fires during Close because a modal box runs its own message loop on the same
            // thread.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                box.DialogResult = answers.Dequeue();
            }
        };
        timer.Start();
        try
        {
            form.textBox.Text = "{ 不是JSON";
            form.Close();
            Assert.False(form.IsDisposed);
            // Only two boxes came up during Close, so the 否 answer is left for the Close in
            // finally.
            Assert.Single(answers);
            Assert.Equal(saved, File.ReadAllText(path));
        }
        finally
        {
            form.Close();
            timer.Stop();
        }
    }
}
