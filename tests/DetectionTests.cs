/*
 * Runs YOLODetectionTool and its TRTDetectionTool subclass on a test ONNX model kept in a data
 * folder beside the test binary. It checks the single box reported on a white 640×480 image, an
 * empty result on a black one, recovery after a file that isn't a model, and the messages for a
 * missing model file and a missing image. Outputs come back as lists of doubles, one entry per
 * box, with the number of boxes under Count.
 */
using MyProcesses.Alogrithms.DeepLearning;
using OpenCvSharp;
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

public class DetectionTests
{
    private static readonly string model = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "yolo_test.onnx");

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void FindsTheKnownBoxAndSuppressesItsDuplicate(bool tensorRT)
    {
        // Both tools are given the same ONNX file.
        YOLODetectionTool tool = tensorRT ? new TRTDetectionTool() : new YOLODetectionTool();
        tool.Params.Inputs["模型路径"] = model;
        tool.InputImage = new Mat(480, 640, MatType.CV_8UC3, Scalar.All(255));
        Assert.True(tool.Run(), tool.Msg);
        Assert.Equal(1, tool.Params.Outputs["Count"]);
        Assert.Equal(1, ((List<double>)tool.Params.Outputs["ClassId"])[0]);
        Assert.Equal(0.9, ((List<double>)tool.Params.Outputs["Score"])[0], 3);
        Assert.Equal(320, ((List<double>)tool.Params.Outputs["CenterX"])[0], 3);
        Assert.Equal(240, ((List<double>)tool.Params.Outputs["CenterY"])[0], 3);
        Assert.Equal(60, ((List<double>)tool.Params.Outputs["Height"])[0], 3);

        // A black image still runs successfully, but with Count 0.
        tool.InputImage = new Mat(480, 640, MatType.CV_8UC3, Scalar.All(0));
        Assert.True(tool.Run(), tool.Msg);
        Assert.Equal(0, tool.Params.Outputs["Count"]);
        tool.Dispose();
    }

    [Fact]
    public void AFileThatIsNotAModelFailsAndTheGoodModelRunsAfterIt()
    {
        string notAModel = Path.Combine(TestHelpers.TempDir(), "bad.onnx");
        File.WriteAllText(notAModel, "not a model");
        var tool = new YOLODetectionTool();
        tool.InputImage = new Mat(480, 640, MatType.CV_8UC3, Scalar.All(255));
        tool.Params.Inputs["模型路径"] = model;
        Assert.True(tool.Run(), tool.Msg);

        tool.Params.Inputs["模型路径"] = notAModel;
        Assert.False(tool.Run());
        Assert.StartsWith("运行失败,原因是:", tool.Msg);
        // A failed run leaves no Record behind.
        Assert.Null(tool.Record);

        tool.Params.Inputs["模型路径"] = model;
        // The good model is loaded again after the failed one, and the results are as before.
        Assert.True(tool.Run(), tool.Msg);
        Assert.Equal(1, tool.Params.Outputs["Count"]);
    }

    [Fact]
    public void MissingModelOrImageFails()
    {
        var tool = new TRTDetectionTool();
        tool.InputImage = new Mat(480, 640, MatType.CV_8UC3, Scalar.All(255));
        tool.Params.Inputs["模型路径"] = "none.engine";
        Assert.False(tool.Run());
        // The model file is checked before anything is run, and the message names the path exactly
        // as it was given.
        Assert.Equal("模型文件不存在:none.engine", tool.Msg);

        tool.Params.Inputs["模型路径"] = model;
        tool.InputImage = null;
        Assert.False(tool.Run());
        Assert.Equal("输入图片为空", tool.Msg);
    }
}
