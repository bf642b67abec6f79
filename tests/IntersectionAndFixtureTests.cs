/*
 * Checks IntersectionLine2Tool on crossing, parallel and off-segment inputs, and checks
 * CreateFixtureTool by cropping an image through a fixture it placed. The fixture test relies on
 * IProcess.dicFixtures being shared. The fixture created by name is read back from it and handed
 * to a TestTool, whose ROI is then taken relative to that fixture.
 */
using MyControls;
using MyProcesses;
using MyProcesses.Alogrithms;
using OpenCvSharp;
using Xunit;

public class IntersectionAndFixtureTests
{
    /// <summary>
    /// Builds a tool from two segments, whether a crossing is expected, and whether the crossing
    /// must lie on both segments.
    /// </summary>
    private static IntersectionLine2Tool Tool(HSegment a, HSegment b, bool expect, bool onSegment)
    {
        var tool = new IntersectionLine2Tool();
        tool.Params.Inputs["基准线段"] = a;
        tool.Params.Inputs["相交线段"] = b;
        tool.Params.Inputs["是否期望有交点"] = expect;
        tool.Params.Inputs["要求交点在线段上"] = onSegment;
        return tool;
    }

    [Fact]
    public void CrossingSegmentsMeetAtRightAngles()
    {
        // The diagonals y = x and y = 10 − x of a 10 by 10 square cross at (5, 5) at right angles,
        // and the OK record holds two geometry parts.
        var tool = Tool(new HSegment(0, 0, 10, 10), new HSegment(0, 10, 10, 0), true, true);
        Assert.True(tool.Run(), tool.Msg);
        Assert.Equal(5, (double)tool.Params.Outputs["X"], 6);
        Assert.Equal(5, (double)tool.Params.Outputs["Y"], 6);
        Assert.Equal(90, (double)tool.Params.Outputs["Angle"], 6);
        Assert.Equal(2, tool.Record.RecordObject_OK.GetGeometryParts().Count);
    }

    [Fact]
    public void ParallelSegmentsAndLinesMeetingOffTheSegments()
    {
        // The lines y = 0 and y = 5 never meet, so there is no crossing even without the
        // on-segment requirement.
        var parallel = Tool(new HSegment(0, 0, 10, 0), new HSegment(0, 5, 10, 5), true, false);
        Assert.False(parallel.Run());
        Assert.Equal("两条线段没有交点", parallel.Msg);

        // These short segments lie on y = x and y = 10 − x, which meet at (5, 5), beyond the ends
        // of both. Requiring the point on the segments therefore fails, while the line-only case
        // below finds X = 5.
        var offSegment = Tool(new HSegment(0, 0, 1, 1), new HSegment(10, 0, 9, 1), true, true);
        Assert.False(offSegment.Run());
        Assert.Equal("两条线段没有交点", offSegment.Msg);

        var lines = Tool(new HSegment(0, 0, 1, 1), new HSegment(10, 0, 9, 1), true, false);
        Assert.True(lines.Run(), lines.Msg);
        Assert.Equal(5, (double)lines.Params.Outputs["X"], 6);

        var unexpected = Tool(new HSegment(0, 0, 10, 10), new HSegment(0, 10, 10, 0), false, false);
        Assert.False(unexpected.Run());
        Assert.Equal("两条线段有交点", unexpected.Msg);
    }

    [Fact]
    public void CreatedFixtureShiftsWhereAnotherToolCrops()
    {
        var fixtureTool = new CreateFixtureTool();
        fixtureTool.Params.Inputs["Column"] = 100.0;
        fixtureTool.Params.Inputs["Row"] = new System.Collections.Generic.List<double> { 50 };
        fixtureTool.Params.Inputs["Name"] = "定位";
        Assert.True(fixtureTool.Run(), fixtureTool.Msg);
        Assert.Equal(100, IProcess.dicFixtures["定位"].X);

        var image = new Mat(200, 300, MatType.CV_8UC1, Scalar.All(0));
        image.Set(60, 120, (byte)255);
        image.Set(60, 130, (byte)200);
        var tool = new TestTool();
        // With the fixture at column 100, row 50, this ROI's centre falls at column 120, row 60.
        // The pixel at column 120 is kept and the one at column 130 is zeroed; moving the fixture
        // to column 110 swaps them.
        tool.Params.ROI = new HRectangle2(20, 10, 0, 5, 5);
        tool.Params.Fixture = IProcess.dicFixtures["定位"];
        object reduced = null;
        Assert.True(tool.ReduceDomainImage(image, ref reduced));
        var mat = Assert.IsType<Mat>(reduced);
        Assert.Equal(new byte[] { 255, 0 }, new[] { mat.At<byte>(60, 120), mat.At<byte>(60, 130) });

        // Running again moves the fixture the other tool already holds.
        fixtureTool.Params.Inputs["Column"] = 110.0;
        Assert.True(fixtureTool.Run(), fixtureTool.Msg);
        Assert.True(tool.ReduceDomainImage(image, ref reduced));
        mat = (Mat)reduced;
        Assert.Equal(new byte[] { 0, 200 }, new[] { mat.At<byte>(60, 120), mat.At<byte>(60, 130) });

        fixtureTool.Params.Inputs["Name"] = "";
        Assert.False(fixtureTool.Run());
        Assert.Equal("跟随名称为空", fixtureTool.Msg);
    }
}
