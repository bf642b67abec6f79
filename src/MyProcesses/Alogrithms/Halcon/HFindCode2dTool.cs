/*
 * Reads bar codes or QR codes from an image with HALCON and publishes the decoded strings through
 * Params.Outputs, Record, Msg and Result. The constructor builds both decoder handles and
 * registers default inputs. TAlgorithmMain runs under a lock shared by all instances, rebuilds the
 * handles and crops the input image to its region. It then converts the image to single-channel
 * gray and takes one of two paths. With an empty CodeHead it decodes once and checks the count
 * against MinCount/MaxCount; otherwise it sweeps gray-scaling ranges until a string with the
 * required header and length appears. The finally block clears outputs on any failure, sets
 * bCompleted and disposes the finder results.
 */
using HalconDotNet;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MyProcesses.Alogrithms.Halcon
{
    public class HFindCode2dTool: TAlgorithm
    {
        /// <summary>
        /// Static, so runs of every HFindCode2dTool instance in the process are serialized, not
        /// only repeated runs of one object.
        /// </summary>
        private static readonly object lockObj = new object();
        /// <summary>
        /// Parsed from the "Code2dType" input by Enum.TryParse; a name that does not parse falls
        /// back to None, and None decodes nothing on either path.
        /// </summary>
        public enum Code2dType {
        
            None = 0,
        
            QRCode,
            BarCode,
        }
        
        HTuple hv_QRCodeHandle = new HTuple(), hv_BarCodeHandle = new HTuple();

        /// <summary>
        /// Defaults: BarCode type, an empty CodeHead (single decode, no filtering), CodeLength 0
        /// (any length), and a count range of 0 to 9999.
        /// </summary>
        public HFindCode2dTool()
        {
            strProcessClass = "MyProcesses.Alogrithms.Halcon.HFindCode2dTool";
            strProcessName = "读码工具";

            hv_BarCodeHandle = CreateCodeMode();
            hv_QRCodeHandle = CreateQRCodeMode();

            Params.Inputs.Add("Code2dType", HFindCode2dTool.Code2dType.BarCode.ToString());
            Params.Inputs.Add("CodeHead", "");
            Params.Inputs.Add("CodeLength", 0);
            
         
            // MinThreshold and MaxThreshold only matter when CodeHead is non-empty: they bound the
            // gray-scaling sweep in TAlgorithmMain.
            Params.Inputs.Add("MinThreshold", 80);
            Params.Inputs.Add("MaxThreshold", 180);
            
            // MinCount and MaxCount are checked only on the empty-header path, against the number
            // of decoded strings.
            Params.Inputs.Add("MinCount", 0);
            Params.Inputs.Add("MaxCount", 9999);

    
            Params.Outputs.Add("CodeStrings", new List<string>());
        }

        public override void  TAlgorithmMain()
        {

            lock (lockObj)
            {
                // Created empty up front so the finally block can dispose them even after an early
                // return that happens before any search.
                HObject hv_QRCode, hv_BarCode;
                HOperatorSet.GenEmptyObj(out hv_QRCode);
                HOperatorSet.GenEmptyObj(out hv_BarCode);
                HTuple hv_ResultHandles = new HTuple(), hv_DecodedDataStrings = new HTuple();
                // Fresh decoder models on every run replace those built in the constructor.
                hv_BarCodeHandle = CreateCodeMode();
                hv_QRCodeHandle = CreateQRCodeMode();
                try
                {
                    // Covers both a missing image and one that is not a HALCON object.
                    if (InputImage == null || !(InputImage is HObject))
                    {
                        this.Msg = "输入图片为空";
                        this.Result = false;
                        return;
                    }

                    if (!(InputImage is HObject))
                    {
                        this.Msg = "输入图片格式不为Mat";
                        this.Result = false;
                        return;
                    }
           
               


                    object _outLocalImage = null;
                    // On success, _outLocalImage receives the input image restricted to the
                    // configured region; on failure the run stops here.
                    if (!this.ReduceDomainImage(InputImage, ref _outLocalImage))
                    {
                        this.Msg = "裁剪区域失败";
                        this.Result = false;
                        return;
                    }
                    // Holds per-code text, centre and rectangle on the header-filtered path; the
                    // empty-header path replaces it with an ObjectRecord.
                    Record = new MsgRecord();

                    HObject ho_GrayImage = _outLocalImage as HObject;

                    HTuple hv_ImageChannels = new HTuple();
                    using (HDevDisposeHelper dh = new HDevDisposeHelper())
                    {

                        try
                        {
                            HOperatorSet.CountChannels(ho_GrayImage, out hv_ImageChannels);
                            // Any channel count other than one is converted with Rgb1ToGray, so a
                            // three-channel colour image becomes a single-channel gray image.
                            if ((int)(((hv_ImageChannels)).TupleNotEqual(1)) != 0)
                            {
                                HOperatorSet.Rgb1ToGray(ho_GrayImage, out ho_GrayImage);

                            }

                            // Counts again after conversion and fails if the image is still not
                            // single-channel; an exception from counting or converting lands in
                            // the catch below.
                            HOperatorSet.CountChannels(ho_GrayImage, out hv_ImageChannels);
                            if ((int)(((hv_ImageChannels)).TupleNotEqual(1)) != 0)
                            {
                                HOperatorSet.Rgb1ToGray(ho_GrayImage, out ho_GrayImage);
                                this.Msg = "输入图片不为灰度图";
                                this.Result = false;
                                return;
                            }

                        }
                        catch
                        {
                            this.Msg = "输入图片不为灰度图且转换失败";
                            this.Result = false;
                            return;
                        }



                    }

                    Code2dType  _code2dType =  Code2dType.None;
                    // TrimEnd drops trailing whitespace, so a header "AB " matches codes starting
                    // with "AB".
                    string head = ProcessParams.ConvertToString(this.Params.Inputs["CodeHead"]).TrimEnd();
                    int len = ProcessParams.ConvertToInt32(this.Params.Inputs["CodeLength"]);


                    HTuple maxCount = ProcessParams.ConvertToInt32(this.Params.Inputs["MinThreshold"]);
                    HTuple minCount = ProcessParams.ConvertToInt32(this.Params.Inputs["MaxThreshold"]);

                    if(!Enum.TryParse(ProcessParams.ConvertToString(this.Params.Inputs["Code2dType"]), out _code2dType))
                    {
                        _code2dType = Code2dType.None;
                    }


                    // An empty or whitespace-only header selects a single decode on the unscaled
                    // gray image; any other header selects the threshold sweep with header and
                    // length filtering.
                    if ( string.IsNullOrEmpty(head) || head.Trim() == "")
                    {
                      
                            switch (_code2dType)
                            {
                                case Code2dType.None:
                                    break;
                                case Code2dType.QRCode:
                                    HOperatorSet.FindDataCode2d(ho_GrayImage, out hv_QRCode, hv_QRCodeHandle, new HTuple(), new HTuple(), out hv_BarCodeHandle, out hv_DecodedDataStrings);
                                    break;
                                case Code2dType.BarCode:
                                    // "auto" lets HALCON detect the symbology; the decoded types
                                    // of all results are then queried into hv_ResultHandles.
                                    HOperatorSet.FindBarCode(ho_GrayImage, out hv_BarCode, hv_BarCodeHandle, "auto", out hv_DecodedDataStrings);
                                    HOperatorSet.GetBarCodeResult(hv_BarCodeHandle, "all", "decoded_types", out hv_ResultHandles);
                                    break;
                            }
                    }
                    else
                    {
                       
                            // Each low bound is paired with each high bound. With MinThreshold 80
                            // and MaxThreshold 180, the low bound takes 0, 20, 40, 60, 80 and the
                            // high bound takes 255, 215, giving ten scaled images. A negative
                            // MinThreshold skips the loop and ends in the not-found branch.
                            for (int threshold_small = 0; threshold_small <= ProcessParams.ConvertToInt32(this.Params.Inputs["MinThreshold"]); threshold_small+=20)
                            {
                                for (int threshold_large = 255; threshold_large >= ProcessParams.ConvertToInt32(this.Params.Inputs["MaxThreshold"]); threshold_large -= 40)
                                {
                                   
                                 
                                        // Builds a scaled copy for this pair of bounds, and
                                        // decoding runs on that copy. OutputImage is set to the
                                        // unscaled gray image.
                                        TAlgorithm.scale_gray_map(ho_GrayImage, out HObject _ho_GraySclae, threshold_small, threshold_large);

                                        switch (_code2dType)
                                        {
                                            case Code2dType.QRCode:
                                                HOperatorSet.FindDataCode2d(_ho_GraySclae, out hv_QRCode, hv_QRCodeHandle, new HTuple(), new HTuple(), out hv_BarCodeHandle, out hv_DecodedDataStrings);
                                                hv_ResultHandles = null;
                                                break;
                                            case Code2dType.BarCode:
                                                HOperatorSet.FindBarCode(_ho_GraySclae, out hv_BarCode, hv_BarCodeHandle, "auto", out hv_DecodedDataStrings);
                                                HOperatorSet.GetBarCodeResult(hv_BarCodeHandle, "all", "decoded_types", out hv_ResultHandles);

                                                break;
                                            case Code2dType.None:
                                                break;
                                        }

                                        if ((int)(new HTuple(((hv_DecodedDataStrings.TupleStrlen())).TupleGreater(0))) != 0)
                                        {

                                            HTuple tRow3 = new HTuple(), tCol3 = new HTuple(), tPhi = new HTuple(), tLen1 = new HTuple(), tLen2 = new HTuple();
                                        List<string> outList = new List<string>();
                                        // The first string that passes both filters wins and the
                                        // method returns at once, so at most one code is reported
                                        // and later strings and threshold pairs are not tried.
                                        for (int i = 0; i < hv_DecodedDataStrings.Length; i++)
                                        {
                                       
                                            string item = hv_DecodedDataStrings[i];
                                            if (item.StartsWith(head))
                                            {
                                                // A length of zero or less disables the length
                                                // check; with len 10, only strings of exactly ten
                                                // characters pass.
                                                if (len <= 0  ||  item.Length == len)
                                                {
                                                    switch (_code2dType)
                                                    {
                                                        case Code2dType.QRCode:
                                                            HObject _selSymbolXLD;
                                                            // SelectObj is 1-based, so i + 1 picks the symbol
                                                            // that belongs to the i-th decoded string.
                                                            HOperatorSet.SelectObj(hv_QRCode, out _selSymbolXLD, i + 1);
                                                            // QR results are XLD contours, so the smallest
                                                            // enclosing rotated rectangle is rebuilt as a region
                                                            // for the record.
                                                            HOperatorSet.SmallestRectangle2Xld(_selSymbolXLD, out tRow3, out tCol3, out tPhi, out tLen1, out tLen2);
                                                            HObject resRect;
                                                            HOperatorSet.GenRectangle2(out resRect, tRow3, tCol3, tPhi, tLen1, tLen2);
                                                            ((MsgRecord)Record).AddRecord(item, tRow3, tCol3, resRect);
                                                            break;
                                                        case Code2dType.BarCode:
                                                            HObject _selRect;
                                                            HOperatorSet.SelectObj(hv_BarCode, out _selRect, i + 1);
                                                            // Bar code results are already regions; the
                                                            // rectangle fit only provides the centre stored in
                                                            // the record.
                                                            HOperatorSet.SmallestRectangle2(_selRect, out tRow3, out tCol3, out tPhi, out tLen1, out tLen2);
                                                            ((MsgRecord)Record).AddRecord(item, tRow3, tCol3, _selRect);
                                                            break;
                                                        case Code2dType.None:
                                                            break;
                                                    }
                                               
                                                        OutputImage = ho_GrayImage;
                                                    outList.Add(item);
                                                    this.Params.Outputs["CodeStrings"] = outList;
                                                    // Always 1 here, because this path returns after the
                                                    // first match.
                                                    this.Params.Outputs["Count"] = 1;
                                                    this.Msg = "运行成功";
                                                    this.Result = true; return;
                                                }
                                            }
                                        }
                                    }


                                }
                            }

                            // Reached only when no threshold pair produced an acceptable string.
                            OutputImage = null;
                            this.Params.Outputs["CodeStrings"] = null;
                            this.Params.Outputs["Count"] = 0;
                        // The message names the length only when a length was required.
                        if (len > 0)
                        {
                            this.Msg = string.Format("没有找到指定头为\"{0}\"且长度为\"{1}\"的码", head, len);
                        }
                        else
                        {
                            this.Msg = "没有找到指定头为\""+head+"\"码";
                        }
                        this.Result = false; return;
                            }

                    // On the empty-header path, all decoded strings are output and the record
                    // holds the symbol geometry.
                    Record = new ObjectRecord();
                    List<string> list = new List<string>();
                    if (((int)new HTuple(((hv_DecodedDataStrings.TupleStrlen())).TupleGreater(0))) != 0)
                    {
                        for (int i = 0; i < hv_DecodedDataStrings.Length; i++)
                        {
                          
                            // Every decoded string is kept, with no header or length check.
                            list.Add((string)hv_DecodedDataStrings[i]);

                        }

                        switch (_code2dType)
                        {
                            case Code2dType.None:
                                break;
                            case Code2dType.QRCode:
                                ((ObjectRecord)Record).AddXld(hv_QRCode);
                                break;
                            case Code2dType.BarCode:
                                HObject _dilatedBarCode;
                                // A 9x9 rectangular dilation grows each bar code region by four
                                // pixels per side for display.
                                HOperatorSet.DilationRectangle1(hv_BarCode, out _dilatedBarCode, 9, 9);

                                // 扩展图形
                                ((ObjectRecord)Record).AddRecord(_dilatedBarCode);
                                break;
                        }

                    }
                    this.Params.Outputs["CodeStrings"] = list;
                    // Equals the number of decoded strings, so it is 0 when nothing was read.
                    this.Params.Outputs["Count"] = list.Count;

                    #region 计算结果
                    try
                    {
                        OutputImage = ho_GrayImage;
                    }
                    catch (Exception e)
                    {
                        this.Msg = "生成OutputImage失败,原因是:" + e.ToString();
                        this.Result = false;
                        return;
                    }
                    // A Msg equal to the timeout text at this point fails the run even though
                    // decoding finished.
                    if (this.Msg == "运行超时")
                    {
                        this.Result = false;
                        return;

                    }
                    #endregion

                    #region  判断阈值,并输出结论
                    int min_Count = ProcessParams.ConvertToInt32(this.Params.Inputs["MinCount"]);
                    int max_Count = ProcessParams.ConvertToInt32(this.Params.Inputs["MaxCount"]);
                    ;
                    // With the defaults 0 and 9999, zero decodes still pass; with MinCount 1, an
                    // image without codes fails with the range message.
                    if (list.Count < min_Count || list.Count > max_Count)
                    {
                        this.Msg = string.Format("结果个数超出范围({0},{1})", min_Count, max_Count);
                        this.Result = false;
                        return;
                    }
                    else
                    {
                        this.Msg = "运行成功";
                        this.Result = true;
                        return;
                    }
                    #endregion
                }

                catch (Exception e)
                {
                    // HALCON operator errors from any step end here; Result is false, so the
                    // finally block clears the outputs.
                    this.Msg = "运行失败,原因是:" + e.ToString().TrimEnd();
                    this.OutputImage = null;
                    this.Result = false;
                }
                finally
                {
                    // Runs after every early return as well. On failure, CodeStrings becomes an
                    // empty string rather than a list and Count becomes 0, which overrides the
                    // null set in the not-found branch.
                    if (!this.Result)
                    {
                        this.Params.Outputs["CodeStrings"] = "";
                        this.Params.Outputs["Count"] = 0;

                    }
                    // Set whatever the outcome, including failures.
                    bCompleted = true;
                    hv_QRCode.Dispose();
              
                    hv_BarCode.Dispose();
                }
            }
        }

        /// <summary>
        /// Creates a bar code model with default parameters. Orientation 0 with a tolerance of 90
        /// degrees accepts bars at any angle.
        /// </summary>
        public HTuple CreateCodeMode()
        {
             HTuple hv_nullHandle = null;
            HOperatorSet.CreateBarCodeModel(new HTuple(), new HTuple(), out hv_nullHandle);
            HOperatorSet.SetBarCodeParam(hv_nullHandle, "orientation", 0);
            HOperatorSet.SetBarCodeParam(hv_nullHandle, "orientation_tol", 90);

            return hv_nullHandle;
        }

        /// <summary>
        /// Creates a QR Code data code model with default parameters; FindDataCode2d in
        /// TAlgorithmMain uses it.
        /// </summary>
        public HTuple CreateQRCodeMode()
        {
            // Local control variables
            HTuple hv_nullHandle = null;

            HOperatorSet.CreateDataCode2dModel("QR Code", new HTuple(), new HTuple(), out hv_nullHandle);

 

            return hv_nullHandle;
        }
    }
}
