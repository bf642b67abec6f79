/*
 * Provides a base class for vision tools in which subclasses supply only the algorithm body.
 * Running it under a timeout, loading and saving parameters as JSON, and cropping images to the
 * configured ROI are shared here. Run resets state through InitRunParams, starts TAlgorithmMain on
 * a worker task, and polls the shared bCompleted, Result and Msg fields until the flag is set or
 * MaxTimeOut elapses. Load falls back to Save when the file is missing, so a first load writes the
 * current parameters. Static helpers convert images between HObject, Mat and Bitmap, fit and
 * preview lines, and convert between depth images and point clouds; ReduceDomainImage relies on
 * those conversions for Mat and Bitmap input.
 */
using HalconDotNet;
using MyControls;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using OpenCvSharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Point = OpenCvSharp.Point;

namespace MyProcesses.Alogrithms
{
    /// <summary>
    /// 算法工具基类:子类只实现 TAlgorithmMain,运行、超时、保存和读取在这里
    /// </summary>
    public abstract class TAlgorithm : IProcess
    {
        /// <summary>
        /// 工具的算法;结束时设置 bCompleted = true
        /// </summary>
        public abstract void TAlgorithmMain();

        /// <summary>
        /// Run calls this first, so every run starts with Result true and an empty message; after
        /// that, only the algorithm body, an exception or the timeout can set Result to false. The
        /// previous Record is disposed before it is dropped.
        /// </summary>
        public override void InitRunParams()
        {
            Result = true;
            Msg = "";
            bCompleted = false;
            Record?.Dispose();
            Record = null;
        }

        /// <summary>
        /// 在后台运行 TAlgorithmMain,等到完成或超过 MaxTimeOut 毫秒;超时则不再等待工具
        /// </summary>
        public override bool Run()
        {
            // The start time is taken before the reset, so RunTime also covers InitRunParams.
            DateTime startTime = DateTime.Now;
            InitRunParams();
            // The task is not awaited; the loop below polls bCompleted instead. After a timeout
            // Run returns while the task may still be running, and that task can later overwrite
            // Msg and Result and set bCompleted.
            Task.Run(() =>
            {
                try
                {
                    TAlgorithmMain();
                }
                catch (Exception ex)
                {
                    Msg = "运行失败,原因是:" + ex.Message;
                    Result = false;
                }
                finally
                {
                    // Setting the flag in finally ends the poll loop as soon as the body returns
                    // or throws, instead of waiting out the full timeout.
                    bCompleted = true;
                }
            });
            while (!bCompleted)
            {
                // With MaxTimeOut 1000, the loop sleeps about a millisecond per pass and breaks on
                // the first check past 1000 ms, reporting "运行超时" with Result false.
                if ((DateTime.Now - startTime).TotalMilliseconds > MaxTimeOut)
                {
                    Msg = "运行超时";
                    Result = false;
                    break;
                }
                Thread.Sleep(1);
            }
            // This measures either the completion time or the moment of the timeout break.
            RunTime = (DateTime.Now - startTime).TotalMilliseconds;
            return Result;
        }

        /// <summary>
        /// 读取 fullPath(.json);文件名为工具名,文件不存在时按当前参数保存
        /// </summary>
        public override bool Load(string fullPath)
        {
            try
            {
                // The check only looks for ".json" anywhere in the path, so the extension is not
                // verified to be at the end.
                if (string.IsNullOrEmpty(fullPath) || !fullPath.Contains(".json"))
                {
                    return false;
                }
                // The tool name comes from the file name: "cfg\Blob1.json" gives "Blob1". Save
                // then combines the folder with this name, so it writes back to the same path.
                strProcessName = Path.GetFileNameWithoutExtension(fullPath);
                if (!File.Exists(fullPath))
                {
                    // When the file is missing, the current Params are written to that folder and
                    // Save's result is returned.
                    return Save(Path.GetDirectoryName(fullPath));
                }
                // Params is assigned before the null check, so a file containing JSON null leaves
                // Params null and returns false. If deserialization throws, the assignment never
                // happens and Params keeps its old value. Reading uses default settings, and
                // Json.NET matches the camelCase names from Save case-insensitively.
                Params = JsonConvert.DeserializeObject<ProcessParams>(File.ReadAllText(fullPath, Encoding.UTF8));
                if (Params == null)
                {
                    return false;
                }
                Params.FixDeserializedData();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// filePath 是文件夹,参数写入 filePath/工具名.json;不能序列化的值(图像等)跳过
        /// </summary>
        public override bool Save(string filePath)
        {
            try
            {
                // The second test rejects paths made only of whitespace.
                if (string.IsNullOrEmpty(filePath) || filePath.Trim() == "")
                {
                    return false;
                }
                // Marking every serialization error as handled makes members that cannot be
                // written, such as images, get skipped rather than failing the whole save.
                JsonSerializerSettings serializerSettings = new JsonSerializerSettings
                {
                    Formatting = Formatting.Indented,
                    ContractResolver = new DefaultContractResolver { NamingStrategy = new CamelCaseNamingStrategy() },
                    Error = (sender, e) => e.ErrorContext.Handled = true,
                };
                string jsonData = JsonConvert.SerializeObject(Params, serializerSettings);
                // This creates the folder when it is missing and does nothing when it already
                // exists.
                Directory.CreateDirectory(filePath);
                File.WriteAllText(Path.Combine(filePath, strProcessName + ".json"), jsonData, Encoding.UTF8);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public override object Clone()
        {
            // A shallow copy: Params, Record and other reference members are shared with the
            // original, so disposing one instance's Record affects the other.
            return MemberwiseClone();
        }

        public override void Dispose()
        {
            // Record is released but not set to null.
            Record?.Dispose();
        }

        /// <summary>
        /// 把图像的定义域缩小到 ROI(加上跟随的偏移),图像大小和坐标不变,结果可以画在输入图像上;
        /// HObject、Mat、Bitmap 返回同一类型,Mat 和 Bitmap 没有定义域,ROI 外的像素置 0。
        /// 没有ROI、空ROI或线段、点不裁剪
        /// </summary>
        public bool ReduceDomainImage(object inputImage, ref object outputImage)
        {
            try
            {
                HObject region;
                // When no fixture is set, the offsets of a default Fixture are added instead.
                Fixture fixture = Params.Fixture ?? new Fixture();
                switch (Params.ROI)
                {
                    case HRectangle2 r:
                        // Halcon takes the row first, so Y maps to row and X to column. The
                        // fixture offsets shift the centre and add to the angle.
                        HOperatorSet.GenRectangle2(out region, r.Y + fixture.Y, r.X + fixture.X, r.Phi + fixture.Phi, r.SemiLength1, r.SemiLength2);
                        break;
                    case HCircle c:
                        // The circle is approximated by a 64-vertex polygon at steps of π/32
                        // (5.625°) from 0 up to 63·π/32.
                        double[] angles = Enumerable.Range(0, 64).Select(i => i * Math.PI / 32).ToArray();
                        HOperatorSet.GenContourPolygonXld(out region, angles.Select(a => c.Y + fixture.Y + c.Radius * Math.Sin(a)).ToArray(), angles.Select(a => c.X + fixture.X + c.Radius * Math.Cos(a)).ToArray());
                        break;
                    default:
                        // For any other ROI type or a null ROI, the image passes through
                        // unchanged; the method returns false only when the input is null.
                        outputImage = inputImage;
                        return inputImage != null;
                }
                if (!(inputImage is Mat || inputImage is Bitmap))
                {
                    HOperatorSet.ReduceDomain(ToHObject(inputImage), region, out HObject reduced);
                    outputImage = reduced;
                    return true;
                }
                Mat image = inputImage as Mat;
                if (image == null)
                {
                    // A Bitmap is first turned into a Mat by way of an HObject.
                    HObject2Mat(ToHObject(inputImage), out image);
                }
                // The target starts all zero, so every pixel outside the mask stays 0 after the
                // masked copy.
                var masked = new Mat(image.Size(), image.Type(), Scalar.All(0));
                using (var mask = new Mat(image.Size(), MatType.CV_8UC1, Scalar.All(0)))
                {
                    // The row and column lists of the first geometry part serve as polygon
                    // vertices, and OpenCV points take the column as x and the row as y.
                    HGeometryPart domain = region.GetGeometryParts()[0];
                    Cv2.FillPoly(mask, new[] { domain.Cols.Select((column, i) => new Point(column, domain.Rows[i])) }, Scalar.All(255));
                    image.CopyTo(masked, mask);
                }
                outputImage = masked;
                if (inputImage is Bitmap)
                {
                    // Bitmap input gets Bitmap output, so the masked Mat is converted back through
                    // an HObject.
                    Mat2HObject((Mat)outputImage, out HObject maskedImage);
                    HObject2Bitmap(maskedImage, out Bitmap bitmap);
                    outputImage = bitmap;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 两条直线的交点;平行时为 null,onSegment 时交点不在两条线段上也为 null
        /// </summary>
        public static Point2d? GetLineIntersection(Point2d a1, Point2d a2, Point2d b1, Point2d b2, bool onSegment)
        {
            // The lines are a1 + t·da and b1 + u·db; the denominator is the cross product of da
            // and db, which is zero for parallel lines.
            Point2d da = a2 - a1, db = b2 - b1, ab = b1 - a1;
            double denominator = da.X * db.Y - da.Y * db.X;
            if (Math.Abs(denominator) < 1e-12)
            {
                return null;
            }
            // Example: a from (0,0) to (2,0) and b from (1,-1) to (1,1) give da (2,0), db (0,2),
            // ab (1,-1) and denominator 4. Then t = 2/4 = 0.5 and u = 2/4 = 0.5, so the
            // intersection is (1,0).
            double t = (ab.X * db.Y - ab.Y * db.X) / denominator;
            double u = (ab.X * da.Y - ab.Y * da.X) / denominator;
            const double eps = 1e-9;
            // The eps margin keeps intersections at an endpoint, such as t = 1.0000000001, on the
            // segment.
            if (onSegment && (t < -eps || t > 1 + eps || u < -eps || u > 1 + eps))
            {
                return null;
            }
            return new Point2d(a1.X + t * da.X, a1.Y + t * da.Y);
        }

        #region 图像转换
        /// <summary>
        /// 8位 Mat 为 byte 图像(BGR 转为 RGB),其他深度为 real 图像
        /// </summary>
        public static void Mat2HObject(Mat mat, out HObject image)
        {
            using (Mat rgb = new Mat())
            using (Mat data = new Mat())
            {
                // Four-channel input loses its alpha here and becomes three-channel RGB; one- and
                // two-channel data is copied as is.
                if (mat.Channels() == 4)
                {
                    Cv2.CvtColor(mat, rgb, ColorConversionCodes.BGRA2RGB);
                }
                else if (mat.Channels() == 3)
                {
                    Cv2.CvtColor(mat, rgb, ColorConversionCodes.BGR2RGB);
                }
                else
                {
                    mat.CopyTo(rgb);
                }
                // Pixel data always crosses as 32-bit floats. The last constructor argument marks
                // the image as real only when the source depth is not 8-bit, so 8-bit input comes
                // back as a byte image.
                rgb.ConvertTo(data, MatType.CV_32FC(rgb.Channels()));
                var part = new HImagePart(data.Width, data.Height, data.Channels(), mat.Depth() != MatType.CV_8U);
                Marshal.Copy(data.Data, part.Data, 0, part.Data.Length);
                image = HObject.CreateImage(part);
            }
        }

        public static void HObject2Mat(HObject image, out Mat mat)
        {
            HImagePart part = image.GetImagePart();
            using (Mat data = new Mat(part.Height, part.Width, MatType.CV_32FC(part.Channels)))
            using (Mat converted = new Mat())
            {
                Marshal.Copy(part.Data, 0, data.Data, part.Data.Length);
                // The float buffer is narrowed back to 8-bit unless the part is real, and only
                // three-channel images are swapped back to BGR.
                data.ConvertTo(converted, part.IsReal ? MatType.CV_32FC(part.Channels) : MatType.CV_8UC(part.Channels));
                mat = new Mat();
                if (part.Channels == 3)
                {
                    Cv2.CvtColor(converted, mat, ColorConversionCodes.RGB2BGR);
                }
                else
                {
                    converted.CopyTo(mat);
                }
            }
        }

        /// <summary>
        /// HObject、Mat 或 Bitmap 转为 HObject,其他为 null
        /// </summary>
        public static HObject ToHObject(object image)
        {
            // An HObject is returned as is and Mat or Bitmap is converted; any other input,
            // including null, yields null because of the as cast.
            HObject hImage = image as HObject;
            if (image is Mat mat)
            {
                Mat2HObject(mat, out hImage);
            }
            else if (image is Bitmap bitmap)
            {
                Bitmap2HObject(bitmap, out hImage);
            }
            return hImage;
        }

        public static void Bitmap2HObject(Bitmap bmp, out HObject image)
        {
            image = HObject.CreateImage(HImagePart.FromBitmap(bmp));
        }

        public static void HObject2Bitmap(HObject image, out Bitmap bmp)
        {
            bmp = image.GetImagePart().ToBitmap();
        }
        #endregion
        #region 找线
        /// <summary>
        /// 拟合点的最佳直线(主方向),再去掉离直线最远的 ignoreNum 个点,用其余的点重新拟合;
        /// 端点为留下的第一个和最后一个点在直线上的投影;点数少于 2 或 ignoreNum + 2 时输出为空
        /// </summary>
        public static void pts_to_best_line(out HObject line, HTuple rows, HTuple cols, HTuple ignoreNum,
            out HTuple row1, out HTuple col1, out HTuple row2, out HTuple col2)
        {
            double[] r = rows.DArr, c = cols.DArr;
            HOperatorSet.GenEmptyObj(out line);
            row1 = new HTuple();
            col1 = new HTuple();
            row2 = new HTuple();
            col2 = new HTuple();
            // At least two points must remain after dropping ignoreNum. With 5 points, ignoreNum 3
            // keeps 2 points, while ignoreNum 4 returns empty outputs.
            if (r.Length < Math.Max(2, ignoreNum.I + 2))
            {
                return;
            }
            double mr = r.Average(), mc = c.Average();
            double srr = r.Sum(v => (v - mr) * (v - mr)), scc = c.Sum(v => (v - mc) * (v - mc));
            double src = r.Select((v, i) => (v - mr) * (c[i] - mc)).Sum();
            // This is the principal-axis angle of the point covariance. For points (0,0), (1,1)
            // and (2,2), srr = scc = src = 2, so atan2(4, 0) = π/2 and theta is π/4, giving the
            // direction (0.707, 0.707).
            double theta = 0.5 * Math.Atan2(2 * src, scc - srr);
            double dc = Math.Cos(theta), dr = Math.Sin(theta);
            if (ignoreNum.I > 0)
            {
                // Points are ranked by perpendicular distance to the line through the mean. The
                // kept indices are then restored to input order, so the endpoints still come from
                // the first and last kept points.
                int[] kept = Enumerable.Range(0, r.Length).OrderBy(i => Math.Abs((c[i] - mc) * dr - (r[i] - mr) * dc))
                    .Take(r.Length - ignoreNum.I).OrderBy(i => i).ToArray();
                // A single recursive call with ignoreNum 0 refits on the kept points and fills all
                // outputs.
                pts_to_best_line(out line, kept.Select(i => r[i]).ToArray(), kept.Select(i => c[i]).ToArray(), 0, out row1, out col1, out row2, out col2);
                return;
            }
            // t1 and t2 are the projections of the first and last points onto the direction, so
            // the endpoints are their foot points on the line.
            double t1 = (c[0] - mc) * dc + (r[0] - mr) * dr;
            double t2 = (c[c.Length - 1] - mc) * dc + (r[r.Length - 1] - mr) * dr;
            row1 = mr + t1 * dr;
            col1 = mc + t1 * dc;
            row2 = mr + t2 * dr;
            col2 = mc + t2 * dc;
            HOperatorSet.GenContourPolygonXld(out line, new[] { row1.D, row2.D }, new[] { col1.D, col2.D });
        }

        /// <summary>
        /// 沿线段均匀放置的卡尺区域(与找线工具相同):长 detectHeight 横跨线段,宽 detectWidth;
        /// 只用于预览,不检测边缘,image 可为 null,resultRow 和 resultColumn 为空
        /// </summary>
        public static void GetRakeRegions(HObject image, out HObject regions, HTuple elements, HTuple detectHeight, HTuple detectWidth,
            HTuple sigma, HTuple threshold, HTuple transition, HTuple select, HTuple row1, HTuple column1, HTuple row2, HTuple column2,
            out HTuple resultRow, out HTuple resultColumn)
        {
            HOperatorSet.GenEmptyObj(out regions);
            resultRow = new HTuple();
            resultColumn = new HTuple();
            // For a horizontal segment (row2 = row1, column2 > column1), phi is atan2(-1, 0) =
            // -π/2. The rectangle's first semi-axis, detectHeight/2, therefore runs across the
            // segment.
            double phi = Math.Atan2(-(column2.D - column1.D), -(row2.D - row1.D));
            for (int i = 0; i < elements.I; i++)
            {
                // Rectangles sit at fractions (i+1)/(elements+1), which for 3 elements are 0.25,
                // 0.5 and 0.75, so none lies on an endpoint. A count of zero or less leaves
                // regions empty.
                double t = (i + 1.0) / (elements.I + 1);
                HOperatorSet.GenRectangle2(out HObject rectangle, row1.D + t * (row2.D - row1.D), column1.D + t * (column2.D - column1.D),
                    phi, detectHeight.D / 2, detectWidth.D / 2);
                regions = regions.ConcatObj(rectangle);
            }
        }
        #endregion

        #region 点云
        /// <summary>
        /// 深度图转为点云:每个有效像素(非 0 的有限值)一个点,x 为列,y 为行,z 为像素值
        /// </summary>
        public static void DeepImage2PointsCloud(HObject depthImage, out HTuple objectModel3D)
        {
            HImagePart image = depthImage.GetImagePart();
            var x = new List<double>();
            var y = new List<double>();
            var z = new List<double>();
            for (int r = 0; r < image.Height; r++)
            {
                for (int c = 0; c < image.Width; c++)
                {
                    float v = image[r, c];
                    // Zero counts as no data, just like NaN and infinity.
                    if (v != 0 && !float.IsNaN(v) && !float.IsInfinity(v))
                    {
                        x.Add(c);
                        y.Add(r);
                        z.Add(v);
                    }
                }
            }
            HOperatorSet.GenObjectModel3dFromPoints(x.ToArray(), y.ToArray(), z.ToArray(), out objectModel3D);
        }

        /// <summary>
        /// 点云转为 real 深度图:宽高为最大的 x、y 加 1,没有点的像素为 0
        /// </summary>
        public static void PointsCloud2DeepImage(HTuple objectModel3D, out HObject depthImage)
        {
            GetPoints(objectModel3D, out double[] x, out double[] y, out double[] z);
            // DefaultIfEmpty(-1) makes an empty cloud give width and height 0. Math.Round rounds
            // halves to even, so 2.5 becomes 2.
            var image = new HImagePart((int)Math.Round(x.DefaultIfEmpty(-1).Max()) + 1, (int)Math.Round(y.DefaultIfEmpty(-1).Max()) + 1, 1, true);
            for (int i = 0; i < x.Length; i++)
            {
                int c = (int)Math.Round(x[i]), r = (int)Math.Round(y[i]);
                // Points with negative coordinates are skipped, because the image is not shifted
                // to the minimum.
                if (c >= 0 && r >= 0)
                {
                    // When several points round to the same pixel, the last one wins.
                    image[r, c] = (float)z[i];
                }
            }
            depthImage = HObject.CreateImage(image);
        }

        public static void DispImage(HObject image, HWindow window)
        {
            window.DispObj(image);
        }

        /// <summary>
        /// 三维显示需要渲染器,这里只从上方看:点的 z 为灰度,图像最长边为 512 像素;返回给定的位姿
        /// </summary>
        public static void visualize_object_model_3d(HTuple windowHandle, HTuple objectModel3D, HTuple camParam, HTuple poseIn,
            HTuple genParamName, HTuple genParamValue, HTuple title, HTuple label, HTuple information, out HTuple poseOut)
        {
            // The given pose is passed back unchanged, and nothing in this view alters it.
            poseOut = poseIn;
            GetPoints(objectModel3D, out double[] x, out double[] y, out double[] z);
            if (x.Length == 0)
            {
                return;
            }
            double minX = x.Min(), minY = y.Min();
            // The longer extent is scaled to 511, so indices span 0 to 511. A 100 by 50 spread
            // gives scale 5.11 and an image of 512 by 256. The 1e-9 floor avoids division by zero
            // when all points coincide.
            double scale = 511 / Math.Max(Math.Max(x.Max() - minX, y.Max() - minY), 1e-9);
            var image = new HImagePart((int)((x.Max() - minX) * scale) + 1, (int)((y.Max() - minY) * scale) + 1, 1, true);
            // The background is filled with the smallest z, so it shows as the lowest value.
            image.Data = Enumerable.Repeat((float)z.Min(), image.Data.Length).ToArray();
            // 每个点画成边长为比例的方块,放大时点之间不留空
            int size = (int)Math.Ceiling(scale);
            for (int i = 0; i < x.Length; i++)
            {
                // Points drawn later overwrite earlier squares where they overlap.
                int r0 = (int)((y[i] - minY) * scale), c0 = (int)((x[i] - minX) * scale);
                for (int r = r0; r < Math.Min(r0 + size, image.Height); r++)
                {
                    for (int c = c0; c < Math.Min(c0 + size, image.Width); c++)
                    {
                        image[r, c] = (float)z[i];
                    }
                }
            }
            HOperatorSet.DispObj(HObject.CreateImage(image), windowHandle);
        }

        private static void GetPoints(HTuple objectModel3D, out double[] x, out double[] y, out double[] z)
        {
            // Each coordinate is read separately, and the three arrays are used as parallel,
            // index-aligned lists.
            HOperatorSet.GetObjectModel3dParams(objectModel3D, "point_coord_x", out HTuple tx);
            HOperatorSet.GetObjectModel3dParams(objectModel3D, "point_coord_y", out HTuple ty);
            HOperatorSet.GetObjectModel3dParams(objectModel3D, "point_coord_z", out HTuple tz);
            x = tx.DArr;
            y = ty.DArr;
            z = tz.DArr;
        }
        #endregion
    }
}
