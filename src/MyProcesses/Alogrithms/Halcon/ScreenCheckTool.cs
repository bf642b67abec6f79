/*
 * Inspects a screen image for bright or dark blemishes with HALCON and turns the blemishes it
 * finds into per-defect measurements. TAlgorithmMain checks the input and crops it. It then
 * chooses a check by the ScreenColor input. Black and Gray go to CheckBlackPicture, which lists
 * bright blobs. Other goes to CheckWhitePicture, which looks for dark spots, then bright blobs,
 * then optionally mura. Either check returns a pass flag, a message and XLD contours. The main
 * method measures each contour into the output lists and applies the MinCount/MaxCount range.
 */
using HalconDotNet;
using MyControls.Algorithm.ParamEdit;
using OpenCvSharp.Flann;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MyProcesses.Alogrithms.Halcon
{
    /// <summary>
    /// Tool that reads its settings from Params.Inputs on each run and writes its measurement lists
    /// to Params.Outputs, replacing them every time.
    /// </summary>
    public class ScreenCheckTool : TAlgorithm
    {
        /// <summary>
        /// Selects the check branch: Black and Gray share one path; Other uses the multi-stage
        /// check.
        /// </summary>
        public enum ScreenColorType
        {
            Black,
            Gray,
            Other
        }

        /// <summary>
        /// Registers every input with a default and every output with an empty value, so the later
        /// lookups by key find an entry on the first run.
        /// </summary>
        public ScreenCheckTool()
        {
            strProcessClass = "MyProcesses.Alogrithms.Halcon.ScreenCheckTool";
            strProcessName = "屏幕检查工具";

            this.Params.Inputs.Add("ScreenColor", ScreenColorType.Black.ToString());
            this.Params.Inputs.Add("LightThreshold", 10);
            this.Params.Inputs.Add("Filter1", 5); // 略大于暗斑尺寸的滤波
            this.Params.Inputs.Add("Filter2", 4); // 略小于暗斑尺寸的滤波
            this.Params.Inputs.Add("Smooth", 10);
            this.Params.Inputs.Add("BlackThreshold", 15);
            this.Params.Inputs.Add("WhiteThreshold", 165);
            this.Params.Inputs.Add("WidthThreshold", 10);
            this.Params.Inputs.Add("HeightThreshold", 10);
            this.Params.Inputs.Add("MinArea", 30);
            // An upper area bound this large leaves the area range open at the top;
            // CheckBlackPicture compares it strictly and CheckWhitePicture inclusively.
            this.Params.Inputs.Add("MaxArea", 99999999);
            this.Params.Inputs.Add("IsCheckMura", false);
            // Energy cut-off for the mura pass: a watershed basin whose co-occurrence energy is at
            // or below this value counts as mura.
            this.Params.Inputs.Add("EnergyThreshold", 5e-2);
            this.Params.Inputs.Add("MinCount", 0);
            this.Params.Inputs.Add("MaxCount", 9999);

            // Six parallel lists, one entry per defect contour at the same index, plus Count,
            // which equals their length.
            this.Params.Outputs.Add("CenterX", new List<double>());
            this.Params.Outputs.Add("CenterY", new List<double>());
            this.Params.Outputs.Add("Angle", new List<double>());
            this.Params.Outputs.Add("Width", new List<double>());
            this.Params.Outputs.Add("Height", new List<double>());
            this.Params.Outputs.Add("Area", new List<double>());
            this.Params.Outputs.Add("Count", 0);
        }

        /// <summary>
        /// Runs one inspection. Every exit sets Msg and Result, and the finally block marks the run
        /// completed, even after an exception.
        /// </summary>
        public override void TAlgorithmMain()
        {
            try
            {
                #region 图像检查给出算法运行结果

                // Both input checks must pass before the crop, because ReduceDomainImage and every
                // later HALCON call expect an HObject.
                if (InputImage == null)
                {
                    Msg = "输入图片为空";
                    Result = false;
                    return;
                }

                if (!(InputImage is HObject))
                {
                    Msg = "输入图片格式不为HObject";
                    Result = false;
                    return;
                }

                // The cropped image also becomes OutputImage later, so measured coordinates refer
                // to this image.
                object image = null;
                if (!ReduceDomainImage(InputImage, ref image))
                {
                    Msg = "裁剪区域失败";
                    Result = false;
                    return;
                }

                // A fresh record per run, so contours from an earlier run are not shown again.
                Record = new ObjectRecord();
                HObject ho_Image = image as HObject;

                HTuple channels;
                using (HDevDisposeHelper dh = new HDevDisposeHelper())
                {
                    try
                    {
                        // Probes the channel count only so that a malformed image fails here with
                        // its own message; the count itself is not used afterwards.
                        HOperatorSet.CountChannels(ho_Image, out channels);
                    }
                    catch (Exception e)
                    {
                        Msg = "输入图片不为灰度图且转换失败";
                        Result = false;
                        return;
                    }
                }

                // Stays null if no branch assigns it; the measurement step below then yields empty
                // lists and a count of 0.
                HObject hv_Contours = null;
                // 执行算法处理逻辑，填充OutputImage、Msg和Result
                if (Enum.TryParse(Params.Inputs["ScreenColor"]?.ToString(), out ScreenColorType screenColor))
                {
                    // A failed parse leaves the value at 0, so a bad LightThreshold means
                    // thresholding from gray 0 and a bad MaxArea gives an empty area range.
                    int.TryParse(Params.Inputs["LightThreshold"]?.ToString(), out int lightThreshold);
                    int.TryParse(Params.Inputs["MinArea"]?.ToString(), out int minArea);
                    int.TryParse(Params.Inputs["MaxArea"]?.ToString(), out int maxArea);

                    switch (screenColor)
                    {
                        // Both dark screen kinds use the same bright-blob search; Result is true
                        // when it runs without error, so found blobs are results here rather than
                        // failures.
                        case ScreenColorType.Black:
                        case ScreenColorType.Gray:
                            Result = CheckBlackPicture(ho_Image, lightThreshold, minArea, maxArea, out hv_Contours, out Msg);
                            break;
                        // For this branch Result is true only when no dark spot, bright blob or
                        // mura was found.
                        case ScreenColorType.Other:
                            {
                                int.TryParse(Params.Inputs["Filter1"]?.ToString(), out int filter1);
                                int.TryParse(Params.Inputs["Filter2"]?.ToString(), out int filter2);
                                int.TryParse(Params.Inputs["WidthThreshold"]?.ToString(), out int cutWidth);
                                int.TryParse(Params.Inputs["HeightThreshold"]?.ToString(), out int cutHeight);
                                double.TryParse(Params.Inputs["Smooth"]?.ToString(), out double smooth);
                                double.TryParse(Params.Inputs["BlackThreshold"]?.ToString(), out double blackThreshold);
                                int.TryParse(Params.Inputs["WhiteThreshold"]?.ToString(), out int whiteThreshold);
                                bool.TryParse(Params.Inputs["IsCheckMura"]?.ToString(), out bool mura);
                                double.TryParse(Params.Inputs["EnergyThreshold"]?.ToString(), out double energy);
                                Result = CheckWhitePicture(ho_Image, lightThreshold, filter1, filter2, cutWidth, cutHeight, smooth, blackThreshold, whiteThreshold, minArea, maxArea, mura, energy, out hv_Contours, out Msg);
                            }
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    Msg = "ScreenColor类型错误";
                    Result = false;
                    return;
                }

                // Built fresh on every run, so the outputs never keep entries from a previous
                // image.
                List<double> centerX = new List<double>();
                List<double> centerY = new List<double>();
                List<double> angle = new List<double>();
                List<double> width = new List<double>();
                List<double> height = new List<double>();
                List<double> area = new List<double>();

                // CheckWhitePicture sets Contours to null on its clean exits, so this guard turns
                // those into empty output lists.
                if (hv_Contours != null && hv_Contours.IsInitialized())
                {
                    HTuple count;
                    HOperatorSet.CountObj(hv_Contours, out count);

                    // HALCON object indices start at 1, hence the loop runs from 1 to the object
                    // count inclusive.
                    for (int i = 1; i <= count.TupleInt(); i++)
                    {
                        HObject contour;
                        HOperatorSet.SelectObj(hv_Contours, out contour, i);
                        HTuple row, col, phi, lenRow, lenCol;
                        // Fits a minimum-area rotated rectangle; lenRow and lenCol receive its two
                        // half side lengths and phi its angle in radians.
                        HOperatorSet.SmallestRectangle2Xld(contour, out row, out col, out phi, out lenRow, out lenCol);
                        centerX.Add(Math.Round((double)col.TupleReal(), 3));
                        centerY.Add(Math.Round((double)row.TupleReal(), 3));
                        // Converts radians to degrees and rounds to three decimals, e.g. phi =
                        // 0.785398 gives 45.0.
                        angle.Add(Math.Round((double)phi.TupleReal() / Math.PI * 180, 3));
                        // Doubles the half lengths into full side lengths, e.g. half lengths 12.5
                        // and 4 give a width of 25 and a height of 8.
                        width.Add(Math.Round((double)lenRow.TupleReal() * 2, 3));
                        height.Add(Math.Round((double)lenCol.TupleReal() * 2, 3));
                        HTuple ar, ro, co, pointOrder;
                        HOperatorSet.AreaCenterXld(contour, out ar, out ro, out co, out pointOrder);
                        area.Add(Math.Round((double)ar.TupleReal(), 3));
                    }
                }

                Params.Outputs["CenterX"] = centerX;
                Params.Outputs["CenterY"] = centerY;
                Params.Outputs["Angle"] = angle;
                Params.Outputs["Width"] = width;
                Params.Outputs["Height"] = height;
                Params.Outputs["Area"] = area;
                // The count is the number of measured contours, so it always matches the list
                // lengths.
                Params.Outputs["Count"] = centerX.Count;

                try
                {
                    OutputImage = image;
                }
                catch (Exception e)
                {
                    Msg = "生成OutputImage失败,原因是:" + e.ToString();
                    Result = false;
                    return;
                }

                // A Msg holding the timeout text at this point fails the run before the count
                // range is checked.
                if (Msg == "运行超时")
                {
                    Result = false;
                    return;
                }

                // The count range is applied only to a run that has already passed; an inclusive
                // range such as (0, 9999) accepts 0 through 9999 results.
                int minCount = ProcessParams.ConvertToInt32(Params.Inputs["MinCount"]);
                int maxCount = ProcessParams.ConvertToInt32(Params.Inputs["MaxCount"]);
                // Out-of-range counts record the contours as failed and stop here, so the success
                // message below is not set.
                if (Result)
                {
                    if (centerX.Count < minCount || centerX.Count > maxCount)
                    {
                        Msg = string.Format("结果个数超出范围({0},{1})", minCount, maxCount);
                        Record.AddXld(hv_Contours, false);
                        Result = false;
                        return;
                    }
                }

                if (Result)
                {
                    Msg = "运行成功";
                }

                // Stores the contours with the final pass flag so they are marked as passed or
                // failed.
                Record.AddXld(hv_Contours, Result);

                return;
                #endregion
            }
            catch (Exception e)
            {
                // Any exception clears OutputImage so a failed run does not expose the cropped
                // image.
                Msg = "运行失败,原因是:" + e.ToString().TrimEnd();
                OutputImage = null;
                Result = false;
                return;
            }
            finally
            {
                // Runs on every exit path, including early returns and exceptions.
                bCompleted = true;
            }
        }

        // Return the contours of the spot.
        public static bool CheckBlackPicture(HObject ho_image, int brightness, int minArea, int maxArea, out HObject Contours, out string msg)
        {
            // Initialize local and output iconic variables 
            HOperatorSet.GenEmptyObj(out Contours);
            // Finds bright connected blobs in a grayscale version of the image, ordered left to
            // right. Each blob whose area lies strictly inside the area range adds its mean gray
            // value to msg and its outer border contour to Contours. Returns false only when an
            // exception occurs.
            msg = string.Empty;
            // Local iconic variables 

            HObject ho_GrayImage1, ho_Region, ho_RegionDilation;
            HObject ho_ConnectedRegions, ho_SortedRegions;

            // Local control variables 
            HTuple hv_Area, hv_Row, hv_Column;
            HTuple hv_NumberRegions;

            bool flag;
            try
            {
                // Converts a color image to one channel so the thresholds below work on gray
                // values.
                HOperatorSet.Rgb1ToGray(ho_image, out ho_GrayImage1);

                // Keeps pixels from the brightness value up to 255, e.g. brightness 10 selects
                // every pixel of gray 10 or more.
                HOperatorSet.Threshold(ho_GrayImage1, out ho_Region, brightness, 255);

                HOperatorSet.DilationCircle(ho_Region, out ho_RegionDilation, 30);
                HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_Row, out hv_Column);
                // No bright pixel at all is a pass with an empty contour set and an empty message.
                if ((int)(new HTuple(hv_Area.TupleEqual(0))) != 0)
                {
                    HOperatorSet.GenEmptyObj(out Contours);
                    return true;
                }

                // Splits the bright area into separate blobs so each one can be filtered and
                // reported on its own.
                HOperatorSet.Connection(ho_Region, out ho_ConnectedRegions);
                HOperatorSet.CountObj(ho_ConnectedRegions, out hv_NumberRegions);
                // Sorts by the column of each blob's first point in ascending order, so the
                // message lists values from left to right.
                HOperatorSet.SortRegion(ho_ConnectedRegions, out ho_SortedRegions, "first_point",
                    "true", "column");

                // Message prefix; the loop appends one mean gray value per accepted blob.
                msg = "从左往右数，白团的的灰度值为：";
                // Per-iteration HALCON results are disposed at the end of each pass, so
                // temporaries do not pile up over many blobs.
                for (int i = 0; i < hv_NumberRegions.I; i++)
                {
                    HObject ho_SelectedRegion;
                    HOperatorSet.SelectObj(ho_SortedRegions, out ho_SelectedRegion, i + 1);
                    HTuple hv_BTone, hv_Deviation;
                    HOperatorSet.Intensity(ho_SelectedRegion, ho_GrayImage1, out hv_BTone, out hv_Deviation);
                    HTuple hv_Area1, hv_Row1, hv_Column1;
                    HOperatorSet.AreaCenter(ho_SelectedRegion, out hv_Area1, out hv_Row1, out hv_Column1);
                    // Both bounds are strict: with minArea 30 a blob of exactly 30 pixels is
                    // skipped and one of 31 is kept.
                    if (hv_Area1.D > minArea && hv_Area1.D < maxArea)
                    {
                        // The separator is omitted after the blob with the last index among all
                        // blobs, whether or not that blob passes the area filter.
                        if (i == hv_NumberRegions.I - 1)
                            msg += hv_BTone;
                        else
                            msg += hv_BTone + "、";

                        HObject ObjectSelected;
                        HOperatorSet.GenContourRegionXld(ho_SelectedRegion, out ObjectSelected, "border");
                        // Collects the accepted borders into one object tuple, in left-to-right
                        // order.
                        Contours = Contours.ConcatObj(ObjectSelected);
                    }

                    ho_SelectedRegion.Dispose();
                    hv_BTone.Dispose();
                    hv_Deviation.Dispose();
                    hv_Area1.Dispose();
                    hv_Row1.Dispose();
                    hv_Column1.Dispose();
                }

                // The result is whether Contours is initialized; it is created empty at the start
                // of the method.
                flag = Contours.IsInitialized() ? true : false;
            }
            catch (Exception e)
            {
                // On error, the exception text replaces any partial message.
                msg = e.Message ?? "";
                flag = false;
            }

            return flag;
        }

        // Return the contours of the ash.
        public static bool CheckWhitePicture(HObject ho_image, int brightness, int filter1, int filter2, int cutWidth, int cutHeight, double smooth,
            double blackThreshold, int whiteThreshold, int minArea, int maxArea, bool mura, double energy, out HObject Contours, out string msg)
        {
            // Initialize local and output iconic variables 
            // 图像变量
            HObject ho_GrayImage1, ho_Region, ho_RegionOpening;
            // Iconic and control variables for the three stages: dark spots, bright blobs and
            // mura.
            HObject ho_RegionClosing, ho_RegionErosion, ho_ImageVmax, ho_locationImage;
            HObject ho_DarkConnected, ho_DarkDilation, ho_DarkSelected;
            HObject ho_WhiteRegion, ho_RegionDilation, ho_WhiteConnected, ho_WhiteSelected;
            HObject ho_SortedRegions, ho_SingleRegion;

            // Local control variables
            HTuple hv_Area = null, hv_Row = null, hv_Column = null;
            HTuple hv_DarkCount = null, hv_WhiteCount = null;
            HTuple hv_tupleMinFeature = null;
            HTuple hv_Mean = null, hv_Deviation = null;

            // Every iconic local starts as an empty object, so the finally block can dispose all
            // of them however early an exception occurs.
            HOperatorSet.GenEmptyObj(out ho_GrayImage1);
            HOperatorSet.GenEmptyObj(out ho_Region);
            HOperatorSet.GenEmptyObj(out ho_RegionOpening);
            HOperatorSet.GenEmptyObj(out ho_RegionClosing);
            HOperatorSet.GenEmptyObj(out ho_RegionErosion);
            HOperatorSet.GenEmptyObj(out ho_ImageVmax);
            HOperatorSet.GenEmptyObj(out ho_locationImage);
            HOperatorSet.GenEmptyObj(out ho_DarkConnected);
            HOperatorSet.GenEmptyObj(out ho_DarkDilation);
            HOperatorSet.GenEmptyObj(out ho_DarkSelected);
            HOperatorSet.GenEmptyObj(out ho_WhiteRegion);
            HOperatorSet.GenEmptyObj(out ho_RegionDilation);
            HOperatorSet.GenEmptyObj(out ho_WhiteConnected);
            HOperatorSet.GenEmptyObj(out ho_WhiteSelected);
            HOperatorSet.GenEmptyObj(out ho_SortedRegions);
            HOperatorSet.GenEmptyObj(out ho_SingleRegion);

            HObject ObjectSelected;
            HOperatorSet.GenEmptyObj(out ObjectSelected);
            HObject Objects;
            HOperatorSet.GenEmptyObj(out Objects);
            HObject ImageFft;
            HOperatorSet.GenEmptyObj(out ImageFft);
            HObject ImageFftr8;
            HOperatorSet.GenEmptyObj(out ImageFftr8);
            HObject RegionSpecified;
            HOperatorSet.GenEmptyObj(out RegionSpecified);
            HObject ImageIllu;
            HOperatorSet.GenEmptyObj(out ImageIllu);
            HObject numberdefects;
            HOperatorSet.GenEmptyObj(out numberdefects);
            HObject Images;
            HOperatorSet.GenEmptyObj(out Images);
            HObject ho_DomainErosion;
            HOperatorSet.GenEmptyObj(out ho_DomainErosion);
            HObject ho_ImageReduced;
            HOperatorSet.GenEmptyObj(out ho_ImageReduced);
            HObject r, g, b;
            HOperatorSet.GenEmptyObj(out r);
            HOperatorSet.GenEmptyObj(out g);
            HOperatorSet.GenEmptyObj(out b);
            HObject Illumination;
            HOperatorSet.GenEmptyObj(out Illumination);
            HObject ho_ImageSub;
            HOperatorSet.GenEmptyObj(out ho_ImageSub);
            HObject ho_ImageMedian;
            HOperatorSet.GenEmptyObj(out ho_ImageMedian);
            HObject ho_Basins;
            HOperatorSet.GenEmptyObj(out ho_Basins);
            HObject selected;
            HOperatorSet.GenEmptyObj(out selected);
            HObject ho_MuraDefects;
            HOperatorSet.GenEmptyObj(out ho_MuraDefects);


            try
            {
                // Runs three checks in order and returns at the first one that finds defects. A
                // dark spot returns false with its contours. Then a bright blob returns false with
                // its contours. If neither is found, the method returns true, or runs the optional
                // mura check first. Only a screen with none of these passes.
                HOperatorSet.Rgb1ToGray(ho_image, out ho_GrayImage1);
                // Finds the lit screen area: pixels at or above brightness.
                HOperatorSet.Threshold(ho_GrayImage1, out ho_Region, brightness, 255);
                HOperatorSet.Connection(ho_Region, out ho_RegionOpening);
                HOperatorSet.AreaCenter(ho_RegionOpening, out hv_Area, out hv_Row, out hv_Column);

                // Connects the lit pixels, fills their holes, then erodes by 50 by 50 so later
                // steps ignore a margin about 25 pixels wide inside the screen edge.
                HOperatorSet.FillUp(ho_RegionOpening, out ho_RegionClosing);
                HOperatorSet.ErosionRectangle1(ho_RegionClosing, out ho_RegionErosion, 50, 50);

                HTuple Width, Height;
                HOperatorSet.GetImageSize(ho_image, out Width, out Height);
                // Builds two frequency-domain Gaussian filters of image size, with sigma filter1
                // and sigma filter2.
                HOperatorSet.GenGaussFilter(out ImageFftr8, filter1, filter1, 0, "none", "rft", Width, Height);
                HOperatorSet.GenGaussFilter(out RegionSpecified, filter2, filter2, 0, "none", "rft", Width, Height);
                // The wider Gaussian minus the narrower one gives a band-pass filter; with the
                // defaults 5 and 4 it responds to features between those two scales.
                HOperatorSet.SubImage(ImageFftr8, RegionSpecified, out ImageIllu, 1, 0);
                // Inverts the gray image so dark spots become bright peaks. With filter1 larger
                // than filter2, as in the defaults, such a compact peak gives a negative band-pass
                // response.
                HOperatorSet.InvertImage(ho_GrayImage1, out Objects);
                // Forward real FFT, convolution with the band-pass filter in frequency space, and
                // inverse FFT back to a real-valued image the size of the original.
                HOperatorSet.RftGeneric(Objects, out ImageFft, "to_freq", "sqrt", "complex", Width);
                HOperatorSet.ConvolFft(ImageFft, ImageIllu, out numberdefects);
                HOperatorSet.RftGeneric(numberdefects, out Images, "from_freq", "n", "real", Width);
                // Limits the filtered image to the eroded screen area, then erodes again by
                // cutWidth by cutHeight to drop a further border band.
                HOperatorSet.ReduceDomain(Images, ho_RegionErosion, out ObjectSelected);

                HOperatorSet.ErosionRectangle1(ObjectSelected, out ho_DomainErosion, cutWidth, cutHeight);
                HOperatorSet.ReduceDomain(ObjectSelected, ho_DomainErosion, out ho_ImageReduced);

                // Smooths the filter response with a Gaussian of size smooth to reduce pixel noise
                // before thresholding.
                HOperatorSet.SmoothImage(ho_ImageReduced, out ho_ImageVmax, "gauss", smooth);
                // Keeps response values between -0.2 and -(blackThreshold / 100000); for example
                // blackThreshold 15 gives an upper bound of -0.00015.
                HOperatorSet.Threshold(ho_ImageVmax, out ho_locationImage, -0.2, -(blackThreshold / 100000));

                HOperatorSet.Connection(ho_locationImage, out ho_DarkConnected);
                HOperatorSet.DilationCircle(ho_DarkConnected, out ho_DarkDilation, 2);
                // Slight dilation merges nearby fragments; candidates of at least 10 pixels count
                // as dark spots.
                HOperatorSet.SelectShape(ho_DarkDilation, out ho_DarkSelected, "area", "and", 10, 99999999999999);

                HOperatorSet.CountObj(ho_DarkSelected, out hv_DarkCount);
                // Any dark spot ends the check as a failure with those borders as the result
                // contours; the bright and mura checks do not run.
                if ((int)(new HTuple(hv_DarkCount.TupleGreater(0))) != 0)
                {
                    HOperatorSet.GenContourRegionXld(ho_DarkSelected, out Contours, "border");
                    msg = "异物";
                    return false;
                }

                // Bright-blob pass on the unfiltered gray image: pixels at or above
                // whiteThreshold.
                HOperatorSet.Threshold(ho_GrayImage1, out ho_WhiteRegion, whiteThreshold, 255);
                // Dilating by radius 30 before connecting joins bright pixels that are close
                // together into one blob, so the area filter sees grown blobs.
                HOperatorSet.DilationCircle(ho_WhiteRegion, out ho_RegionDilation, 30);
                HOperatorSet.Connection(ho_RegionDilation, out ho_WhiteConnected);
                // Unlike the dark-screen path, this range is inclusive at both ends.
                HOperatorSet.SelectShape(ho_WhiteConnected, out ho_WhiteSelected, "area", "and", minArea,
                    maxArea);
                HOperatorSet.CountObj(ho_WhiteSelected, out hv_WhiteCount);

                // No bright blob: the screen passes with null Contours unless the mura check is
                // enabled.
                if ((int)(new HTuple(hv_WhiteCount.TupleEqual(0))) != 0)
                {
                    // Mura pass on the blue channel. It removes the slow illumination trend,
                    // enhances the residue and splits it into watershed basins. Basins with low
                    // co-occurrence energy are merged into defect regions.
                    if (mura)
                    {
                        int k = 0;
                        // Decompose3 needs a three-channel input; a single-channel image raises an
                        // exception here, which the catch block turns into a failure.
                        HOperatorSet.Decompose3(ho_image, out r, out g, out b);
                        EstimateBackgroundIllumination(b, out Illumination);
                        // Result = (b - Illumination) * 2 + 100, e.g. blue 120 over background 110
                        // gives 120, so flat areas sit near 100.
                        HOperatorSet.SubImage(b, Illumination, out ho_ImageSub, 2, 100);
                        // A median filter of radius 9 with mirrored borders suppresses small noise
                        // before segmentation.
                        HOperatorSet.MedianImage(ho_ImageSub, out ho_ImageMedian, "circle", 9, "mirrored");

                        // Splits the image into basins; basins whose separating watershed is less
                        // than 20 gray levels above their minimum are merged.
                        HOperatorSet.WatershedsThreshold(ho_ImageMedian, out ho_Basins, 20);

                        // Computes co-occurrence features per basin at 64 gray levels (LdGray 6)
                        // and direction 0. The first output holds one energy value per basin, in
                        // basin order.
                        HOperatorSet.CoocFeatureImage(ho_Basins, ho_ImageMedian, 6, 0, out hv_tupleMinFeature, out hv_Mean, out hv_Deviation, out _);

                        // Index j maps to basin j + 1 because HALCON object indices start at 1.
                        for (int j = 0; j < hv_tupleMinFeature.Length; j++)
                        {
                            // Each low-energy basin is unioned into one mura region that starts
                            // empty; k counts how many were added.
                            if (hv_tupleMinFeature[j].D <= energy)
                            {
                                HOperatorSet.SelectObj(ho_Basins, out selected, j + 1);
                                HOperatorSet.Union2(selected, ho_MuraDefects, out ho_MuraDefects);
                                k++;
                            }
                        }

                        // No basin at or below the energy threshold means the screen passes.
                        if (k == 0)
                        {
                            msg = "";
                            Contours = null;
                            return true;
                        }

                        // Splits the merged mura region back into connected parts so each part
                        // yields its own contour.
                        HOperatorSet.Connection(ho_MuraDefects, out ho_MuraDefects);
                        HOperatorSet.GenContourRegionXld(ho_MuraDefects, out Contours, "border");
                        msg = "mura检测出暗斑";
                        return false;
                    }

                    // Mura check disabled and no bright blob: the screen passes.
                    msg = "";
                    Contours = null;
                    return true;
                }

                // Bright blobs are failures here; they are sorted left to right so the message
                // lists their mean gray values in that order.
                HOperatorSet.SortRegion(ho_WhiteSelected, out ho_SortedRegions, "first_point", "true", "column");
                msg = "从左往右数，白团的的灰度值为：";

                for (int i = 0; i < hv_WhiteCount.I; i++)
                {
                    HOperatorSet.SelectObj(ho_SortedRegions, out ho_SingleRegion, i + 1);
                    HOperatorSet.Intensity(ho_SingleRegion, ho_GrayImage1, out HTuple hv_BTone, out HTuple hv_Deviation1);
                    HOperatorSet.AreaCenter(ho_SingleRegion, out HTuple hv_Area1, out HTuple hv_Row1, out HTuple hv_Column1);
                    // Every blob has passed the area filter, so the last index always gets no
                    // separator.
                    if (i == hv_WhiteCount.I - 1)
                        msg += hv_BTone;
                    else
                        msg += hv_BTone + "、";

                    ho_SingleRegion.Dispose();
                    hv_BTone.Dispose();
                    hv_Deviation1.Dispose();
                    hv_Area1.Dispose();
                    hv_Row1.Dispose();
                    hv_Column1.Dispose();
                }

                // The contours come from the selected, unsorted regions, so their order may differ
                // from the order in the message.
                HOperatorSet.GenContourRegionXld(ho_WhiteSelected, out Contours, "border");

                // Any bright blob fails the screen.
                return false;
            }
            catch (Exception e)
            {
                // An exception gives a failure with null contours, which the caller measures as
                // zero results.
                msg = e.Message ?? "";
                Contours = null;
                return false;
            }
            finally
            {
                // Releases the intermediate images and regions; Contours is not disposed because
                // the caller owns it.
                ho_GrayImage1.Dispose();
                ho_Region.Dispose();
                ho_RegionOpening.Dispose();
                ho_RegionClosing.Dispose();
                ho_RegionErosion.Dispose();
                ho_locationImage.Dispose();
                ho_DarkConnected.Dispose();
                ho_DarkDilation.Dispose();
                ho_DarkSelected.Dispose();
                ho_WhiteRegion.Dispose();
                ho_RegionDilation.Dispose();
                ho_WhiteConnected.Dispose();
                ho_WhiteSelected.Dispose();
                ho_SortedRegions.Dispose();
                ho_SingleRegion.Dispose();

                r.Dispose();
                g.Dispose();
                b.Dispose();
                ho_ImageSub.Dispose();
                ho_ImageMedian.Dispose();
                ho_Basins.Dispose();
                selected.Dispose();
                ho_MuraDefects.Dispose();

                Objects.Dispose();
                ImageFft.Dispose();
                ho_ImageVmax.Dispose();
                ImageFftr8.Dispose();
                RegionSpecified.Dispose();
                ImageIllu.Dispose();
                numberdefects.Dispose();
                Images.Dispose();
                ho_DomainErosion.Dispose();
                ho_ImageReduced.Dispose();
                Illumination.Dispose();
                ObjectSelected.Dispose();
            }
        }

        public static void EstimateBackgroundIllumination(HObject ho_image, out HObject Illumination)
        {
            // Local iconic variables 

            HObject ho_ImageFFT, ho_GaussFilter, ho_ImageConvol;

            // Local control variables 
            HTuple hv_Width = null, hv_Height = null;

            // Initialize local and output iconic variables 
            HOperatorSet.GenEmptyObj(out ho_ImageFFT);
            // Estimates slow brightness variation by low-pass filtering in the frequency domain.
            // It transforms the image forward, multiplies by a Gaussian with sigma 50, and
            // transforms back to a byte image of the same size.
            HOperatorSet.GenEmptyObj(out ho_GaussFilter);
            HOperatorSet.GenEmptyObj(out ho_ImageConvol);

            try
            {
                // The width and height size both the transform and the Gaussian filter, so the
                // filter matches the spectrum it multiplies.
                HOperatorSet.GetImageSize(ho_image, out hv_Width, out hv_Height);
                HOperatorSet.RftGeneric(ho_image, out ho_ImageFFT, "to_freq", "none", "complex",
                    hv_Width);
                // A sigma of 50 keeps only very low frequencies, leaving the background shading
                // without local spots.
                HOperatorSet.GenGaussFilter(out ho_GaussFilter, 50, 50, 0, "n", "rft", hv_Width,
                    hv_Height);
                HOperatorSet.ConvolFft(ho_ImageFFT, ho_GaussFilter, out ho_ImageConvol);
                // Converting back to byte makes the result the same type as the input channel,
                // which the following SubImage needs.
                HOperatorSet.RftGeneric(ho_ImageConvol, out Illumination, "from_freq", "none",
                    "byte", hv_Width);

                return;
            }
            catch (Exception)
            {
                // On error the caller receives an empty object instead of an unassigned output,
                // and its SubImage then fails into its own catch block.
                HOperatorSet.GenEmptyObj(out Illumination);
            }
            finally
            {
                // Only the intermediates are disposed; Illumination belongs to the caller.
                ho_ImageFFT.Dispose();
                ho_GaussFilter.Dispose();
                ho_ImageConvol.Dispose();
            }
        }
    }
}
