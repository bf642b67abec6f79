/*
 * Bundles an OpenCvSharp Mat with a Rect and a Point, and formats that point's X and Y as a
 * labelled string.
 */
using OpenCvSharp;
using Point = OpenCvSharp.Point;

namespace MyProcesses.Alogrithms.DeepLearning
{
    public class SplitImageResult
    {
        public Mat Image { get; set; }

        public Point CenterPoint { get; set; }

        public Rect Region { get; set; }

        public string GetCenterInfo()
        {
            return $"中心坐标: ({CenterPoint.X}, {CenterPoint.Y})";
        }
    }
}
