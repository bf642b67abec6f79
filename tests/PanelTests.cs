using MyControls;
using MyProcesses;
using MyProcesses.Alogrithms;
using System.IO;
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
}
