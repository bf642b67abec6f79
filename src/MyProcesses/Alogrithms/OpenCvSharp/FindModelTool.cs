/*
 * Finds a grayscale template in an image at several rotations and scales, and reports each
 * instance it finds. TAlgorithmMain checks the input, reduces it and converts it to gray. It then
 * derives angle and scale ranges from Params.Inputs and calls MultiAngleTemplateMatch. That method
 * rotates and scales the model image held in ModelID through RotateImageForTemplateMatching,
 * collects every location above the score threshold, and thins overlapping hits with
 * ApplyRotatedNMS and CalculateRotatedOverlap. The kept rectangles become Halcon rectangle records
 * and the CenterX, CenterY, Phi, Score and Count outputs, while Load and Save keep the parameters
 * as JSON and the model image through OModel, in a folder named after the process.
 */
using Newtonsoft.Json;
using OpenCvSharp;
using Point = OpenCvSharp.Point;
using Size = OpenCvSharp.Size;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MyProcesses.Alogrithms.OpenCvSharp
{
    /// <summary>
    /// The model image lives in ModelID and the tuning values in Params.Inputs; each run writes its
    /// matches to Params.Outputs and its shapes to Record.
    /// </summary>
    public class FindModelTool : TAlgorithm
    {
        /// <summary>
        /// Static, so runs of every FindModelTool instance are serialized, not only repeated runs
        /// of one instance.
        /// </summary>
        private static readonly object lockObj = new object();
        /// <summary>
        /// Holds the template image. TAlgorithmMain fails with the no-model message while this
        /// image is null or empty, so CreateModel or Load must fill it before a run.
        /// </summary>
        public OModel ModelID = new OModel();
        public FindModelTool()
        {
            this.strProcessClass = "MyProcesses.Alogrithms.OpenCvSharp.FindModelTool";

            this.strProcessName = "OpenCvSharp_模板匹配工具";

            // Save overwrites this entry with the model type's enum name, and Load parses that
            // name back with Enum.TryParse.
            Params.Inputs.Add("ModelType", ModelType.灰度匹配);

            // Angles are in degrees; with these defaults the search covers -5 to 5.
            Params.Inputs.Add("AngleStart", (double)-5);
            Params.Inputs.Add("AngleExtent", (double)10);
            Params.Inputs.Add("AngleStep", "auto");

            // The run merges the row and column limits: the smaller of the two minima and the
            // smaller of the two maxima give one uniform scale range.
            Params.Inputs.Add("ScaleRMin", (double)0.9);
            Params.Inputs.Add("ScaleRMax", (double)1.1);
            Params.Inputs.Add("ScaleCMin", (double)0.9);
            Params.Inputs.Add("ScaleCMax", (double)1.1);

            // MinScore is the normalized correlation a location must reach. MaxOverlap is the
            // overlap ratio above which a weaker match next to a stronger one is dropped.
            Params.Inputs.Add("MinScore", (double)0.5);
            Params.Inputs.Add("NumMatches", (int)0);
            Params.Inputs.Add("MaxOverlap", (double)0.2);
            Params.Inputs.Add("SubPixel", "none");
            Params.Inputs.Add("NumLevels", (int)0);
            // Greediness divides both the angle extent and the scale range into steps, so larger
            // values search more angles and more scales.
            Params.Inputs.Add("Greediness", (int)2);

            Params.Inputs.Add("ResultType", "");
            // Accepted range for the number of matches; a count outside it fails the run and marks
            // every record false.
            Params.Inputs.Add("MinCount", 0);
            Params.Inputs.Add("MaxCount", 9999);
            // The outputs start as lists; after a failed run the finally block replaces each of
            // them with the integer 0.
            Params.Outputs.Add("CenterX", new List<double>());
            Params.Outputs.Add("CenterY", new List<double>());
            Params.Outputs.Add("Phi", new List<double>());
            Params.Outputs.Add("Score", new List<double>());
            Params.Outputs.Add("Count", (int)0);
        }

        /// <summary>
        /// Runs one search. Every exit, including the early returns, passes through the finally
        /// block, which sets bCompleted and zeroes the outputs when Result is false.
        /// </summary>
        public override void TAlgorithmMain()
        {
            lock (lockObj)
            {
                try
                {
                    if (InputImage == null)
                    {
                        this.Msg = "输入图片为空";
                        Result = false;
                        return;
                    }
                    if (!(InputImage is Mat))
                    {
                        this.Msg = "输入图片格式不为Mat";
                        Result = false;
                        return;
                    }
                    object InputImageReduced = null;
                    // ReduceDomainImage fills InputImageReduced, and the rest of the run works on
                    // that reduced image rather than on InputImage.
                    if (!ReduceDomainImage(InputImage, ref InputImageReduced))
                    {
                        this.Msg = "裁剪区域失败";
                        Result = false;
                        return;
                    }

                    Mat mat = InputImageReduced as Mat;

                    try
                    {
                        //把mat转换为灰度图
                        if (mat.Channels() != 1)
                        {
                            // Converts in place. If CvtColor throws, the catch below reports that
                            // the conversion failed.
                            Cv2.CvtColor(mat, mat, ColorConversionCodes.BGR2GRAY);
                        }
                        // This second check catches a conversion that still left more than one
                        // channel.
                        if (mat.Channels() != 1)
                        {
                            this.Msg = "输入图片不为灰度图";
                            Result = false;
                            return;
                        }
                    }
                    catch
                    {
                        this.Msg = "输入图片不为灰度图且转换失败";
                        Result = false;
                        return;
                    }

                    // Matching needs a non-empty model image, and Width and Height below are read
                    // from it.
                    if (this.ModelID.hoImage == null || this.ModelID.hoImage.Empty())
                    {
                        this.Msg = "未创建模板";
                        this.Result = false;
                        return;
                    }

                    // A fresh record for each run, so shapes from a previous run are not carried
                    // over.
                    this.Record = new ObjectRecord();
                    //从Model中获取参数  
                    ModelType modelType = this.ModelID.Type;
                    int width = this.ModelID.Width;
                    int height = this.ModelID.Height;

                    double angleStart = Convert.ToDouble(Params.Inputs["AngleStart"]);
                    double angleExtent = Convert.ToDouble(Params.Inputs["AngleExtent"]);

                    double minScore = Convert.ToDouble(Params.Inputs["MinScore"]);
                    int numMatch = ProcessParams.ConvertToInt32(Params.Inputs["NumMatches"]);
                    double maxOverlap = Convert.ToDouble(Params.Inputs["MaxOverlap"]);
                    string subPixel = ProcessParams.ConvertToString(Params.Inputs["SubPixel"]);
                    string numLevels = ProcessParams.ConvertToString(Params.Inputs["NumLevels"]);
                    double greediness = Convert.ToDouble(Params.Inputs["Greediness"]);

                    double scaleRMin = Convert.ToDouble(Params.Inputs["ScaleRMin"]);
                    double scaleRMax = Convert.ToDouble(Params.Inputs["ScaleRMax"]);
                    double scaleCMin = Convert.ToDouble(Params.Inputs["ScaleCMin"]);
                    double scaleCMax = Convert.ToDouble(Params.Inputs["ScaleCMax"]);

                    // Example with the defaults: min(0.9, 0.9) = 0.9 and min(1.1, 1.1) = 1.1, so
                    // the step is (1.1 - 0.9) / 2 = 0.1 and the scales are nominally 0.9, 1.0 and
                    // 1.1. With ScaleRMax 1.2 and ScaleCMax 1.1, the upper end is still 1.1.
                    double scaleStepMin = scaleCMin > scaleRMin ? scaleRMin : scaleCMin;
                    double scaleStepMax = scaleCMax > scaleRMax ? scaleRMax : scaleCMax;
                    double scaleStep = (scaleStepMax - scaleStepMin) / greediness;


                    // ApplyRotatedNMS fills scoreList in the same order as rotatedRects, so index
                    // i in both lists refers to one match.
                    List<RotatedRect> rotatedRects = new List<RotatedRect>();
                    List<double> scoreList = new List<double>();

                    // Only the grayscale model kind is handled; any other type fails the run.
                    if (modelType == ModelType.灰度匹配)
                    {
                        // The end angle is start + extent, and the range includes it. With -5 and
                        // 10 at step 5, the angles are -5, 0 and 5.
                        rotatedRects = MultiAngleTemplateMatch(mat, this.ModelID.hoImage,
                        angleStart, angleStart + angleExtent, angleExtent / greediness, scaleStepMin, scaleStepMax, scaleStep, minScore, maxOverlap, scoreList);
                    }

                    else
                    {
                        this.Msg = "不支持的模板";
                        this.Result = false;
                        return;
                    }
                    List<double> rowList = new List<double>();
                    List<double> colList = new List<double>();
                    List<double> angleList = new List<double>();
                    // The rectangle center's X is a column and its Y is a row. The angle is
                    // converted from degrees to radians, so 5 degrees gives about 0.0873.
                    for (int i = 0; i < rotatedRects.Count; i++)
                    {
                        colList.Add(rotatedRects[i].Center.X);
                        rowList.Add(rotatedRects[i].Center.Y);
                        angleList.Add(rotatedRects[i].Angle / 180f * Math.PI);
                        HalconDotNet.HObject img;
                        // The record rectangle uses the model's unrotated, unscaled half sizes,
                        // found by integer division (a width of 101 gives 50), not the enlarged
                        // rotated box that the search used.
                        HalconDotNet.HOperatorSet.GenRectangle2(out img, rowList[i], colList[i], angleList[i], width / 2, height / 2);
                        Record.AddRecord(img);
                    }
                    Params.Outputs["CenterX"] = colList;
                    Params.Outputs["CenterY"] = rowList;
                    Params.Outputs["Phi"] = angleList;
                    Params.Outputs["Score"] = scoreList;
                    // Count is the number of matches; Score holds each match's score.
                    Params.Outputs["Count"] = colList.Count;
                    try
                    {
                        // The output image is the reduced image after gray conversion.
                        this.OutputImage = mat;
                    }
                    catch (Exception e)
                    {
                        this.Msg = "生成OutputImage失败,原因是:" + e.ToString();
                        this.Result = false;

                        return;
                    }
                    //运行时间的检测(被中断的话就不运行)
                    if (Msg == "运行超时")
                    {
                        // Checked after matching: if Msg already holds the timeout text, the run
                        // fails and every record is marked false.
                        Result = false;
                        Record.ChangeAll2False();
                        return;
                    }
                    int MinCount = ProcessParams.ConvertToInt32(Params.Inputs["MinCount"]);
                    int MaxCount = ProcessParams.ConvertToInt32(Params.Inputs["MaxCount"]);
                    // Example: 3 matches with MinCount 1 and MaxCount 2 fail here, while the
                    // defaults 0 and 9999 pass any count up to 9999.
                    if (colList.Count < MinCount || colList.Count > MaxCount)
                    {
                        this.Msg = $"结果个数超出范围({MinCount},{MaxCount})";
                        Record.ChangeAll2False();
                        Result = false;
                        return;
                    }
                    this.Msg = "运行成功";
                    this.Result = true;

                    return;
                }
                catch (Exception e)
                {
                    // Any exception from ReduceDomainImage, the matching or the Halcon calls ends
                    // here, and OutputImage is cleared as well.
                    this.Msg = "运行失败,原因是:" + e.ToString().TrimEnd();
                    this.OutputImage = null;
                    this.Result = false;
                    return;
                }
                finally
                {
                    // On failure the outputs become plain integers 0 instead of lists, so
                    // consumers must handle both types.
                    if (this.Result == false)
                    {
                        Params.Outputs["CenterX"] = 0;
                        Params.Outputs["CenterY"] = 0;
                        Params.Outputs["Phi"] = 0;
                        Params.Outputs["Score"] = 0;
                        Params.Outputs["Count"] = 0;


                    }
                    bCompleted = true;
                }
            }
        }
        /// <summary>
        /// 多角度模板匹配 - 支持不同角度的匹配区域
        /// </summary>
        public static List<RotatedRect> MultiAngleTemplateMatch(Mat source, Mat template,
            double startAngle = 0, double endAngle = 360, double angleStep = 10,
            double scaleStart = 0.5, double scaleEnd = 2.0, double scaleStep = 0.1,
            double threshold = 0.8, double NMS = 0.3, List<double> scores = null)
        {
            // Each scale and angle pair contributes every location above the threshold, one per
            // template-sized area. Overlapping candidates are then reduced to one, and the score
            // of each kept match goes to scores.
            List<MatchResult> allMatches = new List<MatchResult>();

            // 生成角度序列
            double[] angles = GenerateAngleSequence(startAngle, endAngle, angleStep);
            // Angles are in degrees, and each scale multiplies the template's width and height.
            double[] scales = GenerateScaleSequence(scaleStart, scaleEnd, scaleStep);

            // 多尺度和多角度匹配
            foreach (double scale in scales)
            {
                // scaledTemplate is disposed on every path: when its scale is skipped, and after
                // all its angles have been processed.
                Mat scaledTemplate = new Mat();
                // 缩放模板
                if (scale != 1.0)
                {
                    // Size truncates the products, so a 100 by 80 template at scale 0.9 becomes 90
                    // by 72.
                    Cv2.Resize(template, scaledTemplate,
                        new Size(template.Width * scale, template.Height * scale));
                }
                else
                {
                    scaledTemplate.Dispose();
                    // A clone rather than template itself, so the Dispose at the end of the loop
                    // leaves the caller's model image intact.
                    scaledTemplate = template.Clone();
                }

                // 确保缩放后的模板不会大于源图像
                if (scaledTemplate.Width > source.Width || scaledTemplate.Height > source.Height)
                {
                    // A scaled template larger than the source cannot be matched, so this scale is
                    // skipped for all angles.
                    scaledTemplate.Dispose();
                    continue;
                }

                // 多角度匹配
                foreach (double angle in angles)
                {
                    // The rotated template is enlarged to its bounding box with black fill, so it
                    // can exceed the source; that angle is skipped.
                    using (Mat rotatedTemplate = RotateImageForTemplateMatching(scaledTemplate, angle, 1))
                    {
                        // An empty Mat means the rotation failed.
                        if (rotatedTemplate.Empty() || rotatedTemplate.Width > source.Width || rotatedTemplate.Height > source.Height)
                            continue;

                        // 匹配
                        using (Mat result = new Mat())
                        {
                            // Each result pixel is the normalized correlation coefficient, from -1
                            // to 1, of the template placed with its top-left corner there. The
                            // result is (W-w+1) by (H-h+1).
                            Cv2.MatchTemplate(source, rotatedTemplate, result, TemplateMatchModes.CCoeffNormed);

                            // 获取最大匹配位置
                            Cv2.MinMaxLoc(result, out double minVal, out double maxVal,
                                out Point minLoc, out Point maxLoc);

                            // 只保留高质量匹配;每找到一处,抹去它周围模板大小的区域再找下一处
                            while (maxVal >= threshold)
                            {
                                // 创建旋转矩形
                                RotatedRect rotatedRect = new RotatedRect(
                                    new Point2f(maxLoc.X + rotatedTemplate.Width / 2.0f,
                                               maxLoc.Y + rotatedTemplate.Height / 2.0f),
                                    new Size2f(rotatedTemplate.Width, rotatedTemplate.Height),
                                    (float)angle
                                );

                                // The center is maxLoc plus half the rotated template, because
                                // maxLoc is the top-left of the matched window. The stored size is
                                // the enlarged bounding box, not the model size.
                                allMatches.Add(new MatchResult
                                {
                                    RotatedRect = rotatedRect,
                                    Score = maxVal,
                                    Scale = scale,
                                });
                                // Fills a template-sized box centered on the found location with
                                // -1, the lowest correlation value, so the next MinMaxLoc finds a
                                // different peak. The loop ends once the best remaining value is
                                // below threshold. Example: a 60 by 40 rotated template found at
                                // (100, 50) blanks x 70 to 129 and y 30 to 69.
                                Cv2.Rectangle(result, new Rect(maxLoc.X - rotatedTemplate.Width / 2, maxLoc.Y - rotatedTemplate.Height / 2,
                                    rotatedTemplate.Width, rotatedTemplate.Height), Scalar.All(-1), -1);
                                Cv2.MinMaxLoc(result, out minVal, out maxVal, out minLoc, out maxLoc);
                            }
                        }
                    }
                }
                scaledTemplate.Dispose();
            }

            // 应用旋转矩形NMS，避免重复匹配
            return ApplyRotatedNMS(allMatches, NMS, scores);
        }



        /// <summary>
        /// 多尺度角度模板匹配 - 完全并行化版本
        /// </summary>
        public static List<MatchResult> MultiScaleAngleTemplateMatchFullParallel(
            Mat source, Mat template,
            double[] scales, double[] angles, double threshold = 0.8)
        {
            // 使用线程安全的并发包
            ConcurrentBag<MatchResult> allMatches = new ConcurrentBag<MatchResult>();
            // 创建所有缩放和角度组合的并行任务
            var combinations = scales.SelectMany(scale => angles,
                (scale, angle) => new { Scale = scale, Angle = angle });

            // 并行处理所有组合
            Parallel.ForEach(combinations, combination =>
            {
                // Each combination adds at most one match, its best location. No overlap
                // suppression follows, and a combination that throws is skipped without a message.
                try
                {
                    ProcessScaleAngleCombination(source, template,
                        combination.Scale, combination.Angle,
                        threshold, allMatches);
                }
                catch (Exception)
                {
                    // 忽略错误并继续处理
                }
            });

            // ConcurrentBag has no defined order, so the order of the returned list can differ
            // between runs.
            return allMatches.ToList();
        }

        /// <summary>
        /// 处理单个缩放和角度组合
        /// </summary>
        private static void ProcessScaleAngleCombination(Mat source, Mat template,
            double scale, double angle,
            double threshold, ConcurrentBag<MatchResult> allMatches)
        {
            // 缩放模板
            Mat scaledTemplate = new Mat();
            // Any exception thrown in the steps below is absorbed by the catch in the caller, and
            // that combination then contributes nothing.
            if (scale != 1.0)
            {
                Cv2.Resize(template, scaledTemplate,
                    new Size( template.Width * scale, template.Height * scale));
            }
            else
            {
                scaledTemplate = template.Clone();
            }

            // 检查尺寸
            if (scaledTemplate.Width > source.Width || scaledTemplate.Height > source.Height)
            {
                scaledTemplate.Dispose();
                return;
            }

            // 旋转模板
            using (Mat rotatedTemplate = RotateImageForTemplateMatching(scaledTemplate, angle, 1))
            {
                if (rotatedTemplate.Empty())
                {
                    scaledTemplate.Dispose();
                    return;
                }

                // 执行模板匹配
                using (Mat result = new Mat())
                {
                    Cv2.MatchTemplate(source, rotatedTemplate, result, TemplateMatchModes.CCoeffNormed);

                    Cv2.MinMaxLoc(result, out double minVal, out double maxVal,
                        out Point minLoc, out Point maxLoc);

                    // 保存符合阈值的结果
                    if (maxVal >= threshold)
                    {
                        // Only the single highest location of this combination is kept; there is
                        // no masking loop as in MultiAngleTemplateMatch.
                        RotatedRect rotatedRect = new RotatedRect(
                            new Point2f(maxLoc.X + rotatedTemplate.Width / 2f,
                                       maxLoc.Y + rotatedTemplate.Height / 2f),
                            new Size2f(rotatedTemplate.Width, rotatedTemplate.Height),
                            (float)angle
                        );

                        allMatches.Add(new MatchResult
                        {
                            RotatedRect = rotatedRect,
                            Score = maxVal,
                            Scale = scale,
                        });
                    }
                    // Disposed inside the using blocks; the early returns above dispose it
                    // themselves.
                    scaledTemplate.Dispose();
                }
            }
        }
        /// <summary>
        /// 为模板匹配旋转图像并扩展边界（类似Halcon的行为）
        /// </summary>
        public static Mat RotateImageForTemplateMatching(Mat template, double angle, double scale = 1.0)
        {
            // An empty input gives an empty output, which callers treat as a skipped angle.
            if (template.Empty()) return new Mat();

            try
            {
                // 计算旋转后的边界框大小
                double angleRad = angle * Math.PI / 180.0;
                double sinAngle = Math.Abs(Math.Sin(angleRad));
                double cosAngle = Math.Abs(Math.Cos(angleRad));

                // 计算扩展后的尺寸（考虑缩放）
                int newWidth = (int)Math.Ceiling((template.Width * cosAngle + template.Height * sinAngle) * scale);
                // Bounding box of the rotated rectangle: a 100 by 100 template at 45 degrees gives
                // ceil(70.71 + 70.71) = 142 in each direction.
                int newHeight = (int)Math.Ceiling((template.Width * sinAngle + template.Height * cosAngle) * scale);

                // 创建扩展的背景图像（使用黑色背景）
                Mat expandedTemplate = new Mat(newHeight, newWidth, template.Type(), Scalar.Black);

                // 将原模板放置在扩展图像的中心
                int offsetX = (newWidth - template.Width) / 2;
                // Integer offsets center the original in the larger canvas; for 142 and 100 the
                // offset is 21.
                int offsetY = (newHeight - template.Height) / 2;
                Rect roi = new Rect(offsetX, offsetY, template.Width, template.Height);

                // expandedROI is a view into expandedTemplate, so CopyTo writes the template
                // pixels into the canvas.
                using (Mat expandedROI = new Mat(expandedTemplate, roi))
                {
                    template.CopyTo(expandedROI);
                }

                // 计算旋转中心（新图像的中心）
                Point2f center = new Point2f(newWidth / 2.0f, newHeight / 2.0f);

                // 创建缩放和旋转矩阵
                using (Mat rotationMatrix = Cv2.GetRotationMatrix2D(center, angle, scale))
                {
                    // 应用仿射变换
                    Mat rotated = new Mat();
                    // Rotates about the canvas center, and in OpenCV a positive angle turns the
                    // image counterclockwise on screen. Corners the rotated template does not
                    // cover stay black, and those black pixels take part in the correlation.
                    Cv2.WarpAffine(expandedTemplate, rotated, rotationMatrix,
                        new Size(newWidth, newHeight),
                        InterpolationFlags.Linear,
                        BorderTypes.Constant,
                        Scalar.Black);

                    // 确保图像类型匹配
                    if (rotated.Type() != template.Type())
                    {
                        // Converts to the template's type when the warp produced a different one,
                        // so the result matches what was passed in.
                        Mat result = new Mat();
                        rotated.ConvertTo(result, template.Type());
                        rotated.Dispose();
                        expandedTemplate.Dispose();
                        return result;
                    }

                    expandedTemplate.Dispose();
                    return rotated;
                }
            }
            catch (Exception)
            {
                // 发生错误时返回空Mat
                return new Mat();
            }
        }

        /// <summary>
        /// 多角度NMS - 考虑旋转矩形的NMS算法
        /// </summary>
        private static List<RotatedRect> ApplyRotatedNMS(List<MatchResult> matches, double overlapThreshold, List<double> scores = null)
        {
            // Greedy suppression: the highest-scoring candidate is kept, every remaining candidate
            // that overlaps it by more than overlapThreshold is removed, and this repeats until no
            // candidates remain. Scores are appended in selection order, so they line up with the
            // returned rectangles.
            List<RotatedRect> selectedRects = new List<RotatedRect>();

            if (matches.Count == 0)
                return selectedRects;

            //选择候选框
            List<MatchResult> candidates = new List<MatchResult>(matches);
            // 按得分从高到低排序
            candidates.Sort((m1, m2) => m2.Score.CompareTo(m1.Score));

            while (candidates.Count > 0)
            {
                var bestMatch = candidates[0];
                selectedRects.Add(bestMatch.RotatedRect);
                scores?.Add(bestMatch.Score);
                candidates.RemoveAt(0);

                // 移除与最佳框重叠度高的框
                for (int i = candidates.Count - 1; i >= 0; i--)
                {
                    // Iterating backwards keeps indices valid while removing. Example with
                    // threshold 0.2: of two candidates overlapping the best by 0.5 and 0.1, only
                    // the first is removed.
                    double overlap = CalculateRotatedOverlap(bestMatch.RotatedRect, candidates[i].RotatedRect);
                    if (overlap > overlapThreshold)
                    {
                        candidates.RemoveAt(i);
                    }
                }
            }

            return selectedRects;
        }
        /// <summary>
        /// 计算两个旋转矩形的重叠度
        /// </summary>
        private static double CalculateRotatedOverlap(RotatedRect rect1, RotatedRect rect2)
        {
            // Intersection over union, measured by drawing both rectangles into pixel masks. The
            // result lies in 0 to 1 and is approximate, because corners are truncated to whole
            // pixels and edge pixels are counted.
            Point2f[] points1 = rect1.Points();
            Point2f[] points2 = rect2.Points();

            // 在两个矩形共同的外接范围内绘制
            Point2f[] allPoints = points1.Concat(points2).ToArray();
            // Shifting by the smallest corner coordinates puts both polygons inside a mask that
            // covers their joint bounding box; the +1 keeps the far edge inside.
            float offsetX = allPoints.Min(p => p.X);
            float offsetY = allPoints.Min(p => p.Y);
            int maskWidth = (int)Math.Ceiling(allPoints.Max(p => p.X) - offsetX) + 1;
            int maskHeight = (int)Math.Ceiling(allPoints.Max(p => p.Y) - offsetY) + 1;

            // 为了简化，我们使用掩模方法计算重叠
            using (Mat mask1 = new Mat(maskHeight, maskWidth, MatType.CV_8UC1, Scalar.Black))
            using (Mat mask2 = new Mat(maskHeight, maskWidth, MatType.CV_8UC1, Scalar.Black))
            {
                // 绘制矩形掩模
                Point[] poly1 = points1.Select(p => new Point(p.X - offsetX, p.Y - offsetY)).ToArray();
                Cv2.FillConvexPoly(mask1, poly1, Scalar.White);

                Point[] poly2 = points2.Select(p => new Point(p.X - offsetX, p.Y - offsetY)).ToArray();
                Cv2.FillConvexPoly(mask2, poly2, Scalar.White);

                using (Mat intersection = new Mat())
                {
                    Cv2.BitwiseAnd(mask1, mask2, intersection);
                    double intersectionArea = Cv2.CountNonZero(intersection);
                    // Example: two 10 by 10 squares offset by 5 pixels horizontally give an
                    // intersection of about 50 pixels and a union of about 150, so roughly 0.33,
                    // which is above the default MaxOverlap of 0.2.
                    double unionArea = Cv2.CountNonZero(mask1) + Cv2.CountNonZero(mask2) - intersectionArea;

                    return intersectionArea / unionArea;
                }
            }
        }

        // 生成角度序列
        private static double[] GenerateAngleSequence(double start, double end, double step)
        {
            // A zero or negative step returns only the start value, which also keeps the loop from
            // running without end. If start is greater than end with a positive step, the array is
            // empty and no angle is searched.
            if (step <= 0)
                return new double[] { start };
            var angles = new List<double>();
            for (double angle = start; angle <= end; angle += step)
            {
                angles.Add(angle);
            }
            return angles.ToArray();
        }

        // 生成尺度序列
        private static double[] GenerateScaleSequence(double start, double end, double step)
        {
            // A non-positive step gives only the start scale. This happens when greediness divides
            // an empty range: if all scale limits are 1.0, the step is 0 and 1.0 is the single
            // scale.
            if (step <= 0)
                return new double[] { start };
            var scales = new List<double>();
            // As in the angle range, the end scale is inclusive, so rounding in the additions
            // decides whether it is reached.
            for (double scale = start; scale <= end; scale += step)
            {
                scales.Add(scale);
            }
            return scales.ToArray();
        }
        /// <summary>
        /// Stores a clone of Template as the model image and sets the type to the single grayscale
        /// kind; the result depends only on Template. A null or empty Template leaves an empty
        /// model, which TAlgorithmMain reports as no model. The image is stored as given, without
        /// the gray conversion that OModel.Load applies.
        /// </summary>
        public bool CreateModel(Mat Template, ModelType modelType = ModelType.灰度匹配,
                                      string NumLevels = "auto",
                                      double AngleStart = -5, double AngleExtent = 10, string AngleStep = "auto",
                                      double ScaleRMin = 0.9, double ScaleRMax = 1.1, string ScaleRStep = "auto",
                                      double ScaleCMin = 1.1, double ScaleCMax = 0.9, string ScaleCStep = "auto",
                                      string Optimization = "none", string Metric = "ignore_local_polarity",
                                      string Contrast = "auto", int MinContrast = 10)
        {
            try
            {
                if (Template == null || Template.Empty())
                {
                    Template =new Mat();
                }
                this.ModelID.hoImage = Template.Clone();

                this.ModelID.Type = ModelType.灰度匹配;
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// There is only one model kind. Its name is what Save writes to the ModelType input and
        /// what Load parses back.
        /// </summary>
        public enum ModelType
        {
            灰度匹配 = 0,
        }
        /// <summary>
        /// Resolves the given .json path to a folder named after the file. For .\Models\Tool1.json,
        /// the JSON read is &lt;startup folder&gt;\Models\Tool1\Tool1.json and the process name
        /// becomes Tool1.
        /// </summary>
        public override bool Load(string fullPath)
        {
            try
            {
                if (string.IsNullOrEmpty(fullPath))
                {
                    return false;
                }
                // A Contains test, so any path that holds .json anywhere passes.
                if (!fullPath.Contains(".json"))
                {
                    return false;
                }
                if (fullPath.StartsWith(@".\") && fullPath.Length >= 2)
                {
                    fullPath = Path.Combine(Application.StartupPath, fullPath.Substring(2));
                }

                string dirPath = Path.GetDirectoryName(fullPath);
                strProcessName = Path.GetFileNameWithoutExtension(fullPath);
                fullPath = Path.Combine(dirPath, strProcessName, strProcessName + ".json");


                // With no saved JSON, a new model is created and the parameters and model image
                // are saved straight away. True is returned whatever those saves return.
                if (!File.Exists(fullPath))
                {
                    ModelID = new OModel(fullPath, ModelType.灰度匹配, strProcessName);
                    Save(dirPath);
                    ModelID.Save(fullPath, ModelID.Type);

                    return true;
                }

                string jsonString = string.Empty;
                using (StreamReader reader = new StreamReader(fullPath, Encoding.UTF8))
                {
                    jsonString = reader.ReadToEnd();
                    reader.Close();
                }

                // Replaces the whole Params object, including the defaults set in the constructor.
                Params = JsonConvert.DeserializeObject<ProcessParams>(jsonString);

                if (Params == null)
                {
                    return false;
                }
                Params.FixDeserializedData();
                this.strProcessName = Path.GetFileNameWithoutExtension(fullPath);
                ModelType modelType;
                // Save writes ModelType as the enum's name, and TryParse reads that name back
                // here.
                if (!Enum.TryParse<ModelType>(Params.Inputs["ModelType"].ToString(), out modelType))
                {
                    return false;
                }
                // Loads Tool1.bmp from beside the JSON; a missing or unreadable image makes the
                // whole Load fail.
                if (!ModelID.Load(fullPath, modelType))
                {
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Writes into a subfolder named after the process. For base folder D and name Tool1,
        /// base.Save gets D\Tool1 and the model image goes to D\Tool1\Tool1.bmp, the same layout
        /// Load reads.
        /// </summary>
        public override bool Save(string filePath)
        {
            try
            {
                filePath = Path.Combine(filePath, this.strProcessName);
                // Add replaces the ModelType set in the constructor with the model's type.
                Params.Inputs.Add("ModelType", ModelID.Type.ToString());
                if (!base.Save(filePath))
                {
                    return false;
                }
                // OModel.Save uses the .json path only for its folder and file name; what it
                // writes is the .bmp image.
                if (!ModelID.Save(Path.Combine(filePath, this.strProcessName + ".json"), ModelID.Type))
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        // 旋转矩形匹配结果
        public class MatchResult
        {
            /// <summary>
            /// Scale is recorded for each candidate, but only RotatedRect and Score come out of
            /// ApplyRotatedNMS.
            /// </summary>
            public RotatedRect RotatedRect { get; set; }
            public double Score { get; set; }
            public double Scale { get; set; }
        }
    }
}
