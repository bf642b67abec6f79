/*
 * Checks FindModelTool's template matching on a synthetic pattern. A template cut around the
 * pattern is found at its place, once in each of two copies, in an image barely larger than the
 * template, and in a copy rotated by 3 degrees. The tests also cover Save and Load, failure
 * without a template or on noise with MinCount 1, and the edit panel passing its ROI and minimum
 * score into the search. Positions are compared to whole pixels, because the pattern's centre is
 * only about (100, 80).
 */
using MyControls;
using MyProcesses;
using MyProcesses.Alogrithms.OpenCvSharp;
using OpenCvSharp;
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;
using Point = OpenCvSharp.Point;
using Size = OpenCvSharp.Size;

public class FindModelTests
{
    /// <summary>
    /// Black image with an L shape and a grey dot around (100, 80).
    /// </summary>
    private static Mat PatternImage()
    {
        var image = new Mat(200, 200, MatType.CV_8UC1, Scalar.All(0));
        Cv2.Rectangle(image, new Rect(80, 60, 10, 40), Scalar.All(255), -1);
        Cv2.Rectangle(image, new Rect(80, 90, 40, 10), Scalar.All(255), -1);
        // The pattern spans x 80 to 119 and y 60 to 99, so its centre is (99.5, 79.5).
        Cv2.Circle(image, new Point(110, 70), 6, Scalar.All(128), -1);
        return image;
    }

    private static FindModelTool Tool()
    {
        var tool = new FindModelTool();
        using (var image = PatternImage())
        {
            // The 60×60 cut spans x 70 to 129 and y 50 to 109, so the template is centred at (100,
            // 80), where the matches below are expected.
            Assert.True(tool.CreateModel(new Mat(image, new Rect(70, 50, 60, 60))));
        }
        return tool;
    }

    [Fact]
    public void FindsTheTemplateAtItsPlaceAndInARotatedCopy()
    {
        var tool = Tool();
        tool.InputImage = PatternImage();
        Assert.True(tool.Run(), tool.Msg);
        Assert.Equal(1, tool.Params.Outputs["Count"]);
        Assert.Equal(100, ((List<double>)tool.Params.Outputs["CenterX"])[0], 0);
        Assert.Equal(80, ((List<double>)tool.Params.Outputs["CenterY"])[0], 0);
        Assert.True(((List<double>)tool.Params.Outputs["Score"])[0] > 0.99);

        // Two copies at the same pose are two matches.
        var twice = new Mat(200, 400, MatType.CV_8UC1, Scalar.All(0));
        // The second copy sits 200 px to the right, so its centre is at (300, 80).
        PatternImage().CopyTo(new Mat(twice, new Rect(0, 0, 200, 200)));
        PatternImage().CopyTo(new Mat(twice, new Rect(200, 0, 200, 200)));
        tool.InputImage = twice;
        Assert.True(tool.Run(), tool.Msg);
        Assert.Equal(2, tool.Params.Outputs["Count"]);

        // The image is as wide as the template: angles whose rotated template does not fit are
        // left out.
        tool.InputImage = new Mat(PatternImage(), new Rect(70, 45, 60, 70)).Clone();
        Assert.True(tool.Run(), tool.Msg);
        Assert.Equal(1, tool.Params.Outputs["Count"]);

        var rotated = new Mat();
        // A positive angle in GetRotationMatrix2D turns the image counter-clockwise about (100,
        // 80), the pattern's centre, so only the angle changes, not the place.
        Cv2.WarpAffine(PatternImage(), rotated, Cv2.GetRotationMatrix2D(new Point2f(100, 80), 3, 1), new Size(200, 200));
        tool.InputImage = rotated;
        tool.Params.Inputs["Greediness"] = 10;
        foreach (string key in new[] { "ScaleRMin", "ScaleRMax", "ScaleCMin", "ScaleCMax" })
        {
            // Pins all four scale limits to 1.0, leaving only the angle free.
            tool.Params.Inputs[key] = 1.0;
        }
        Assert.True(tool.Run(), tool.Msg);
        // Phi is in radians; converted to degrees, it must match the 3 degrees of rotation.
        Assert.Equal(3, ((List<double>)tool.Params.Outputs["Phi"])[0] * 180 / Math.PI, 3);
    }

    [Fact]
    public void SavedModelLoadsIntoANewTool()
    {
        string dir = TestHelpers.TempDir();
        var tool = Tool();
        tool.strProcessName = "模板";
        // Save writes the model as "<strProcessName>.json" in the folder, which is the file loaded
        // next.
        Assert.True(tool.Save(dir));

        var loaded = new FindModelTool();
        Assert.True(loaded.Load(Path.Combine(dir, "模板.json")));
        // The loaded template keeps the 60-pixel width of the cut.
        Assert.Equal(60, loaded.ModelID.Width);
        loaded.InputImage = PatternImage();
        Assert.True(loaded.Run(), loaded.Msg);
        Assert.Equal(100, ((List<double>)loaded.Params.Outputs["CenterX"])[0], 0);
    }

    [Fact]
    public void ImageWithoutThePatternFailsOnTheCount()
    {
        var tool = Tool();
        var noise = new Mat(200, 200, MatType.CV_8UC1);
        Cv2.Randu(noise, Scalar.All(0), Scalar.All(255));
        tool.InputImage = noise;
        tool.Params.Inputs["MinCount"] = 1;
        Assert.False(tool.Run());
        // Uniform noise holds no match, so the count falls below MinCount 1 and the run fails on
        // the count.
        Assert.StartsWith("结果个数超出范围", tool.Msg);

        var empty = new FindModelTool { InputImage = PatternImage() };
        Assert.False(empty.Run());
        // A tool that never had CreateModel called fails before any search.
        Assert.Equal("未创建模板", empty.Msg);
    }

    [Fact]
    public void PanelRoiAndScoreReachTheSearch()
    {
        var image = new Mat(200, 400, MatType.CV_8UC1, Scalar.All(0));
        PatternImage().CopyTo(new Mat(image, new Rect(0, 0, 200, 200)));
        PatternImage().CopyTo(new Mat(image, new Rect(200, 0, 200, 200)));
        var tool = Tool();
        var form = new ProcessEditForm(tool);
        form.Show();
        try
        {
            var panel = Assert.IsType<FindModelToolEdit>(form.userControl);
            panel.InputImage = image;
            // An ROI centred on the second copy at (300, 80); the single match found there shows
            // the search is limited to it.
            panel.inputImageHSmartWindowControl.oRoi = new HRectangle2(300, 80, 0, 50, 50);
            TestHelpers.Find<TextBox>(panel, "dtxtModelParam5").Text = "0.9";
            // UpdataInputs copies the panel's fields into the tool, where the text box's 0.9
            // arrives as MinScore.
            panel.UpdataInputs();
            Assert.Equal(0.9, tool.Params.Inputs["MinScore"]);
            Assert.True(tool.Run(), tool.Msg);
            Assert.Equal(1, tool.Params.Outputs["Count"]);
            Assert.Equal(300, ((List<double>)tool.Params.Outputs["CenterX"])[0], 0);
        }
        finally
        {
            // Closed in finally, so a failed assertion doesn't leave the form open.
            form.Close();
        }
    }
}
