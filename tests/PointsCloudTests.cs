/*
 * Converts between depth images and 3D object models with PointsCloudConvertTool, chosen by its
 * "输入格式" and "输出格式" inputs, and checks that the values survive each conversion and file round
 * trip. Zero-depth pixels are dropped from the cloud and come back as zero, so a cloud made from
 * an image turns back into the same image. A panel test then checks that the cloud view draws
 * without cross-thread access and leaves the toolbar usable.
 */
using HalconDotNet;
using MyProcesses;
using MyProcesses.Alogrithms;
using OpenCvSharp;
using System;
using System.IO;
using Xunit;

public class PointsCloudTests
{
    private static PointsCloudConvertTool Tool(object input, string from, string to)
    {
        var tool = new PointsCloudConvertTool { InputImage = input };
        tool.Params.Inputs["输入格式"] = from;
        tool.Params.Inputs["输出格式"] = to;
        return tool;
    }

    [Fact]
    public void DepthImageBecomesACloudAndBack()
    {
        // Four of the twelve values are zero, so the cloud holds eight points.
        var depth = new HImagePart(4, 3, 1, true, new float[] { 0, 1.5f, 2, 0, 3, 0, 4, 5, 0, 6, 7, 8.25f });
        var toCloud = Tool(HObject.CreateImage(depth), "DeepImage", "PointsCloud");
        Assert.True(toCloud.Run(), toCloud.Msg);
        var cloud = Assert.IsType<HTuple>(toCloud.OutputImage);
        HOperatorSet.GetObjectModel3dParams(cloud, "num_points", out HTuple count);
        Assert.Equal(8, count.I);

        var toDepth = Tool(cloud, "PointsCloud", "DeepImage");
        Assert.True(toDepth.Run(), toDepth.Msg);
        HImagePart back = Assert.IsType<HObject>(toDepth.OutputImage).GetImagePart();
        Assert.Equal(new[] { 4, 3 }, new[] { back.Width, back.Height });
        // The rebuilt image matches value for value, zeros included, so each point returns to its
        // pixel.
        Assert.Equal(depth.Data, back.Data);

        // An HTuple model given where a depth image is expected fails, and the message names the
        // actual type.
        var mismatched = Tool(cloud, "DeepImage", "PointsCloud");
        Assert.False(mismatched.Run());
        Assert.Equal("输入图片格式为HalconDotNet.HTuple,不是HObject深度图格式", mismatched.Msg);
    }

    [Fact]
    public void DepthFilesKeepTheirValues()
    {
        string dir = TestHelpers.TempDir();
        string png = Path.Combine(dir, "depth.png");
        using (var depth = new Mat(2, 2, MatType.CV_16UC1))
        {
            // In this 16-bit PNG the zero pixel gives no point, and the other three depths reach z
            // unscaled.
            depth.SetArray(new ushort[] { 1000, 0, 10700, 300 });
            Cv2.ImWrite(png, depth);
        }
        HOperatorSet.ReadImage(out HObject image, png);
        var toCloud = Tool(image, "DeepImage", "PointsCloud");
        Assert.True(toCloud.Run(), toCloud.Msg);
        HOperatorSet.GetObjectModel3dParams((HTuple)toCloud.OutputImage, "point_coord_z", out HTuple z);
        Assert.Equal(new[] { 1000.0, 10700, 300 }, z.DArr);
        var copy = Tool(image, "DeepImage", "DeepImage");
        Assert.True(copy.Run(), copy.Msg);
        string copied = Path.Combine(dir, "copied");
        // Written as TIFF and read back, the copy holds the same four values as floats.
        HOperatorSet.WriteImage((HObject)copy.OutputImage, "tiff", 0, copied);
        HOperatorSet.ReadImage(out HObject copiedBack, copied + ".tif");
        Assert.Equal(new float[] { 1000, 0, 10700, 300 }, copiedBack.GetImagePart().Data);

        // Two points at x 0 and 1 give a two-pixel image whose fractional and negative depths
        // survive as floats.
        HOperatorSet.GenObjectModel3dFromPoints(new HTuple(0.0, 1.0), new HTuple(0.0, 0.0), new HTuple(10700.5, -1.0), out HTuple cloud);
        var toDepth = Tool(cloud, "PointsCloud", "DeepImage");
        Assert.True(toDepth.Run(), toDepth.Msg);
        string tif = Path.Combine(dir, "depth");
        HOperatorSet.WriteImage((HObject)toDepth.OutputImage, "tiff", 0, tif);
        HOperatorSet.ReadImage(out HObject back, tif + ".tif");
        Assert.Equal(new[] { 10700.5f, -1 }, back.GetImagePart().Data);
    }

    [Fact]
    public void PanelDrawsCloudsAndGivesItsButtonsBack()
    {
        HOperatorSet.GenObjectModel3dFromPoints(new HTuple(0.0, 1.0), new HTuple(0.0, 2.0), new HTuple(5.0, 6.0), out HTuple cloud);
        var form = new ProcessEditForm(Tool(cloud, "PointsCloud", "PointsCloud"));
        // As a debugger does: a control touched from a background thread throws.
        Control.CheckForIllegalCrossThreadCalls = true;
        form.Show();
        try
        {
            var panel = Assert.IsType<PointsCloudConvertToolEdit>(form.userControl);
            var toolStrip = TestHelpers.Find<ToolStrip>(panel, "TopToolStrip");
            // The input cloud is drawn in the background while the panel loads, then the run.
            TestHelpers.WaitUntil(() => false, 1000);
            panel.btnRun_Click(null, EventArgs.Empty);
            TestHelpers.WaitUntil(() => false, 1000);
            // The buttons are expected to be enabled again once the run finishes.
            foreach (string button in new[] { "btnLoadImage", "btnLoadParas", "btnRun" })
            {
                Assert.True(toolStrip.Items[button].Enabled, button);
            }
        }
        finally
        {
            // This setting is static, so it is put back before later tests run.
            Control.CheckForIllegalCrossThreadCalls = false;
            form.Close();
        }
    }
}
