using MyProcesses;
using MyProcesses.Alogrithms;
using Xunit;

public class SmokeTest
{
    [Fact]
    public void Smoke()
    {
        var tool = new TestTool();
        Assert.True(tool.Run());
        Assert.Equal("我是输入", tool.Params.Outputs["输出"]);
        var form = new ProcessEditForm(new PointsCloudConvertTool());
        form.Show();
        Application.DoEvents();
        Assert.IsType<PointsCloudConvertToolEdit>(form.userControl);
        form.Close();
    }
}
