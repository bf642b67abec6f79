/*
 * Reuses the YOLO tool's inputs, blob building, decoding and outputs, and overrides only Forward.
 * The blob is run through a TensorRT Engine instead of OpenCV Dnn. The engine is cached per model
 * path and rebuilt when the path changes. Dispose releases it after the base class.
 */
using OpenCvSharp;
using TensorRT;

namespace MyProcesses.Alogrithms.DeepLearning
{
    /// <summary>
    /// TensorRT 推理工具:与 YOLO 推理工具相同的检测,模型为 TensorRT 引擎文件
    /// </summary>
    public class TRTDetectionTool : YOLODetectionTool
    {
        private Engine engine;
        private string enginePath = "";

        public TRTDetectionTool()
        {
            strProcessClass = "MyProcesses.Alogrithms.DeepLearning.TRTDetectionTool";
            strProcessName = "TensorRT推理工具";
        }

        protected override Mat Forward(string modelPath, Mat blob)
        {
            // The engine is loaded on the first call or when the model path changes, and the
            // previous engine is released first.
            if (engine == null || enginePath != modelPath)
            {
                engine?.Dispose();
                // Clearing the field before loading means a failed load leaves no old engine
                // paired with the new path, so the next call tries again.
                engine = null;
                engine = new Engine(modelPath);
                enginePath = modelPath;
            }
            return engine.Infer(blob);
        }

        public override void Dispose()
        {
            base.Dispose();
            engine?.Dispose();
            engine = null;
        }
    }
}
