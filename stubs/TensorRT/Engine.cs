// Stand-in for NVIDIA TensorRT's runtime: TensorRT needs an NVIDIA GPU and cannot be had here.
// The engine file is taken as an ONNX model and run on the CPU by OpenCvSharp's Dnn module, so
// the results are computed from the input.
using OpenCvSharp;
using OpenCvSharp.Dnn;

namespace TensorRT
{
    public sealed class Engine : System.IDisposable
    {
        private readonly Net net;

        public Engine(string enginePath)
        {
            net = CvDnn.ReadNetFromOnnx(enginePath);
        }

        /// <summary>
        /// Runs the engine on one input blob and returns its first output.
        /// </summary>
        public Mat Infer(Mat input)
        {
            net.SetInput(input);
            return net.Forward();
        }

        public void Dispose()
        {
            net.Dispose();
        }
    }
}
