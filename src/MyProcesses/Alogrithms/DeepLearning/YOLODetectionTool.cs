/*
 * Runs a YOLO ONNX model on the input image. Input that is not a Mat is converted through an
 * HObject. The image is turned into a square blob of the configured input size and passed through
 * Forward, which subclasses can override. The output is decoded with image-to-input ratios and the
 * two thresholds. The detections then fill six parallel output lists, a Count, and one labelled
 * box per detection in Record. The network is cached across runs by model path. The finally block
 * calls InitOutputs whenever Result is false and always sets bCompleted.
 */
using HalconDotNet;
using MyDeepLearning;
using OpenCvSharp;
using OpenCvSharp.Dnn;
using System;
using System.Collections.Generic;
using System.IO;

namespace MyProcesses.Alogrithms.DeepLearning
{
    /// <summary>
    /// YOLO 推理工具:用 OpenCvSharp 的 Dnn 运行 ONNX 模型,输出框的中心和大小、类别、得分和个数
    /// </summary>
    public class YOLODetectionTool : TAlgorithm
    {
        /// <summary>
        /// The loaded network and the path it came from. The network is reloaded only when the path
        /// changes.
        /// </summary>
        private Net net;
        private string netPath = "";

        public YOLODetectionTool()
        {
            strProcessClass = "MyProcesses.Alogrithms.DeepLearning.YOLODetectionTool";
            strProcessName = "YOLO推理工具";
            // These keys are read by name in TAlgorithmMain, so a renamed key must be renamed in
            // both places.
            Params.Inputs.Add("模型路径", "");
            Params.Inputs.Add("输入尺寸", 640);
            Params.Inputs.Add("置信度阈值", 0.25);
            Params.Inputs.Add("NMS阈值", 0.45);
            InitOutputs();
        }

        private void InitOutputs()
        {
            // Entry i of every list belongs to the same detection, and Count is the length of the
            // lists.
            Params.Outputs.Add("CenterX", new List<double>());
            Params.Outputs.Add("CenterY", new List<double>());
            Params.Outputs.Add("Width", new List<double>());
            Params.Outputs.Add("Height", new List<double>());
            Params.Outputs.Add("ClassId", new List<double>());
            Params.Outputs.Add("Score", new List<double>());
            Params.Outputs.Add("Count", 0);
        }

        /// <summary>
        /// 运行模型,返回它的输出
        /// </summary>
        protected virtual Mat Forward(string modelPath, Mat blob)
        {
            // The network is loaded on the first call or when the path changes, and the old one is
            // released first. Clearing the field before loading means a failed load leaves nothing
            // stale behind.
            if (net == null || netPath != modelPath)
            {
                net?.Dispose();
                net = null;
                net = CvDnn.ReadNetFromOnnx(modelPath);
                netPath = modelPath;
            }
            // The input must be set before Forward, which runs the network and returns its output.
            net.SetInput(blob);
            return net.Forward();
        }

        public override void TAlgorithmMain()
        {
            try
            {
                string modelPath = ProcessParams.ConvertToString(Params.Inputs["模型路径"]);
                // A missing model file fails early, before any image work or model loading.
                if (!File.Exists(modelPath))
                {
                    Msg = $"模型文件不存在:{modelPath}";
                    Result = false;
                    return;
                }
                // Only non-null, non-Mat inputs are converted. A null input stays null and is
                // rejected below.
                Mat image = InputImage as Mat;
                if (InputImage != null && image == null)
                {
                    HObject2Mat(ToHObject(InputImage), out image);
                }
                if (image == null || image.Empty())
                {
                    Msg = "输入图片为空";
                    Result = false;
                    return;
                }
                int inputSize = ProcessParams.ConvertToInt32(Params.Inputs["输入尺寸"]);
                List<YoloDetection> detections;
                // The blob and the raw output are disposed once decoding ends. The detections keep
                // plain values only.
                using (Mat blob = YoloInference.CreateBlob(image, inputSize))
                using (Mat output = Forward(modelPath, blob))
                {
                    // The ratios are image size over input size. For example, a 1280x960 image
                    // with input size 640 gives 2.0 and 1.5. Both thresholds are converted to
                    // float.
                    detections = YoloInference.Decode(output, (double)image.Width / inputSize, (double)image.Height / inputSize,
                        Convert.ToSingle(Params.Inputs["置信度阈值"]), Convert.ToSingle(Params.Inputs["NMS阈值"]));
                }

                var record = new MsgRecord();
                foreach (YoloDetection d in detections)
                {
                    // Draws an axis-aligned box from the half width and half height. Halcon takes
                    // row before column.
                    HOperatorSet.GenRectangle2(out HObject box, d.CenterY, d.CenterX, 0, d.Width / 2, d.Height / 2);
                    // The label reads "class:score" with two decimals and sits at the box's
                    // top-left corner. For example, centre (100,50) and size 40x20 put it at row
                    // 40, column 80.
                    record.AddRecord($"{d.ClassId}:{d.Score:F2}", d.CenterY - d.Height / 2, d.CenterX - d.Width / 2, box, true);
                }
                Record = record;
                // ConvertAll builds new lists that replace the earlier output objects.
                Params.Outputs["CenterX"] = detections.ConvertAll(d => d.CenterX);
                Params.Outputs["CenterY"] = detections.ConvertAll(d => d.CenterY);
                Params.Outputs["Width"] = detections.ConvertAll(d => d.Width);
                Params.Outputs["Height"] = detections.ConvertAll(d => d.Height);
                Params.Outputs["ClassId"] = detections.ConvertAll(d => (double)d.ClassId);
                Params.Outputs["Score"] = detections.ConvertAll(d => (double)d.Score);
                Params.Outputs["Count"] = detections.Count;
                // The output is the Mat actually used, which may be the converted copy rather than
                // the original input.
                OutputImage = image;
                if (Msg == "运行超时")
                {
                    Result = false;
                    return;
                }
                Msg = "运行成功";
                Result = true;
            }
            catch (Exception ex)
            {
                Msg = "运行失败,原因是:" + ex.Message;
                Result = false;
            }
            finally
            {
                // Runs on every exit, including early returns and exceptions.
                if (!Result)
                {
                    InitOutputs();
                }
                bCompleted = true;
            }
        }

        /// <summary>
        /// The network is released after the base class disposes, and the field is cleared so a
        /// later Forward would load it again.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            net?.Dispose();
            net = null;
        }
    }
}
