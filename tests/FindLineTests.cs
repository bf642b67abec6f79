using MyControls;
using MyProcesses;
using MyProcesses.Alogrithms.OpenCvSharp;
using OpenCvSharp;
using System;
using Xunit;

public class FindLineTests
{
    /// <summary>
    /// Dark image, bright right of the line through (100, 100) at the given angle, with a ramp
    /// (one pixel wide unless given) across the line, so that the edge lies on the line.
    /// </summary>
    private static Mat EdgeImage(double angleDegrees, double ramp = 1)
    {
        var image = new Mat(200, 200, MatType.CV_8UC1);
        double a = angleDegrees * Math.PI / 180;
        for (int r = 0; r < 200; r++)
        {
            for (int c = 0; c < 200; c++)
            {
                double distance = (c - 100) * Math.Sin(a) + (r - 100) * Math.Cos(a);
                image.Set(r, c, (byte)(50 + 150 * Math.Min(1, Math.Max(0, 0.5 + distance / ramp))));
            }
        }
        return image;
    }

    private static FindLineTool Tool(Mat image, string polarity = "Ignore", string position = "Best")
    {
        var tool = new FindLineTool { InputImage = image };
        tool.Params.Inputs["卡尺数量"] = 1;
        tool.Params.Inputs["极性"] = polarity;
        tool.Params.Inputs["边缘位置"] = position;
        // Drawn along the edge at x = 100, from the top down.
        tool.Params.ROI = new HSegment(100, 50, 100, 150);
        return tool;
    }

    [Fact]
    public void FindsAnEdgeAtItsPlaceAndAngle()
    {
        var tool = Tool(EdgeImage(80));
        Assert.True(tool.Run(), tool.Msg);
        Assert.InRange((double)tool.Params.Outputs["CenterX"], 99, 101);
        Assert.InRange((double)tool.Params.Outputs["CenterY"], 99, 101);
        double angle = ((double)tool.Params.Outputs["Angle"] % 180 + 180) % 180;
        Assert.InRange(angle, 79, 81);
        Assert.True((int)tool.Params.Outputs["Count"] > 10);

        // A bright streak 12 px left of the edge at x = 100, which the last of 7 calipers meets in
        // 3 rows instead of the edge; 忽略点数 3 leaves those points out of the fitted line.
        var spot = EdgeImage(90);
        for (int row = 131; row <= 133; row++)
        {
            spot.Set(row, 88, (byte)255);
        }
        double[] Line(int ignored)
        {
            var spotTool = Tool(spot);
            spotTool.Params.Inputs["卡尺数量"] = 7;
            spotTool.Params.Inputs["忽略点数"] = ignored;
            spotTool.Params.ROI = new HSegment(100, 60, 100, 140);
            Assert.True(spotTool.Run(), spotTool.Msg);
            return new[] { (double)spotTool.Params.Outputs["CenterX"], (double)spotTool.Params.Outputs["Angle"] };
        }
        double[] withSpot = Line(0), withoutSpot = Line(3);
        Assert.True(withSpot[0] < 99.8 && Math.Abs(withSpot[1] + 90) > 1, $"{withSpot[0]} {withSpot[1]}");
        Assert.Equal(100, withoutSpot[0], 1);
        Assert.Equal(-90, withoutSpot[1], 1);
    }

    [Fact]
    public void PolarityAndPositionChooseTheEdge()
    {
        // A bright stripe from x = 98 to x = 102: the calipers' profiles run across the segment
        // from larger to smaller x, so they meet a rising edge near 102 first and a falling edge
        // near 98 last.
        var stripe = new Mat(200, 200, MatType.CV_8UC1, Scalar.All(50));
        Cv2.Rectangle(stripe, new Rect(98, 0, 5, 200), Scalar.All(200), -1);
        double CenterX(string polarity, string position)
        {
            var tool = Tool(stripe, polarity, position);
            Assert.True(tool.Run(), tool.Msg);
            return (double)tool.Params.Outputs["CenterX"];
        }
        Assert.InRange(CenterX("Positive", "Best"), 101.5, 103.5);
        Assert.InRange(CenterX("Negative", "Best"), 96.5, 98.5);
        Assert.InRange(CenterX("Ignore", "First"), 101.5, 103.5);
        Assert.InRange(CenterX("Ignore", "Last"), 96.5, 98.5);

        // A soft edge, a ramp 8 px wide: where the profile first rises, the gradient has no peak
        // to refine, and the point stays where it is.
        var soft = Tool(EdgeImage(90, 8), "Ignore", "First");
        Assert.True(soft.Run(), soft.Msg);
        Assert.InRange((double)soft.Params.Outputs["CenterX"], 96, 104);

        // Dark left, bright right: only a falling edge along the profiles.
        var rising = Tool(EdgeImage(90), "Positive");
        Assert.False(rising.Run());
        Assert.Equal("找线失败", rising.Msg);
    }

    [Fact]
    public void FixtureShiftsTheSearchSegment()
    {
        var tool = Tool(EdgeImage(90));
        tool.Params.ROI = new HSegment(70, 50, 70, 150);
        Assert.False(tool.Run());
        tool.Params.Fixture = new Fixture(30, 0, 0, "找线跟随");
        Assert.True(tool.Run(), tool.Msg);
        Assert.InRange((double)tool.Params.Outputs["CenterX"], 99, 101);
    }
}
