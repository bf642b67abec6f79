/*
 * Finds a straight edge in a grayscale image along a segment-shaped ROI by placing calipers across
 * that segment. TAlgorithmMain crops and converts the image and shifts the ROI by the fixture
 * offset. It then calls DetectEdgePoints, which places calipers through
 * DetectEdgesAlongLineWithCaliper; each caliper samples profiles in DetectEdgesAlongLine, and each
 * profile yields at most one subpixel point through FindEdgesInProfile, SelectEdgeByPosition and
 * RefineEdgePosition. The points are fitted with the base class's pts_to_best_line, and the
 * results are written into Params.Outputs. Parameters are read from Params.Inputs by their keys,
 * and state is shared through the inherited Params, Msg, Result, Record and OutputImage.
 */
#pragma warning disable

using MyControls;
using OpenCvSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using HalconDotNet;
using Point = OpenCvSharp.Point;

namespace MyProcesses.Alogrithms.OpenCvSharp
{
    /// <summary>
    /// The base TAlgorithm supplies InputImage, Params, Msg, Result, Record and OutputImage, which
    /// TAlgorithmMain reads and fills.
    /// </summary>
    public class FindLineTool : TAlgorithm
    {
        /// <summary>
        /// 直线段结构
        /// </summary>
        public class LineSegment
        {
            public Point2f StartPoint { get; set; }
            public Point2f EndPoint { get; set; }
            /// <summary>
            /// The fit methods store the caller's list itself here, not a filtered copy.
            /// </summary>
            public List<Point2f> EdgePoints { get; set; }
            /// <summary>
            /// Both fit methods store a unit direction here: FitLineToPoints normalizes it, and
            /// FitLineFallback uses the cosine and sine of one angle.
            /// </summary>
            public float Vx { get; set; }
            public float Vy { get; set; }
            public float Score { get; set; }
            public int RegionIndex { get; set; }

            /// <summary>
            /// Recomputed on each read from the stored end points, so it includes the LineExtension
            /// the fit added at both ends.
            /// </summary>
            public double Length =>
                Math.Sqrt(Math.Pow(EndPoint.X - StartPoint.X, 2) + Math.Pow(EndPoint.Y - StartPoint.Y, 2));

            /// <summary>
            /// Uses Atan2, so the result lies in (-180, 180]: (1,0) gives 0 and (0,1) gives 90. It
            /// follows the fit direction, which may point either way along the line.
            /// </summary>
            public double Angle => Math.Atan2(Vy, Vx) * 180 / Math.PI;

            public LineSegment() { }

            public LineSegment(Point2f start, Point2f end, float vx, float vy, List<Point2f> edgePoints)
            {
                StartPoint = start;
                EndPoint = end;
                Vx = vx;
                Vy = vy;
                EdgePoints = edgePoints;
            }
        }

        /// <summary>
        /// The defaults are six calipers, each 30 pixels across the segment and 10 along it, a
        /// minimum gradient of 5, any polarity and the strongest edge. The outputs start empty or
        /// zero so later steps see defined values before the first run.
        /// </summary>
        public FindLineTool()
        {
            strProcessClass = "MyProcesses.Alogrithms.OpenCvSharp.FindLineTool";
            strProcessName = "OpenCvSharp_找线工具";
            Params.Inputs.Add("卡尺数量", 6);
            Params.Inputs.Add("卡尺长度", 30);
            Params.Inputs.Add("卡尺宽度", 10);
            Params.Inputs.Add("过滤一半像素", 2);
            Params.Inputs.Add("对比度阈值", 5);             // 边缘检测的最小梯度值
            Params.Inputs.Add("极性", "Ignore");
            Params.Inputs.Add("边缘位置", "Best");
            Params.Inputs.Add("忽略点数", 0);

            Params.Outputs.Add("X", new List<double>());
            Params.Outputs.Add("Y", new List<double>());
            Params.Outputs.Add("CenterX", 0.0);         // 找到的线位置
            Params.Outputs.Add("CenterY", 0.0);         // 找到的线位置
            Params.Outputs.Add("Phi", 0.0);             // 找到的线位置
            Params.Outputs.Add("Angle", 0.0);
            Params.Outputs.Add("Count", 0);
            Params.Outputs.Add("Segment", new HSegment());
            Params.ROI = new HSegment(0, 0, 250, 250);
        }

        public override void TAlgorithmMain()
        {
            HObject ho_Contours;
            // The Halcon objects are created empty up front so that the finally block has
            // something to dispose on every exit path.
            HOperatorSet.GenEmptyObj(out ho_Contours);
            HObject ho_Line;
            HOperatorSet.GenEmptyObj(out ho_Line);
            try
            {
                if (InputImage == null)
                {
                    Msg = "输入图片为空";
                    Result = false;
                    return;
                }
                object regionImage = null;
                // ReduceDomainImage hands back the cropped image through the ref argument. If that
                // result is not a Mat, image becomes null, and the Channels call below throws into
                // the catch that reports a failed conversion.
                if (!ReduceDomainImage(InputImage, ref regionImage))
                {
                    Msg = "裁剪区域失败";
                    Result = false;
                    return;
                }

                var image = regionImage as Mat;
                //检查输出是否为灰度图
                try
                {
                    if (image.Channels() != 1)
                    {
                        // Converts in place with BGR2GRAY. An unsupported channel count makes
                        // CvtColor throw, and the catch below reports it.
                        Cv2.CvtColor(image, image, ColorConversionCodes.BGR2GRAY);
                    }
                    // Checked again so that a conversion which still leaves more than one channel
                    // also ends the run.
                    if (image.Channels() != 1)
                    {
                        Msg = "输入图片不为灰度图";
                        Result = false;
                        return;
                    }
                }
                catch
                {
                    Msg = "输入图片不为灰度图且转换失败";
                    Result = false;
                    return;
                }

                // A fresh record for each run, so drawings from earlier runs are not kept; the
                // fitted line is added to it below.
                Record = new ObjectRecord();

                // 卡尺参数
                int caliperCount = Convert.ToInt16(Params.Inputs["卡尺数量"]);//多少个卡尺
                double caliperLength = Convert.ToDouble(Params.Inputs["卡尺长度"]);//卡尺长度
                double caliperWidth = Convert.ToDouble(Params.Inputs["卡尺宽度"]);//卡尺宽度
                int filterHalfPixel = Convert.ToInt16(Params.Inputs["过滤一半像素"]);//过滤一半像素
                int contrastThreshold = Convert.ToInt16(Params.Inputs["对比度阈值"]);//对比度值，一次差分梯度值阈值，低于这个值的变化识别为不是边缘
                int ignorePointNum = Convert.ToInt16(Params.Inputs["忽略点数"]);//拟合直线时忽略的点数

                string polarityStr = Params.Inputs["极性"]?.ToString();//极性,边缘方向，Positive正向->  ，Negative <- 反向，Ignore全方向
                Enum.TryParse(polarityStr, out Transition polarity);

                // The ROI ends are shifted by the fixture (Column added to X, Row added to Y), so
                // X is a column and Y is a row. For example, begin (row 10, column 20) with
                // fixture (row 5, column 3) gives the start (23, 15). Point stores integers, so
                // fractional positions are truncated.
                double startPoint_X = Convert.ToDouble(((HSegment)Params.ROI).BeginColumn + Params.Fixture.Column);
                double startPoint_Y = Convert.ToDouble(((HSegment)Params.ROI).BeginRow + Params.Fixture.Row);
                double endPoint_X = Convert.ToDouble(((HSegment)Params.ROI).EndColumn + Params.Fixture.Column);
                double endPoint_Y = Convert.ToDouble(((HSegment)Params.ROI).EndRow + Params.Fixture.Row);

                List<Point2f> edgePoints = DetectEdgePoints(image, new Point(startPoint_X, startPoint_Y), new Point(endPoint_X, endPoint_Y));

                // If no caliper found an edge, the run fails before any fit is attempted.
                if (edgePoints.Count <= 0)
                {
                    Msg = "找线失败";
                    Result = false;
                    return;
                }

                List<double> Xlist = new List<double>();
                List<double> Ylist = new List<double>();
                double CenterX = 0.0;                           // 直线中心点X坐标
                double CenterY = 0.0;                           // 直线中心点Y坐标
                double Phi = 0.0;                               // 直线方向角度
                HSegment segment = new MyControls.HSegment();    // 直线段

                // 转换为数组
                Point2f[] points = edgePoints.ToArray();
                int totalPoints = points.Length;

                // 预分配数组
                double[] Xpoints = new double[totalPoints];
                double[] Ypoints = new double[totalPoints];

                // Each iteration writes only its own index, so the copy keeps the point order and
                // needs no locking.
                System.Threading.Tasks.Parallel.For(0, totalPoints, j =>
                {
                    var point = points[j];
                    Xpoints[j] = Convert.ToDouble(point.X);
                    Ypoints[j] = Convert.ToDouble(point.Y);
                });

                // 添加到列表
                Xlist.AddRange(Xpoints);
                Ylist.AddRange(Ypoints);

                FitLineToPoints(edgePoints,5);
                // pts_to_best_line takes the rows (Y) before the columns (X), plus the 忽略点数 value.
                // It returns the line as an XLD object and its two end points as row/column pairs.
                TAlgorithm.pts_to_best_line(out ho_Line, (HTuple)Ypoints, (HTuple)Xpoints, ignorePointNum, out HTuple hv_Row1, out HTuple hv_Col1, out HTuple hv_Row2, out HTuple hv_Col2);
                Record.AddXld(ho_Line, true);

                // The center is the midpoint of the fitted end points, for example columns 10 and
                // 30 give CenterX 20.
                CenterX = (hv_Col1.D + hv_Col2.D) / 2;
                CenterY = (hv_Row1.D + hv_Row2.D) / 2;
                HTuple hv_phi;
                // Halcon's angle_lx gives, in radians, the angle of the line from the first end
                // point to the second, measured against the horizontal axis. The Angle output
                // converts it to degrees, so π/2 becomes 90.
                HOperatorSet.AngleLx(hv_Row1, hv_Col1, hv_Row2, hv_Col2, out hv_phi);
                Phi = (double)hv_phi;

                // With a single edge point the segment stays the empty default. The end points
                // come from the Halcon fit, passed as column before row.
                if (Xlist.Count >= 2)
                {
                    segment = new MyControls.HSegment(hv_Col1.D, hv_Row1.D, hv_Col2.D, hv_Row2.D);
                }

                // 输出结果赋值
                Params.Outputs["X"] = Xlist;
                Params.Outputs["Y"] = Ylist;
                Params.Outputs["CenterX"] = CenterX;
                Params.Outputs["CenterY"] = CenterY;
                Params.Outputs["Phi"] = Phi;
                Params.Outputs["Angle"] = Phi * 180 / Math.PI;
                Params.Outputs["Count"] = Xlist.Count;
                Params.Outputs["Segment"] = segment;

                try
                {
                    // The output is the cropped grayscale image, not the original input.
                    OutputImage = image;
                }
                catch (Exception ex)
                {
                    Msg = "生成OutputImage失败,原因是:" + ex.ToString();
                    Result = false;
                    return;
                }
                // If Msg already holds the timeout text at this point, the run is reported as
                // failed even though the outputs were written above.
                if (Msg == "运行超时")
                {
                    Result = false;
                    return;
                }
                Msg = "运行成功";
                Result = true;
                return;                
            }
            catch (Exception ex)
            {
                // Any exception from detection, fitting or writing the outputs lands here, and the
                // output image is cleared.
                this.Msg = "运行失败,原因是:" + ex.ToString().TrimEnd();
                OutputImage = null;
                Result = false;
                return;
            }
            finally
            {
                // Runs after every return above, including the early failures. On failure the
                // default empty values are written back through Params.Outputs.Add.
                if (!Result)
                {
                    Params.Outputs.Add("X", new List<double>());
                    Params.Outputs.Add("Y", new List<double>());
                    Params.Outputs.Add("CenterX", 0.0);         // 找到的线位置
                    Params.Outputs.Add("CenterY", 0.0);         // 找到的线位置
                    Params.Outputs.Add("Phi", 0.0);             // 找到的线位置
                    Params.Outputs.Add("Angle", 0.0);             // 找到的线位置
                    Params.Outputs.Add("Count", 0);
                    Params.Outputs.Add("Segment", new HSegment());
                }
                // The completion flag is set on every path, successful or not.
                this.bCompleted = true;
                ho_Contours.Dispose();
            }
        }

        #region 过滤无效坐标点的方法
        /// <summary>
        /// Drops points with NaN or infinite coordinates and any point with a negative X or Y, such
        /// as (-0.2, 5). A null list gives an empty list.
        /// </summary>
        private List<Point2f> FilterValidPoints(List<Point2f> points)
        {
            if (points == null) return new List<Point2f>();

            return points.Where(p =>
                !float.IsNaN(p.X) && !float.IsNaN(p.Y) &&
                !float.IsInfinity(p.X) && !float.IsInfinity(p.Y) &&
                p.X >= 0 && p.Y >= 0).ToList();
        }
        #endregion

        #region 检测边缘点
        /// <summary>
        /// Exceptions are swallowed, and whatever edgePoints holds at that moment is returned, so
        /// the caller sees a failure as "no edges found".
        /// </summary>
        private List<Point2f> DetectEdgePoints(Mat regionImage, Point startPoint, Point endPoint)
        {
            List<Point2f> edgePoints = new List<Point2f>();

            try
            {
                Mat grayImage = new Mat();
                // TAlgorithmMain has already converted the image, so the clone branch is the usual
                // one. Cloning keeps the caller's Mat apart from the one disposed below.
                if (regionImage.Channels() != 1)
                {
                    Cv2.CvtColor(regionImage, grayImage, ColorConversionCodes.BGR2GRAY);
                }
                else
                {
                    grayImage.Dispose();
                    grayImage = regionImage.Clone();
                }

                // 获取参数
                int caliperCount = Params.Inputs.ContainsKey("卡尺数量") ? Convert.ToInt32(Params.Inputs["卡尺数量"]) : 6;
                int caliperLength = Params.Inputs.ContainsKey("卡尺长度") ? Convert.ToInt32(Params.Inputs["卡尺长度"]) : 30;
                int caliperWidth = Params.Inputs.ContainsKey("卡尺宽度") ? Convert.ToInt32(Params.Inputs["卡尺宽度"]) : 10;
                int filterHalfPixel = Params.Inputs.ContainsKey("过滤一半像素") ? Convert.ToInt32(Params.Inputs["过滤一半像素"]) : 2;
                int contrastThreshold = Params.Inputs.ContainsKey("对比度阈值") ? Convert.ToInt32(Params.Inputs["对比度阈值"]) : 5;
                string polarity = Params.Inputs.ContainsKey("极性") ? Params.Inputs["极性"]?.ToString() : "Ignore";
                string edgePosition = Params.Inputs.ContainsKey("边缘位置") ? Params.Inputs["边缘位置"]?.ToString() : "Best";

                // 使用卡尺工具检测边缘
                edgePoints = DetectEdgesAlongLineWithCaliper(
                    grayImage, startPoint, endPoint,
                    caliperCount, caliperLength, caliperWidth,
                    contrastThreshold, polarity, edgePosition);

                // 过滤无效点
                edgePoints = FilterValidPoints(edgePoints);
                grayImage.Dispose();

            }
            catch (Exception ex)
            {
            }

            return edgePoints ?? new List<Point2f>();
        }
        /// <summary>
        /// Returns the points of all calipers concatenated, in caliper order from the start of the
        /// segment to its end.
        /// </summary>
        private List<Point2f> DetectEdgesAlongLineWithCaliper(Mat grayImage, Point startPoint, Point endPoint,
    int caliperCount, int caliperLength, int caliperWidth,
    int contrastThreshold, string polarity, string edgePosition)
        {
            List<Point2f> edgePoints = new List<Point2f>();

            // 计算主线方向
            double lineDx = endPoint.X - startPoint.X;
            double lineDy = endPoint.Y - startPoint.Y;
            double lineLength = Math.Sqrt(lineDx * lineDx + lineDy * lineDy);

            // A segment shorter than one pixel gets no calipers.
            if (lineLength < 1)
                return edgePoints;

            // 归一化方向向量
            double unitDx = lineDx / lineLength;
            double unitDy = lineDy / lineLength;

            // Each caliper is 卡尺长度 across the drawn segment and 卡尺宽度 along it. Its profiles
            // run across the segment (DetectEdgesAlongLine samples perpendicular to the line it is
            // given), so an edge lying along the segment is found.

            // 在主线上均匀放置卡尺
            for (int i = 0; i < caliperCount; i++)
            {
                // 计算卡尺中心点
                double t = (i + 1.0) / (caliperCount + 1);
                double centerX = startPoint.X + t * lineLength * unitDx;
                double centerY = startPoint.Y + t * lineLength * unitDy;

                // 卡尺沿主线的两端点(卡尺宽度),每处的灰度轮廓垂直于主线(卡尺长度)
                Point caliperStart = new Point(
                    (int)Math.Round(centerX - (caliperWidth / 2.0) * unitDx),
                    (int)Math.Round(centerY - (caliperWidth / 2.0) * unitDy)
                );

                Point caliperEnd = new Point(
                    (int)Math.Round(centerX + (caliperWidth / 2.0) * unitDx),
                    (int)Math.Round(centerY + (caliperWidth / 2.0) * unitDy)
                );

                // 在卡尺范围内检测边缘
                var caliperEdges = DetectEdgesAlongLine(
                    grayImage, caliperStart.X, caliperStart.Y, caliperEnd.X, caliperEnd.Y,
                    caliperLength, contrastThreshold, polarity, edgePosition);

                edgePoints.AddRange(caliperEdges);
            }

            return edgePoints;
        }

        /// <summary>
    /// 沿线段检测边缘点
        /// </summary>
    private List<Point2f> DetectEdgesAlongLine(Mat grayImage, int startX, int startY, int endX, int endY,
    int lineWidth, int contrastThreshold, string polarity, string edgePosition)
        {
            // Steps one pixel at a time along the given run and yields at most one edge per step,
            // so a 10-pixel run gives up to 11 points (steps 0 through 10).
            List<Point2f> edgePoints = new List<Point2f>();

            // 计算直线方向向量
            double dx = endX - startX;
            double dy = endY - startY;
            double lineLength = Math.Sqrt(dx * dx + dy * dy);

            // Equal start and end points give no samples and no division by zero.
            if (lineLength == 0)
                return edgePoints;

            // 归一化方向向量
            double unitDx = dx / lineLength;
            double unitDy = dy / lineLength;

            // 计算垂直于直线的方向向量（用于确定采样线）
            double perpDx = -unitDy; // 垂直于直线
            double perpDy = unitDx;

            // 在直线上采样点
            for (double i = 0; i <= lineLength; i += 1.0) // 采样间隔为1像素
            {
                // 当前采样点坐标
                double currentX = startX + i * unitDx;
                double currentY = startY + i * unitDy;

                // 获取垂直于直线方向的灰度轮廓
                List<double> profile = new List<double>();
                List<Point> profilePoints = new List<Point>();

                // Integer division sets the sample count: a width of 30 samples offsets -15 to 15
                // (31 values), and a width of 31 gives the same 31.
                for (int dist = -lineWidth / 2; dist <= lineWidth / 2; dist++)
                {
                    int x = (int)Math.Round(currentX + dist * perpDx);
                    int y = (int)Math.Round(currentY + dist * perpDy);

                    // 确保坐标在图像范围内
                    if (x >= 0 && x < grayImage.Width && y >= 0 && y < grayImage.Height)
                    {
                        // Reads each pixel as one 8-bit value, so the profile holds intensities
                        // from 0 to 255.
                        byte pixelValue = grayImage.At<byte>(y, x);
                        profile.Add(pixelValue);
                        profilePoints.Add(new Point(x, y));
                    }
                }

                if (profile.Count > 0)
                {
                    // 在轮廓上检测边缘
                    if (Enum.TryParse(polarity, out Transition transition))
                    {
                        List<Point2f> lineEdges = FindEdgesInProfile(profile, profilePoints, contrastThreshold,
                                                                   transition, edgePosition);
                        edgePoints.AddRange(lineEdges);
                    }
                    else
                    {
                        // 默认使用 Ignore
                        List<Point2f> lineEdges = FindEdgesInProfile(profile, profilePoints, contrastThreshold,
                                                                   Transition.Ignore, edgePosition);
                        edgePoints.AddRange(lineEdges);
                    }
                }
            }

            return edgePoints;
        }

        private List<Point2f> FindEdgesInProfile(List<double> profile, List<Point> profilePoints,
                                              int contrastThreshold, Transition polarity, string edgePosition)
        {
            List<Point2f> edgePoints = new List<Point2f>();

            // With fewer than three samples no central difference can be formed.
            if (profile.Count < 3)
                return edgePoints;

            // 1. 计算梯度（一阶导数）
            List<double> gradients = new List<double>();
            // Central difference: gradients[i-1] = (p[i+1] - p[i-1]) / 2. The profile
            // [10,10,10,50,50] gives [0,20,20] for profile indices 1 to 3.
            for (int i = 1; i < profile.Count - 1; i++)
            {
                double gradient = (profile[i + 1] - profile[i - 1]) / 2.0;
                gradients.Add(gradient);
            }

            // 2. 查找满足条件的边缘点
            List<(int Index, double Strength)> edgeCandidates = new List<(int Index, double Strength)>();

            for (int i = 0; i < gradients.Count; i++)
            {
                double gradient = gradients[i];
                bool isValidEdge = false;

                // 根据极性判断是否为有效边缘
                switch (polarity)
                {
                    case Transition.Positive:
                        isValidEdge = gradient > contrastThreshold;
                        break;
                    case Transition.Negative:
                        isValidEdge = gradient < -contrastThreshold;
                        break;
                    case Transition.Ignore:
                        isValidEdge = Math.Abs(gradient) > contrastThreshold;
                        break;
                }

                if (isValidEdge)
                {
                    // 梯度索引需要加1，因为gradients数组从索引1开始
                    edgeCandidates.Add((i + 1, Math.Abs(gradient)));
                }
            }

            // 3. 根据边缘位置选择最终的边缘点
            if (edgeCandidates.Count > 0)
            {
                // Text that does not parse as a Selector falls back to Best; in either case only
                // one point per profile is kept.
                if (Enum.TryParse(edgePosition, out Selector selector))
                {
                    var selectedCandidate = SelectEdgeByPosition(edgeCandidates, profile, selector);
                    if (selectedCandidate.Index >= 0)
                    {
                        Point2f refinedPoint = RefineEdgePosition(profile, profilePoints, selectedCandidate.Index);
                        edgePoints.Add(refinedPoint);
                    }
                }
                else
                {
                    // 默认选择最佳边缘
                    var bestCandidate = SelectEdgeByPosition(edgeCandidates, profile, Selector.Best);
                    if (bestCandidate.Index >= 0)
                    {
                        Point2f refinedPoint = RefineEdgePosition(profile, profilePoints, bestCandidate.Index);
                        edgePoints.Add(refinedPoint);
                    }
                }
            }

            return edgePoints;
        }

        /// <summary>
    /// 根据选择模式选择边缘
    /// </summary>
    private (int Index, double Strength) SelectEdgeByPosition(List<(int Index, double Strength)> edgeCandidates,
                                              List<double> profile, Selector edgePosition)
        {
            // An index of -1 marks "no candidate", and callers check for it before refining.
            if (edgeCandidates.Count == 0)
                return (-1, 0);

            switch (edgePosition)
            {
                // OrderByDescending is stable, so among equal strengths the earliest keeps its
                // place: (2,20) and (3,20) give index 2. First also gives 2, and Last gives 3.
                case Selector.Best:
                    // 选择梯度最强的边缘点
                    return edgeCandidates.OrderByDescending(e => e.Strength).First();

                case Selector.First:
                    // 选择轮廓中第一个边缘点
                    return edgeCandidates.OrderBy(e => e.Index).First();

                case Selector.Last:
                    // 选择轮廓中最后一个边缘点
                    return edgeCandidates.OrderByDescending(e => e.Index).First();

                // Any other Selector value is handled like Best.
                default:
                    return edgeCandidates.OrderByDescending(e => e.Strength).First();
            }
        }

        private Point2f RefineEdgePosition(List<double> profile, List<Point> profilePoints, int edgeIndex)
        {
            // Candidates from FindEdgesInProfile always lie between 1 and Count-2, so this branch
            // only serves other callers.
            if (edgeIndex <= 0 || edgeIndex >= profile.Count - 1)
            {
                // 边界情况，直接返回原始位置
                return new Point2f((float)profilePoints[edgeIndex].X,
                                 (float)profilePoints[edgeIndex].Y);
            }

            // 在梯度峰值处用三点抛物线进行亚像素精确定位(边缘是梯度的极值,不是灰度的极值)
            double Gradient(int k) => Math.Abs(profile[Math.Min(k + 1, profile.Count - 1)] - profile[Math.Max(k - 1, 0)]);
            // For the profile [10,10,10,50,50] at index 2 this gives y0 = 0, y1 = 40 and y2 = 40.
            double y0 = Gradient(edgeIndex - 1);
            double y1 = Gradient(edgeIndex);
            double y2 = Gradient(edgeIndex + 1);

            // 计算亚像素偏移;梯度不变(线性渐变)时分母为 0,取峰值处本身
            double denominator = 2 * (y0 - 2 * y1 + y2);
            double subPixelOffset = denominator == 0 ? 0 : (y0 - y2) / denominator;

            // 计算原始图像坐标
            Point p0 = profilePoints[edgeIndex - 1];
            Point p1 = profilePoints[edgeIndex];
            Point p2 = profilePoints[edgeIndex + 1];

            // 在两个相邻点之间进行亚像素插值
            double refinedX = p1.X + subPixelOffset * (p2.X - p0.X) / 2.0;
            double refinedY = p1.Y + subPixelOffset * (p2.Y - p0.Y) / 2.0;

            return new Point2f((float)refinedX, (float)refinedY);
        }
        #endregion

        #region 卡尺工具
        /// <summary>
        /// 预处理观测点，去除异常值
        /// </summary>
        private List<Point2f> PreprocessPoints(List<Point2f> points)
        {
            // Fewer than three points are returned as the same list, unchanged.
            if (points.Count < 3) return points;

            // 计算点的分布特征
            float meanX = points.Average(p => p.X);
            float meanY = points.Average(p => p.Y);

            // 计算每个点到重心的距离
            var distances = points.Select(p =>
                Math.Sqrt(Math.Pow(p.X - meanX, 2) + Math.Pow(p.Y - meanY, 2))).ToList();

            // 去除距离过大的异常点
            double meanDistance = distances.Average();
            double stdDistance = Math.Sqrt(distances.Average(d => Math.Pow(d - meanDistance, 2)));

            var filteredPoints = points.Where((p, i) =>
                distances[i] <= meanDistance + 3 * stdDistance).ToList();

            // 确保至少保留2个点
            if (filteredPoints.Count < 2)
                return points;

            return filteredPoints;
        }
        /// <summary>
        /// 使用自定义卡尺方向拟合直线
        /// </summary>
        private LineSegment FitLineToPoints(List<Point2f> points, float LineExtension = 5)
        {
            // Fewer than two points return null, so callers must handle null.
            if (points.Count < 2)
            {
                return null;
            }

            try
            {
                // 使用OpenCvSharp的FitLine方法进行直线拟合
                using Mat lineParams = new Mat();

                using (var pointsInput = InputArray.Create(points))
                {
                    // Computes an L2 orthogonal least-squares fit. lineParams receives four
                    // floats: a direction (vx, vy) and a point on the line (x0, y0), with an
                    // accuracy of 0.01 for both distance and angle.
                    Cv2.FitLine(pointsInput, lineParams, DistanceTypes.L2, 0, 0.01, 0.01);
                }

                // 获取拟合直线的方向向量
                float vx = lineParams.At<float>(0);
                float vy = lineParams.At<float>(1);

                // 获取直线上的一点
                float x0 = lineParams.At<float>(2);
                float y0 = lineParams.At<float>(3);

                // 验证拟合结果
                if (float.IsNaN(vx) || float.IsNaN(vy) || float.IsNaN(x0) || float.IsNaN(y0) ||
                    float.IsInfinity(vx) || float.IsInfinity(vy) || float.IsInfinity(x0) || float.IsInfinity(y0))
                {
                    return FitLineFallback(points, LineExtension);
                }

                // 归一化方向向量
                float length = (float)Math.Sqrt(vx * vx + vy * vy);
                if (length < 1e-6f)
                {
                    return FitLineFallback(points, LineExtension);
                }
                vx /= length;
                vy /= length;

                // 计算所有点在拟合直线上的投影范围
                float minProjection = float.MaxValue;
                float maxProjection = float.MinValue;

                foreach (var point in points)
                {
                    // 计算投影长度： (P - P0) · V
                    float projection = (point.X - x0) * vx + (point.Y - y0) * vy;

                    if (!float.IsNaN(projection) && !float.IsInfinity(projection))
                    {
                        minProjection = Math.Min(minProjection, projection);
                        maxProjection = Math.Max(maxProjection, projection);
                    }
                }

                // 检查投影范围是否有效
                if (minProjection > maxProjection ||
                    float.IsNaN(minProjection) || float.IsNaN(maxProjection) ||
                    float.IsInfinity(minProjection) || float.IsInfinity(maxProjection))
                {
                    return FitLineFallback(points, LineExtension);
                }

                // 添加延伸
                minProjection -= LineExtension;
                maxProjection += LineExtension;

                // 计算端点坐标
                var startPoint = new Point2f(
                    x0 + minProjection * vx,
                    y0 + minProjection * vy
                );

                var endPoint = new Point2f(
                    x0 + maxProjection * vx,
                    y0 + maxProjection * vy
                );

                // 最终验证端点有效性
                if (float.IsNaN(startPoint.X) || float.IsNaN(startPoint.Y) ||
                    float.IsNaN(endPoint.X) || float.IsNaN(endPoint.Y))
                {
                    return FitLineFallback(points, LineExtension);
                }

                return new LineSegment(startPoint, endPoint, vx, vy, points);
            }
            catch (Exception ex)
            {
                // Any exception inside the OpenCV path also ends in the fallback.
                return FitLineFallback(points, LineExtension);
            }
        }

        /// <summary>
        /// 最小二乘法的备选方案
        /// </summary>
        private LineSegment FitLineFallback(List<Point2f> points, float LineExtension = 5)
        {
            if (points.Count < 2)
            {
                return null;
            }

            try
            {
                // 计算重心
                float meanX = points.Average(p => p.X);
                float meanY = points.Average(p => p.Y);

                // 计算协方差
                float sumXX = 0, sumYY = 0, sumXY = 0;

                foreach (var point in points)
                {
                    float x = point.X - meanX;
                    float y = point.Y - meanY;
                    sumXX += x * x;
                    sumYY += y * y;
                    sumXY += x * y;
                }

                // 检查矩阵奇异性
                if (sumXX < 1e-6f && sumYY < 1e-6f)
                {
                    float minX = points.Min(p => p.X);
                    float maxX = points.Max(p => p.X);
                    float meanYStraight = points.Average(p => p.Y);
                    return new LineSegment(
                        new Point2f(minX - LineExtension, meanYStraight),
                        new Point2f(maxX + LineExtension, meanYStraight),
                        1, 0, points
                    );
                }

                // 计算主方向
                float theta = Math.Abs(sumXX - sumYY) > 1e-6f ?
                    0.5f * (float)Math.Atan2(2 * sumXY, sumXX - sumYY) :
                    (sumXX > sumYY ? 0 : (float)(Math.PI / 2));

                float vx = (float)Math.Cos(theta);
                float vy = (float)Math.Sin(theta);

                // 计算投影范围
                float minT = float.MaxValue;
                float maxT = float.MinValue;

                foreach (var point in points)
                {
                    float t = (point.X - meanX) * vx + (point.Y - meanY) * vy;
                    minT = Math.Min(minT, t);
                    maxT = Math.Max(maxT, t);
                }

                // Continuing the example, t runs from -4 to 4, widened to -9 and 9, so the end
                // points are (-5,1) and (13,1).
                minT -= LineExtension;
                maxT += LineExtension;

                var startPoint = new Point2f(meanX + minT * vx, meanY + minT * vy);
                var endPoint = new Point2f(meanX + maxT * vx, meanY + maxT * vy);

                return new LineSegment(startPoint, endPoint, vx, vy, points);
            }
            catch (Exception ex)
            {
                // Any exception here returns null rather than throwing.
                return null;
            }
        }
        #endregion




    }
}
