using OpenCvSharp;
using OpenCvSharp.Dnn;
using Size = OpenCvSharp.Size;
using System.Collections.Generic;

namespace MyDeepLearning
{
    /// <summary>
    /// 一个检测结果:框的中心和大小为原图坐标
    /// </summary>
    public class YoloDetection
    {
        public double CenterX;
        public double CenterY;
        public double Width;
        public double Height;
        public int ClassId;
        public float Score;
    }

    /// <summary>
    /// YOLO 的前处理和后处理。模型输入 [1, 3, 尺寸, 尺寸],输出 [1, 4 + 类别数, 框数]
    /// (每个框为 cx, cy, w, h 和各类别的得分,YOLOv8 的 ONNX 格式)
    /// </summary>
    public static class YoloInference
    {
        /// <summary>
        /// 缩放到模型输入,像素除以 255,BGR 转为 RGB
        /// </summary>
        public static Mat CreateBlob(Mat image, int inputSize)
        {
            using (Mat bgr = new Mat())
            {
                // The model needs three channels, so a grayscale image is expanded to BGR.
                if (image.Channels() == 1)
                {
                    Cv2.CvtColor(image, bgr, ColorConversionCodes.GRAY2BGR);
                }
                else
                {
                    image.CopyTo(bgr);
                }
                // swapRB=true turns BGR into RGB. crop=false stretches to a square without keeping
                // the aspect ratio, so a 1280×720 image at inputSize 640 needs scaleX 2 and scaleY
                // 1.125.
                return CvDnn.BlobFromImage(bgr, 1 / 255.0, new Size(inputSize, inputSize), new Scalar(), true, false);
            }
        }

        /// <summary>
        /// 取每个框得分最高的类别,滤掉低于置信度阈值的框,再做非极大值抑制;scale 把模型坐标换算为原图坐标
        /// </summary>
        public static List<YoloDetection> Decode(Mat output, double scaleX, double scaleY, float confThreshold, float nmsThreshold)
        {
            // rows is 4 plus the class count, for example 84 for 80 classes. count is the number
            // of boxes, for example 8400.
            int rows = output.Size(1), count = output.Size(2);
            var candidates = new List<YoloDetection>();
            // This views [1, rows, count] as a rows×count matrix, so column i holds one box.
            using (Mat table = output.Reshape(1, rows))
            {
                for (int i = 0; i < count; i++)
                {
                    // Starting at MinValue lets the first class always win. With no class rows,
                    // the score stays at MinValue and the box is dropped.
                    var detection = new YoloDetection { Score = float.MinValue };
                    for (int c = 4; c < rows; c++)
                    {
                        float score = table.At<float>(c, i);
                        if (score > detection.Score)
                        {
                            detection.Score = score;
                            detection.ClassId = c - 4;
                        }
                    }
                    // A score equal to the threshold is kept.
                    if (detection.Score < confThreshold)
                    {
                        continue;
                    }
                    detection.CenterX = table.At<float>(0, i) * scaleX;
                    detection.CenterY = table.At<float>(1, i) * scaleY;
                    detection.Width = table.At<float>(2, i) * scaleX;
                    detection.Height = table.At<float>(3, i) * scaleY;
                    candidates.Add(detection);
                }
            }
            // NMSBoxes takes top-left corners. A box with cx 100 and width 40 starts at x 80.
            var boxes = candidates.ConvertAll(d => new Rect2d(d.CenterX - d.Width / 2, d.CenterY - d.Height / 2, d.Width, d.Height));
            CvDnn.NMSBoxes(boxes, candidates.ConvertAll(d => d.Score), confThreshold, nmsThreshold, out int[] indices);
            // The indices point into candidates, not into the model's box columns.
            return new List<int>(indices).ConvertAll(i => candidates[i]);
        }
    }
}
