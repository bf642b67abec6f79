/*
 * Converts one input image between the three representations this program uses: System.Drawing
 * Bitmap, HALCON HObject and OpenCV Mat. It can then reduce the result to a gray image or to a
 * single RGB or HSV channel. The constructor registers the tool's parameters with their defaults,
 * and TAlgorithmMain reads them back and converts InputImage under a lock. It then passes the
 * converted image through the inherited ReduceDomainImage, post-processes the object that call
 * returns, and publishes that object as OutputImage. Each exit sets Msg and Result, and the
 * finally block marks the run complete whether it succeeded or failed.
 */
using HalconDotNet;
using OpenCvSharp;
using OpenCvSharp.Extensions;
using System;
using System.Drawing;

namespace MyProcesses.Alogrithms
{
    /// <summary>
    /// Tool driven through the TAlgorithm base: inputs come from InputImage and Params.Inputs, and
    /// results go to OutputImage, Msg, Result and bCompleted.
    /// </summary>
    public class OneImageConvertTool:TAlgorithm
    {
        /// <summary>
        /// Registers every parameter TAlgorithmMain reads, so each key must match the lookup there
        /// character for character.
        /// </summary>
        public OneImageConvertTool()
        {
            // Identifies the tool to the host by its full type name and a display name.
            strProcessClass = "MyProcesses.Alogrithms.OneImageConvertTool";
            strProcessName = "单图像处理工具";
            // 添加各种输入参数
            Params.Inputs.Add("输入格式", "Bitmap");
            // The format values are parsed later as ImageType or PixelType names. They must match
            // the enum member names ("Bitmap", "HObject", "Mat", "None", "Gray", "ChannelR" and so
            // on) or the run fails.
            Params.Inputs.Add("输出格式", "HObject");
            Params.Inputs.Add("是否后处理", false);
            Params.Inputs.Add("后处理格式", "Gray");
            // Slope and intercept are read only when post-processing is on and a pixel type other
            // than None is chosen. Only the HObject output branch passes them to ScaleImage.
            Params.Inputs.Add("斜率", 1.0);
            Params.Inputs.Add("截距", 0.0);
        }

        /// <summary>
        /// 主处理方法，负责图像格式的转换和后处理。
        /// </summary>
        public override void TAlgorithmMain()
        {
            // 初始化 HObject 对象
            HObject ho_Image, ho_temp;
            // Both objects start empty so the finally block can dispose them on every path,
            // including the early returns. ho_temp also serves as the out target for channels that
            // are discarded.
            HOperatorSet.GenEmptyObj(out ho_Image);
            HOperatorSet.GenEmptyObj(out ho_temp);
            try
            {
                // 检查输入图片是否为空
                if (InputImage==null)
                {
                    Msg = "输入图片为空";
                    Result = false;
                    return;
                }
                // A fresh record is created before any conversion, so it is reset on every run
                // that gets past the null check.
                Record = new ObjectRecord(null);
                // 从参数中获取输入和输出格式以及后处理格式
                bool bPostprocessing = Convert.ToBoolean(Params.Inputs["是否后处理"]);
                // Enum.TryParse is case-sensitive here. It also accepts numeric text, so "2"
                // parses as Mat. A number with no member, such as "5", parses without error and
                // later falls into a default case as an unsupported format.
                if (!Enum.TryParse(ProcessParams.ConvertToString(Params.Inputs["输入格式"]), out ImageType inputFormat))
                {
                    this.Msg = "输入格式不存在";
                    Result = false;
                    return;
                }
                if (!Enum.TryParse(ProcessParams.ConvertToString(Params.Inputs["输出格式"]), out ImageType outputFormat))
                {
                    this.Msg = "输出格式不存在";
                    Result = false;
                    return;
                }
                // The post-processing type is validated even when post-processing is off, so a bad
                // value fails the run regardless.
                if (!Enum.TryParse(ProcessParams.ConvertToString(Params.Inputs["后处理格式"]), out PixelType postprocessingFormat))
                {
                    this.Msg = "后处理格式不存在";
                    Result = false;
                    return;
                }
                // 获取图像根据输入格式进入锁定以确保线程安全
                lock (InputImage)
                {
                    // 根据输入格式和输出格式转换图像
                    switch (inputFormat)
                    {
                        // The conversion runs inside lock(InputImage) and is serialized only
                        // against other code that locks the same image object. Post-processing
                        // later works on _object after the lock is released. The declared input
                        // format must agree with InputImage's runtime type; a mismatch fails with
                        // the actual type in Msg rather than converting.
                        case ImageType.Bitmap:
                            {
                                if (InputImage is Bitmap bitmap)
                                {
                                    switch (outputFormat)
                                    {
                                        case ImageType.Bitmap:
                                            // Same-format output is a copy, so later steps never
                                            // change the caller's Bitmap.
                                            OutputImage = bitmap.Clone();
                                            break;
                                        case ImageType.HObject:
                                            // Bitmap2HObject is an inherited helper; its result
                                            // becomes OutputImage and is then handed to
                                            // ReduceDomainImage.
                                            Bitmap2HObject(bitmap, out HObject h_Bitmap);
                                            OutputImage = h_Bitmap;
                                            break;
                                        case ImageType.Mat:
                                            OutputImage = BitmapConverter.ToMat(bitmap);
                                            break;
                                        default:
                                            this.Msg = "不支持的输出格式";
                                            this.Result = false;
                                            return;
                                    }
                                    // This break leaves the outer switch on inputFormat, so
                                    // control continues to the cropping step.
                                    break;
                                }
                                else
                                {
                                    // The message names the runtime type, for example
                                    // System.Drawing.Bitmap when the input format says HObject.
                                    this.Msg=$"输入图片格式为{InputImage.GetType()},不是Bitmap格式";
                                    this.Result = false;
                                    return;
                                }
                            }
                        case ImageType.HObject:
                            {
                                HObject h_hObject;
                                if (InputImage is HObject hObject)
                                {
                                    h_hObject = hObject;
                                    switch (outputFormat)
                                    {
                                        case ImageType.Bitmap:

                                            HObject2Bitmap(h_hObject, out Bitmap bitmap);
                                            OutputImage = bitmap;
                                            break;
                                        case ImageType.HObject:
                                            // CopyObj(1, -1) copies every object in the tuple
                                            // starting at HALCON's 1-based index 1, so the output
                                            // does not share the input instance.
                                            OutputImage = h_hObject.CopyObj(1, -1);
                                            break;
                                        case ImageType.Mat:

                                            HObject2Mat(h_hObject, out OpenCvSharp.Mat mat);
                                            OutputImage = mat;
                                            break;
                                        default:
                                            this.Msg = "不支持的输出格式";
                                            this.Result = false;
                                            return;
                                    }
                                    break;
                                }
                                else
                                {
                                    this.Msg = $"输入图片格式为{InputImage.GetType()},不是HObject格式";
                                    this.Result = false;
                                    return;
                                }
                            }
                        case ImageType.Mat:
                            {
                                // This checks for OpenCvSharp's Mat, which the conversions and the
                                // post-processing below assume to be in BGR channel order.
                                if(InputImage is Mat mat)
                                {
                                    switch (outputFormat)
                                    {
                                        case ImageType.Bitmap:
                                            // BitmapConverter builds a new Bitmap from the Mat's
                                            // pixels; the Mat stays with the caller.
                                            OutputImage = BitmapConverter.ToBitmap(mat);
                                            break;
                                        case ImageType.HObject:
                                            Mat2HObject(mat, out HObject h_Mat);
                                            OutputImage = h_Mat;
                                            break;
                                        case ImageType.Mat:
                                            OutputImage = mat.Clone();
                                            break;
                                        default:
                                            this.Msg = "不支持的输出格式";
                                            this.Result = false;
                                            return;
                                    }
                                    break;
                                }
                                else
                                {
                                    this.Msg = $"输入图片格式为{InputImage.GetType()},不是Mat格式";
                                    this.Result = false;
                                    return;
                                }
                            }
                        default:
                            this.Msg = "不支持的输入格式";
                            this.Result = false;
                            return;
                    }
                }
                // 裁剪区域
                object _object= null;
                // ReduceDomainImage receives the converted image and writes the object to process
                // into _object. From here on only _object is used, and it is what gets published
                // as OutputImage. If the call returns false, the run fails, but OutputImage keeps
                // the converted, uncropped image.
                if (!ReduceDomainImage(OutputImage, ref _object))
                {
                    this.Msg = "裁剪区域失败";
                    this.Result = false;
                    return;
                }
                // 如果需要后处理
                if (bPostprocessing)
                {
                    // 如果后处理格式不等于无处理
                    if (postprocessingFormat != PixelType.None)
                    {
                        // 获取拉伸参数
                        double slope = Convert.ToDouble(Params.Inputs["斜率"]);
                        double intercept = Convert.ToDouble(Params.Inputs["截距"]);

                        // The branch follows the output format, because _object holds an image of
                        // that type after conversion and cropping.
                        switch (outputFormat)
                        {
                            case ImageType.Bitmap:
                                switch (postprocessingFormat)
                                {
                                    case PixelType.Gray:
                                        {

                                            // A direct cast is used here, so a non-Bitmap _object
                                            // throws InvalidCastException, which the outer catch
                                            // reports. The Bitmap is round-tripped through HALCON
                                            // to do the gray conversion.
                                            Bitmap2HObject((Bitmap)_object, out HObject h_Image);
                                            HOperatorSet.Rgb1ToGray(h_Image, out HObject h_GrayImage);
                                            _object = h_GrayImage;
                                            // The intermediate HObject assignment is overwritten
                                            // here, so the result stays a Bitmap as the output
                                            // format requires.
                                            HObject2Bitmap(h_GrayImage, out Bitmap bitmap);
                                            _object = bitmap;
                                            break;
                                        }
                                    case PixelType.ChannelR:
                                        {
                                            // Channel extraction needs a three-channel image. For
                                            // any other channel count, _object keeps the cropped
                                            // Bitmap unchanged and the run still succeeds.
                                            Bitmap2HObject((Bitmap)_object, out HObject h_Image);
                                            HOperatorSet.CountChannels(h_Image, out HTuple channel);
                                            if (channel.I == 3)
                                            {
                                                // Decompose3 returns the channels in order, and the
                                                // first one is taken. The other two go to ho_temp,
                                                // which is overwritten by the second out parameter.
                                                HOperatorSet.Decompose3(h_Image, out HObject h_RedImage, out ho_temp, out ho_temp);
                                                HObject2Bitmap(h_RedImage, out Bitmap bitmap);
                                                _object = bitmap;
                                            }
                                            break;
                                        }
                                    case PixelType.ChannelG:
                                        {
                                            Bitmap2HObject((Bitmap)_object, out HObject h_Image);
                                            HOperatorSet.CountChannels(h_Image, out HTuple channel);
                                            if (channel.I == 3)
                                            {
                                                HOperatorSet.Decompose3(h_Image, out ho_temp, out HObject h_GreenImage, out ho_temp);
                                                HObject2Bitmap(h_GreenImage, out Bitmap bitmap);
                                                _object = bitmap;
                                            }

                                            break;
                                        }
                                    case PixelType.ChannelB:
                                        {
                                            Bitmap2HObject((Bitmap)_object, out HObject h_Image);
                                            HOperatorSet.CountChannels(h_Image, out HTuple channel);
                                            if (channel.I == 3)
                                            {
                                                HOperatorSet.Decompose3(h_Image, out ho_temp, out ho_temp, out HObject h_BlueImage);
                                                HObject2Bitmap(h_BlueImage, out Bitmap bitmap);
                                                _object = bitmap;
                                            }
                                            break;
                                        }
                                    case PixelType.ChannelH:
                                        {
                                            Bitmap2HObject((Bitmap)_object, out HObject h_Image);
                                            HOperatorSet.CountChannels(h_Image, out HTuple channel);
                                            if (channel.I == 3)
                                            {
                                                // TransFromRgb with "hsv" returns hue, saturation
                                                // and value as its three outputs. This case keeps
                                                // the first output.
                                                HOperatorSet.Decompose3(h_Image, out HObject r, out HObject g, out HObject b);
                                                HOperatorSet.TransFromRgb(r, g, b, out HObject h_HueImage, out ho_temp, out ho_temp, "hsv");
                                                HObject2Bitmap(h_HueImage, out Bitmap bitmap);
                                                _object = bitmap;
                                            }
                                            break;
                                        }
                                    case PixelType.ChannelS:
                                        {
                                            Bitmap2HObject((Bitmap)_object, out HObject h_Image);
                                            HOperatorSet.CountChannels(h_Image, out HTuple channel);
                                            if (channel.I == 3)
                                            {
                                                HOperatorSet.Decompose3(h_Image, out HObject r, out HObject g, out HObject b);
                                                HOperatorSet.TransFromRgb(r, g, b, out ho_temp, out HObject h_SaturationImage, out ho_temp, "hsv");
                                                HObject2Bitmap(h_SaturationImage, out Bitmap bitmap);
                                                _object = bitmap;
                                            }
                                            break;
                                        }
                                    case PixelType.ChannelV:
                                        {
                                            Bitmap2HObject((Bitmap)_object, out HObject h_Image);
                                            HOperatorSet.CountChannels(h_Image, out HTuple channel);
                                            if (channel.I == 3)
                                            {
                                                // The three decomposed channels are passed to
                                                // TransFromRgb in order, and its third output,
                                                // value, is kept.
                                                HOperatorSet.Decompose3(h_Image, out HObject h, out HObject s, out HObject v);
                                                HOperatorSet.TransFromRgb(h, s, v, out ho_temp, out ho_temp, out HObject h_ValueImage, "hsv");
                                                HObject2Bitmap(h_ValueImage, out Bitmap bitmap);
                                                _object = bitmap;
                                            }
                                            break;
                                        }
                                    default:
                                        {
                                            // This default is reached only for a PixelType value
                                            // that parsed from numeric text but has no case,
                                            // because None is filtered out above.
                                            this.Msg = "不支持的后处理格式";
                                            this.Result = false;
                                            return;
                                        }
                                }
                                break;
                            case ImageType.HObject:
                                switch (postprocessingFormat)
                                {
                                    
                                    case PixelType.Gray:
                                        {
                                            // A pattern match is used instead of a cast, so a
                                            // non-HObject _object is left unchanged instead of
                                            // throwing.
                                            if(_object is HObject h)
                                            {
                                                HOperatorSet.Rgb1ToGray(h, out HObject h_GrayImage);
                                                // ScaleImage maps each gray value g to g * slope +
                                                // intercept. With slope 2 and intercept -10, a pixel
                                                // of 60 becomes 110. The defaults of 1.0 and 0.0
                                                // leave the values as they are.
                                                HOperatorSet.ScaleImage(h_GrayImage, out h_GrayImage, slope, intercept);
                                                _object = h_GrayImage;
                                            }
                                            
                                            break;
                                        }
                                    case PixelType.ChannelR:
                                        {
                                            if (_object is HObject h)
                                            {
                                                HOperatorSet.CountChannels(h, out HTuple channel);
                                                if (channel.I == 3)
                                                {
                                                    // Only the first channel is scaled, and _object is
                                                    // replaced by that single-channel image. With other
                                                    // than three channels, the cropped image passes
                                                    // through unscaled.
                                                    HOperatorSet.Decompose3(h, out HObject h_RedImage, out ho_temp, out ho_temp);
                                                    HOperatorSet.ScaleImage(h_RedImage, out h_RedImage, slope, intercept);
                                                    _object = h_RedImage;
                                                }
                                            }
                                        
                                            break;
                                        }
                                    case PixelType.ChannelG:
                                        {
                                            if (_object is HObject h)
                                            {
                                                HOperatorSet.CountChannels(h, out HTuple channel);
                                                if (channel.I == 3)
                                                {
                                                    HOperatorSet.Decompose3(h, out ho_temp, out HObject h_GreenImage, out ho_temp);
                                                    HOperatorSet.ScaleImage(h_GreenImage, out h_GreenImage, slope, intercept);
                                                    _object = h_GreenImage;
                                                }
                                            }
                                            
                                            break;
                                        }
                                    case PixelType.ChannelB:
                                        {
                                            if (_object is HObject h)
                                            {
                                                HOperatorSet.CountChannels(h, out HTuple channel);
                                                if (channel.I == 3)
                                                {
                                                    HOperatorSet.Decompose3(h, out ho_temp, out ho_temp, out HObject h_BlueImage);
                                                    HOperatorSet.ScaleImage(h_BlueImage, out h_BlueImage, slope, intercept);
                                                    _object = h_BlueImage;
                                                }
                                            }
                                            
                                            break;
                                        }
                                    case PixelType.ChannelH:
                                        {
                                            if (_object is HObject h)
                                            {
                                                HOperatorSet.CountChannels(h, out HTuple channel);
                                                if (channel.I == 3)
                                                {
                                                    HOperatorSet.Decompose3(h, out HObject r, out HObject g, out HObject b);
                                                    // The hue plane from the HSV transform is scaled
                                                    // with the same slope and intercept as the gray and
                                                    // RGB cases.
                                                    HOperatorSet.TransFromRgb(r, g, b, out HObject h1,out ho_temp, out ho_temp, "hsv");
                                                    HOperatorSet.ScaleImage(h1, out h1, slope, intercept);
                                                    _object = h1;
                                                }
                                            }
                                            
                                            break;
                                        }
                                    case PixelType.ChannelS:
                                        {
                                            if (_object is HObject h)
                                            {
                                                HOperatorSet.CountChannels(h, out HTuple channel);
                                                if (channel.I == 3)
                                                {
                                                    HOperatorSet.Decompose3(h, out HObject r, out HObject g, out HObject b);
                                                    HOperatorSet.TransFromRgb(r, g, b, out ho_temp, out HObject s1,out ho_temp, "hsv");
                                                    HOperatorSet.ScaleImage(s1, out s1, slope, intercept);
                                                    _object = s1;
                                                }
                                            }
                                            
                                            break;
                                        }
                                    case PixelType.ChannelV:
                                        {
                                            // Unlike the other HObject cases, this one also
                                            // requires at least one object in h, so an empty
                                            // HObject is passed through without calling
                                            // CountChannels.
                                            if (_object is HObject h && h.CountObj()>0)
                                            {
                                                HOperatorSet.CountChannels(h, out HTuple channel);
                                                if (channel.I == 3)
                                                {
                                                    HOperatorSet.Decompose3(h, out HObject r, out HObject g, out HObject b);
                                                    HOperatorSet.TransFromRgb(r, g, b, out ho_temp,out ho_temp,out HObject v, "hsv");
                                                    HOperatorSet.ScaleImage(v, out v, slope, intercept);
                                                    _object = v;
                                                }
                                            }
                                            
                                            break;
                                        }
                                    default:
                                        {
                                            // As in the Bitmap branch, this fires only for a
                                            // PixelType value with no case.
                                            this.Msg = "不支持的后处理格式";
                                            this.Result = false;
                                            return;
                                        }
                                }
                                break;
                            case ImageType.Mat:
                                // Every case below writes into mat, and _object is set to mat
                                // after the switch. If a cast or the three-channel check fails,
                                // the result is the cropped image unchanged, as for HObject.
                                Mat mat = _object as Mat ?? new Mat();
                                switch (postprocessingFormat)
                                {
                                    case PixelType.Gray:
                                        {
                                            if(_object is Mat mat1)
                                            {
                                                // Source and destination are the same Mat here, so
                                                // the gray result replaces that instance's data.
                                                // There is no channel check, and any exception from
                                                // CvtColor lands in the outer catch.
                                                Cv2.CvtColor(mat1, mat, ColorConversionCodes.BGR2GRAY);
                                            }
                                            
                                            break;
                                        }
                                    case PixelType.ChannelR:
                                        {
                                            if(_object is Mat mat1 && mat1.Channels() == 3)
                                            {
                                                // Split returns one Mat per channel in BGR order, so
                                                // index 2 is red, 1 is green and 0 is blue.
                                                mat=mat1.Split()[2];
                                            }
                                            break;
                                        }
                                    case PixelType.ChannelG:
                                        {
                                            if (_object is Mat mat1 && mat1.Channels() == 3)
                                            {
                                                mat = mat1.Split()[1];
                                            }
                                            break;
                                        }
                                    case PixelType.ChannelB:
                                        {
                                            if (_object is Mat mat1 && mat1.Channels() == 3)
                                            {
                                                mat = mat1.Split()[0];
                                            }
                                            break;
                                        }
                                    case PixelType.ChannelH:
                                        {
                                            if (_object is Mat mat1 && mat1.Channels() == 3)
                                            {
                                                Mat mat2 = new Mat();
                                                // The HSV conversion goes into a separate Mat. For
                                                // 8-bit images OpenCV stores hue as 0–179, and
                                                // saturation and value as 0–255.
                                                Cv2.CvtColor(mat1, mat2, ColorConversionCodes.BGR2HSV);
                                                mat = mat2.Split()[0];
                                            }

                                            break;
                                        }
                                    case PixelType.ChannelS:
                                        {
                                            if (_object is Mat mat1 && mat1.Channels() == 3)
                                            {
                                                Mat mat2 = new Mat();
                                                Cv2.CvtColor(mat1, mat2, ColorConversionCodes.BGR2HSV);
                                                mat = mat2.Split()[1];
                                            }
                                            break;
                                        }
                                    case PixelType.ChannelV:
                                        {
                                            if (_object is Mat mat1 && mat1.Channels() == 3)
                                            {
                                                Mat mat2 = new Mat();
                                                Cv2.CvtColor(mat1, mat2, ColorConversionCodes.BGR2HSV);
                                                mat = mat2.Split()[2];
                                            }
                                            break;
                                        }
                                    default:
                                        {
                                            // This is reached only for a PixelType with no case.
                                            // The Gray to ChannelV cases all break and reach the
                                            // assignment below.
                                            this.Msg = "不支持的后处理格式";
                                            this.Result = false;
                                            return;
                                        }
                                }
                                // Whichever case ran, _object now holds mat, which is either the
                                // extracted plane or the original cropped Mat.
                                _object = mat;
                                break;
                            default:
                                // outputFormat already passed the conversion switch, so only an
                                // ImageType value without a case can reach this.
                                this.Msg = "不支持的输出格式";
                                this.Result = false;
                                return;

                        }

                    }
                }
                try
                {
                    // OutputImage is replaced only here on success, so it ends up holding the
                    // cropped and possibly post-processed object, not the plain conversion.
                    this.OutputImage = _object;
                }
                catch (Exception ex)
                {
                    this.Msg = "生成OutputImage失败,原因是:" + ex.ToString();
                    this.Result = false;
                    return;
                }
                // If Msg already holds the timeout text when processing finishes, the run is
                // reported as failed and that message is kept.
                if (this.Msg == "运行超时")
                {
                    this.Result = false;
                    return;
                }
                // Success is set last, after every failure check has had its chance to return.
                this.Msg = "运行成功";
                this.Result = true;
                return;


            }
            catch (Exception ex)
            {
                // Any exception in parsing, conversion, cropping or post-processing ends here. The
                // full exception text goes into Msg and OutputImage is cleared.
                this.Msg = "运行失败,原因是:" + ex.ToString().TrimEnd();
                OutputImage = null;
                this.Result = false;
                return;
            }
            finally
            {
                // 执行完毕
                if (!Result)
                {
                    // On failure an explicit null "ConvertImage" entry is added to the outputs. A
                    // successful run adds nothing here.
                    this.Params.Outputs.Add("ConvertImage", null);
                }
                // bCompleted is set on every exit, including early returns and exceptions, so
                // callers can tell the run has ended regardless of Result.
                bCompleted = true;
                ho_Image.Dispose();
                ho_temp.Dispose();
            }
        }
        /// <summary>
        /// The member names are the values the format parameters must carry; the numbers are also
        /// accepted by Enum.TryParse.
        /// </summary>
        public enum ImageType { Bitmap = 0, HObject = 1, Mat = 2 }
        /// <summary>
        /// None skips post-processing even when it is enabled. The other members pick gray or a
        /// single RGB or HSV channel.
        /// </summary>
        public enum PixelType { None = 0, Gray = 1, ChannelR = 2, ChannelG = 3, ChannelB = 4, ChannelH = 5, ChannelS = 6, ChannelV = 7 }


    }
    
}
