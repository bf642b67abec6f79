/*
 * Starts VisionProClient.exe under mono with the name "视觉客户端", which matches the tool's
 * strProcessName. The test checks that inputs come back as outputs and that an image pixel
 * survives the trip, and it runs the tool twice in a row. A tool whose name no client answers must
 * fail with "运行超时" within its 500 ms limit.
 */
using MyProcesses.Alogrithms.VisionPro;
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class VisionProTests
{
    [Fact]
    public void RunsAgainstTheStandInClientAndFailsWithoutOne()
    {
        var client = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VisionProClient.exe")}\" 视觉客户端") { UseShellExecute = false });
        try
        {
            var tool = new VisionProTestTool { strProcessName = "视觉客户端", MaxTimeOut = 20000 };
            tool.Params.Inputs.Add("曝光", 12.5);
            tool.Params.Inputs.Add("名称", "产品A");
            var image = new Bitmap(4, 3, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            image.SetPixel(1, 2, Color.FromArgb(10, 20, 30));
            tool.InputImage = image;
            Assert.True(tool.Run(), tool.Msg);
            Assert.Equal(12.5, tool.Params.Outputs["曝光"]);
            Assert.Equal("产品A", tool.Params.Outputs["名称"]);
            var output = Assert.IsType<Bitmap>(tool.OutputImage);
            Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), output.GetPixel(1, 2).ToArgb());
            Assert.True(tool.Run(), tool.Msg);

            var offline = new VisionProTestTool { strProcessName = "没有客户端", MaxTimeOut = 500 };
            var watch = Stopwatch.StartNew();
            Assert.False(offline.Run());
            Assert.True(watch.ElapsedMilliseconds < 3000);
            Assert.Equal("运行超时", offline.Msg);
        }
        finally
        {
            // The client is killed if it is still running, whatever the test's outcome.
            if (!client.HasExited)
            {
                client.Kill();
            }
        }
    }
}
