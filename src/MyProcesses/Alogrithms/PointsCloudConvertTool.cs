/*
 * Converts a HALCON input between a depth-image HObject and a point-cloud HTuple, with both
 * formats taken from string parameters parsed into ImageType. TAlgorithmMain first checks the
 * input and both formats. It then dispatches on the input format and the output format, either
 * copying the input or calling the TAlgorithm conversion helpers, and stores the result under
 * "ConvertImage". Every failing exit sets Msg and Result to false. The finally block then writes a
 * null "ConvertImage" and sets bCompleted on every path, early returns included.
 */
using HalconDotNet;
using System;


namespace MyProcesses.Alogrithms
{
    public class PointsCloudConvertTool : TAlgorithm
    {
        public enum ImageType
        {
            DeepImage,
            PointsCloud
        }
        public PointsCloudConvertTool()
        {
            strProcessClass = "MyProcesses.Alogrithms.PointsCloudConvertTool";
            strProcessName = "点云转换工具";
            // These defaults must spell ImageType member names exactly, because Enum.TryParse
            // without the ignore-case flag is case-sensitive.
            Params.Inputs.Add("输入格式", "DeepImage");
            Params.Inputs.Add("输出格式", "PointsCloud");

            Params.Inputs.Add("是否后处理", false);

        }

        public override void TAlgorithmMain()
        {


            try
            {
                // This check comes before Record is replaced, so a null input leaves Record as it
                // was.
                if (InputImage == null)
                {
                    Msg = "输入图片为空";
                    Result = false;
                    return;
                }

                Record = new ObjectRecord();
                bool bPostProcess = Convert.ToBoolean(Params.Inputs["是否后处理"]);
                // Enum.TryParse also accepts numeric strings, so a value like "5" parses into an
                // undefined ImageType and is rejected only by the default branches below.
                if (!Enum.TryParse(ProcessParams.ConvertToString(Params.Inputs["输入格式"]), out ImageType inputFormat))
                {
                    Msg = "输入格式不存在";
                    Result = false;
                    return;
                }

                if (!Enum.TryParse(ProcessParams.ConvertToString(Params.Inputs["输出格式"]), out ImageType outputFormat))
                {
                    Msg = "输出格式不存在";
                    Result = false;
                    return;
                }

                switch (inputFormat)
                {
                    case ImageType.DeepImage:
                        // The as cast yields null rather than throwing for a wrong type, which
                        // lets the else branch report the actual runtime type.
                        HObject depthImage = InputImage as HObject;

                        if (depthImage != null)
                        {
                            switch (outputFormat)
                            {
                                case ImageType.DeepImage:
                                    // When the input and output formats match, CopyObj(1, -1)
                                    // copies every object from the first to the last, so the
                                    // output does not hold the input's handle.
                                    OutputImage = depthImage.CopyObj(1, -1);
                                    break;
                                case ImageType.PointsCloud:
                                    TAlgorithm.DeepImage2PointsCloud(depthImage, out HTuple ptsCloud);
                                    OutputImage = ptsCloud;
                                    break;

                                default:
                                    Msg = "不支持的输出格式";
                                    Result = false;
                                    return;
                            }

                        }
                        else
                        {
                            Msg = $"输入图片格式为{InputImage.GetType()},不是HObject深度图格式";
                            Result = false;
                            return;
                        }
                        break;

                    case ImageType.PointsCloud:
                        HTuple ptsCloud_input = InputImage as HTuple;
                        if (ptsCloud_input != null)
                        {
                            switch (outputFormat)
                            {
                                case ImageType.DeepImage:
                                    HObject depthImageOut;
                                    TAlgorithm.PointsCloud2DeepImage(ptsCloud_input, out depthImageOut);
                                    OutputImage = depthImageOut;
                                    break;
                                case ImageType.PointsCloud:
                                    // Clone gives the output its own tuple instead of a reference
                                    // to the input.
                                    OutputImage = ptsCloud_input.Clone();
                                    break;

                                default:
                                    Msg = "不支持的输出格式";
                                    Result = false;
                                    return;
                            }

                        }
                        else
                        {
                            Msg = $"输入图片格式为{InputImage.GetType()},不是HTuple点云图格式";
                            Result = false;
                            return;
                        }
                        break;

                    default:
                        Msg = "不支持的输入格式";
                        Result = false;
                        return;
                }

                //输出结果
                try
                {
                    // Outputs.Add adds or updates the key; a failure here is reported instead of
                    // through the outer catch.
                    Params.Outputs.Add("ConvertImage", OutputImage);
                }
                catch (Exception e)
                {
                    Msg = "生成OutputImage失败,原因是:" + e.ToString();
                    Result = false;
                    return;
                }

                // If Msg already holds the timeout text at this point, a finished conversion still
                // counts as failed.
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
                // The catch clears OutputImage, and finally then publishes null for
                // "ConvertImage".
                Msg = "运行失败,原因是:" + ex.ToString().TrimEnd();
                OutputImage = null;
                Result = false;
            }
            finally
            {
                if (!Result)
                {
                    // On every failing path, the key is overwritten with null, so an image from an
                    // earlier successful run is not left in Outputs.
                    Params.Outputs.Add("ConvertImage", null);
                }
                bCompleted = true;
            }
        }


    }
}
