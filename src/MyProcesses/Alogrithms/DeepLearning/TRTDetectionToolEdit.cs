namespace MyProcesses.Alogrithms.DeepLearning
{
    /// <summary>
    /// TensorRT 推理工具的界面,与 YOLO 推理工具相同
    /// </summary>
    public class TRTDetectionToolEdit : YOLODetectionToolEdit
    {
        public TRTDetectionToolEdit(TRTDetectionTool subject = null) : base(subject ?? new TRTDetectionTool())
        {
        }
    }
}
