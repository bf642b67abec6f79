using HalconDotNet;
using MyProcesses.Alogrithms;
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
        Assert.Equal(depth.Data, back.Data);

        var mismatched = Tool(cloud, "DeepImage", "PointsCloud");
        Assert.False(mismatched.Run());
        Assert.Equal("输入图片格式为HalconDotNet.HTuple,不是HObject深度图格式", mismatched.Msg);
    }
}
