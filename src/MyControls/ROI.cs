/*
 * ROI shapes shared by the display control and the tools. The base class holds a position with X
 * as column, Y as row, and angle Phi, and each subclass adds its own size fields. Column/Row and
 * the segment's Begin/End properties are read-only aliases, so only the X/Y-style properties
 * change a shape. The enums name the ROI kinds, edge polarity and edge choice used elsewhere.
 */
using OpenCvSharp;

namespace MyControls
{
    /// <summary>
    /// 感兴趣区域的基类;X 为列,Y 为行,Phi 为弧度。new ROI() 表示没有ROI
    /// </summary>
    public class ROI
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Phi { get; set; }

        /// <summary>
        /// Read-only aliases. Set X or Y to move the shape.
        /// </summary>
        public double Column => X;
        public double Row => Y;
    }

    /// <summary>
    /// 旋转矩形:Width 和 Height 是半长(SemiLength1, SemiLength2)
    /// </summary>
    public class HRectangle2 : ROI
    {
        public HRectangle2()
        {
        }

        public HRectangle2(double x, double y, double phi, double semiLength1, double semiLength2)
        {
            X = x;
            Y = y;
            Phi = phi;
            SemiLength1 = semiLength1;
            SemiLength2 = semiLength2;
        }

        public double SemiLength1 { get; set; }
        public double SemiLength2 { get; set; }

        /// <summary>
        /// Width and Height return the half lengths. A rectangle 100 wide and 40 high reports Width
        /// 50 and Height 20.
        /// </summary>
        public double Width => SemiLength1;
        public double Height => SemiLength2;
    }

    public class HCircle : ROI
    {
        public HCircle()
        {
        }

        public HCircle(double x, double y, double radius)
        {
            X = x;
            Y = y;
            Radius = radius;
        }

        public double Radius { get; set; }
    }

    /// <summary>
    /// 线段:Start 和 End 的 X 为列,Y 为行
    /// </summary>
    public class HSegment : ROI
    {
        public HSegment()
        {
        }

        public HSegment(double startX, double startY, double endX, double endY)
        {
            StartX = startX;
            StartY = startY;
            EndX = endX;
            EndY = endY;
        }

        public double StartX { get; set; }
        public double StartY { get; set; }
        public double EndX { get; set; }
        public double EndY { get; set; }

        public double BeginRow => StartY;
        public double BeginColumn => StartX;
        public double EndRow => EndY;
        public double EndColumn => EndX;

        /// <summary>
        /// Each read builds a new HPoint with Phi 0. Changing that point does not change the
        /// segment.
        /// </summary>
        public HPoint StartPoint => new HPoint(StartX, StartY, 0);
        public HPoint EndPoint => new HPoint(EndX, EndY, 0);
    }

    /// <summary>
    /// 点:X 为列,Y 为行
    /// </summary>
    public class HPoint : ROI
    {
        public HPoint()
        {
        }

        public HPoint(double x, double y, double phi)
        {
            X = x;
            Y = y;
            Phi = phi;
        }

        public Point2d ToPoint2d()
        {
            // X (column) becomes the Point2d x and Y (row) becomes its y.
            return new Point2d(X, Y);
        }
    }

    public enum RoiType
    {
        None,
        Rectangle2,
        Circle,
        Segment
    }

    /// <summary>
    /// 极性,边缘方向:Positive 正向,Negative 反向,Ignore 全方向
    /// </summary>
    public enum Transition
    {
        Positive,
        Negative,
        Ignore
    }

    /// <summary>
    /// 边缘位置:Best 最强,First 第一个,Last 最后一个
    /// </summary>
    public enum Selector
    {
        Best,
        First,
        Last
    }
}
