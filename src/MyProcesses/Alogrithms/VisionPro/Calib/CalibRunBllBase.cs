/*
 * Moves values between program code and the input and output terminals of a Cognex VisionPro tool
 * block, and writes calibration images to disk as JPEG files. Derived classes override Run and use
 * the protected Set/Get helpers. Each setter creates a missing input terminal of the matching type
 * before assigning. Each getter adds a missing output terminal, reports it and returns a fallback
 * value. Failures inside the helpers' try blocks go to AddErrMsg as message and stack trace
 * instead of propagating. SaveRawImage keeps its folder in a field, so successive saves share one
 * folder until a caller asks for a new one.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.ImageFile;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.ToolBlock;
using MyProcesses.BllPlugins;
using MyProcesses.Models.SystemModels;
using System;
using System.IO;
using System.Windows.Forms;

namespace MyProcesses.Alogrithms.VisionPro.Calib
{
    /// <summary>
    /// Holds the calibration input, the message callbacks and the cached image folder that derived
    /// calibration runs share.
    /// </summary>
    public class CalibRunBllBase
    {
        private CalibInputData calibData = new CalibInputData();
        /// <summary>
        /// Reading CalibData through this property never yields null: assigning null stores a fresh
        /// CalibInputData instead.
        /// </summary>
        public CalibInputData CalibData
        {
            get { return calibData; }
            set
            {
                calibData = value;

                if (calibData == null)
                {
                    calibData = new CalibInputData();
                }
            }
        }

        /// <summary>
        /// Every call goes through ?.Invoke, so when this is left unset, error text is silently
        /// dropped.
        /// </summary>
        public Action<string> AddErrMsg { get; set; }
        public Action<string> AddSysMsg { get; set; }
        /// <summary>
        /// One JPEG writer is reused; each SaveRawImage call opens a file, appends one image and
        /// closes it before returning.
        /// </summary>
        private CogImageFileJPEG saveImageFile = new CogImageFileJPEG();
        public bool RunResult = true;

        /// <summary>
        /// Does nothing here; derived calibration runs supply the work.
        /// </summary>
        public virtual void Run(int index)
        {
        }

        public ICogImage GetImage()
        {
            if (this.CalibData != null)
            {
                _ = this.CalibData.CameraData;
            }

            return null;
        }

        /// <summary>
        /// Folder for SaveRawImage, ending in a backslash once built; empty until the first save
        /// with an image.
        /// </summary>
        private string path = "";
        /// <summary>
        /// CurrentProductName and CalibType are both folder segments in the path SaveRawImage
        /// builds, so they must be set before a save that creates a new folder.
        /// </summary>
        public string CurrentProductName = "";
        protected string CalibType = "棋盘格标定";

        /// <summary>
        /// 保存磁盘图像
        /// </summary>
        protected void SaveRawImage(ICogImage image, int index, bool createNewPath)
        {
            // A null image returns before any folder is created or the cached path is touched.
            if (image == null)
                return;
            // A new folder is built when the caller asks for one or when none exists yet;
            // otherwise the image joins the previous folder.
            if (createNewPath || string.IsNullOrEmpty(path))
            {
                // Layout is
                // StartupPath\SystemData\Data\<product>\CalibImage\<CalibName>\<CalibType>\<yyyyMMdd>\<HHmmss.fff>.
                // The millisecond time folder keeps separate runs on the same day apart.
                path = System.Windows.Forms.Application.StartupPath + @"\SystemData\Data\" + CurrentProductName + @"\CalibImage\" + this.CalibData.CalibName + @"\" + CalibType + @"\" + DateTime.Now.ToString("yyyyMMdd") + @"\" + DateTime.Now.ToString("HHmmss.fff");
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                // The trailing separator is added whether or not the folder existed, so the file
                // goes inside it.
                path += @"\";
            }
            this.saveImageFile.Quality = 100;
            // The file is named after index, so index 3 writes "3.jpg" into the current folder.
            this.saveImageFile.Open(path + index.ToString() + ".jpg", CogImageFileModeConstants.Write);
            this.saveImageFile.Append(image);
            this.saveImageFile.Close();
        }

        /// <summary>
        /// 控件设置TB图像
        /// </summary>
        protected void SetTBImage(CogToolBlock TB, ICogImage image)
        {
            // Uses the fixed terminal name "InputImage"; the overload below takes any name.
            try
            {
                if (!TB.Inputs.Contains("InputImage"))
                {
                    TB.Inputs.Add(new CogToolBlockTerminal("InputImage", typeof(ICogImage)));
                }

                TB.Inputs["InputImage"].Value = image;
            }
            catch (Exception er)
            {
                AddErrMsg?.Invoke(er.Message);
                AddErrMsg?.Invoke(er.StackTrace);
            }
        }

        /// <summary>
        /// 控件设置TB图像
        /// </summary>
        protected void SetTBImage(CogToolBlock TB, ICogImage image, string imageName)
        {
            // If the terminal is missing, it is added with type ICogImage before the assignment,
            // so the first call on a new tool block still succeeds.
            try
            {
                if (!TB.Inputs.Contains(imageName))
                {
                    TB.Inputs.Add(new CogToolBlockTerminal(imageName, typeof(ICogImage)));
                }

                TB.Inputs[imageName].Value = image;
            }
            catch (Exception er)
            {
                AddErrMsg?.Invoke(er.Message);
                AddErrMsg?.Invoke(er.StackTrace);
            }
        }

        /// <summary>
        /// 获取TB图像值
        /// </summary>
        protected ICogImage GetTBImage(CogToolBlock TB, string valueName)
        {
            // A missing output is added and logged, but this call still returns null. Later calls
            // find the terminal and read its value.
            if (!TB.Outputs.Contains(valueName))
            {
                TB.Outputs.Add(new CogToolBlockTerminal(valueName, typeof(ICogImage)));
                AddErrMsg?.Invoke("输出端不包含Key：" + valueName);
                return null;
            }

            try
            {
                // A value that is null or not an ICogImage yields null through the as cast rather
                // than an exception.
                return TB.Outputs[valueName].Value as ICogImage;
            }
            catch (Exception er)
            {
                AddErrMsg?.Invoke(er.Message);
                AddErrMsg?.Invoke(er.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// 控件设置TB double值
        /// </summary>
        protected void SetTBDouble(CogToolBlock TB, double value, string valueName)
        {
            // Adds a double-typed input terminal on first use, then assigns the value.
            try
            {
                if (!TB.Inputs.Contains(valueName))
                {
                    TB.Inputs.Add(new CogToolBlockTerminal(valueName, typeof(double)));
                }

                TB.Inputs[valueName].Value = value;
            }
            catch (Exception er)
            {
                AddErrMsg?.Invoke(er.Message);
                AddErrMsg?.Invoke(er.StackTrace);
            }
        }

        /// <summary>
        /// 获取TB double值
        /// </summary>
        protected double GetTBDouble(CogToolBlock TB, string valueName)
        {
            // 9999 is the fallback for a missing terminal or a failed conversion. A genuine output
            // of 9999 looks the same to the caller.
            if (!TB.Outputs.Contains(valueName))
            {
                TB.Outputs.Add(new CogToolBlockTerminal(valueName, typeof(double)));
                AddErrMsg?.Invoke("输出端不包含Key：" + valueName);
                return 9999;
            }

            try
            {
                return Convert.ToDouble(TB.Outputs[valueName].Value);
            }
            catch (Exception er)
            {
                AddErrMsg?.Invoke(er.Message);
                AddErrMsg?.Invoke(er.StackTrace);
                return 9999;
            }
        }

        /// <summary>
        /// 控件设置TB double array值
        /// </summary>
        protected void SetTBDoubleArray(CogToolBlock TB, double[] value, string valueName)
        {
            // The array reference is stored as given, with no copy made here.
            try
            {
                if (!TB.Inputs.Contains(valueName))
                {
                    TB.Inputs.Add(new CogToolBlockTerminal(valueName, typeof(double[])));
                }

                TB.Inputs[valueName].Value = value;
            }
            catch (Exception er)
            {
                AddErrMsg?.Invoke(er.Message);
                AddErrMsg?.Invoke(er.StackTrace);
            }
        }

        /// <summary>
        /// 获取TB double array值
        /// </summary>
        protected double[] GetTBDoubleArray(CogToolBlock TB, string valueName)
        {
            // Missing terminal, null value or a value of another type all give null.
            if (!TB.Outputs.Contains(valueName))
            {
                TB.Outputs.Add(new CogToolBlockTerminal(valueName, typeof(double[])));
                AddErrMsg?.Invoke("输出端不包含Key：" + valueName);
                return null;
            }

            try
            {
                return TB.Outputs[valueName].Value as double[];
            }
            catch (Exception er)
            {

                AddErrMsg?.Invoke(er.Message);
                AddErrMsg?.Invoke(er.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// 控件设置TB int值
        /// </summary>
        protected void SetTBInt(CogToolBlock TB, int value, string valueName)
        {
            // Adds an int-typed input terminal on first use, then assigns the value.
            try
            {
                if (!TB.Inputs.Contains(valueName))
                {
                    TB.Inputs.Add(new CogToolBlockTerminal(valueName, typeof(int)));
                }

                TB.Inputs[valueName].Value = value;
            }
            catch (Exception er)
            {
                AddErrMsg?.Invoke(er.Message);
                AddErrMsg?.Invoke(er.StackTrace);
            }
        }

        /// <summary>
        /// 获取TB int值
        /// </summary>
        protected int GetTBInt(CogToolBlock TB, string valueName)
        {
            // As with doubles, 9999 marks a missing terminal or a failed conversion.
            if (!TB.Outputs.Contains(valueName))
            {
                TB.Outputs.Add(new CogToolBlockTerminal(valueName, typeof(int)));
                AddErrMsg?.Invoke("输出端不包含Key：" + valueName);
                return 9999;
            }

            try
            {
                // Convert.ToInt32 rounds a double to the nearest integer, with ties to even, so
                // 2.5 gives 2 and 3.5 gives 4. Null gives 0, and an out-of-range value throws and
                // returns 9999.
                return Convert.ToInt32(TB.Outputs[valueName].Value);
            }
            catch (Exception er)
            {
                AddErrMsg?.Invoke(er.Message);
                AddErrMsg?.Invoke(er.StackTrace);
                return 9999;
            }
        }

        /// <summary>
        /// 控件设置TB bool值
        /// </summary>
        protected void SetTBBool(CogToolBlock TB, bool value, string valueName)
        {
            // Adds a bool-typed input terminal on first use, then assigns the value.
            try
            {
                if (!TB.Inputs.Contains(valueName))
                {
                    TB.Inputs.Add(new CogToolBlockTerminal(valueName, typeof(bool)));
                }

                TB.Inputs[valueName].Value = value;
            }
            catch (Exception er)
            {
                AddErrMsg?.Invoke(er.Message);
                AddErrMsg?.Invoke(er.StackTrace);
            }
        }

        /// <summary>
        /// 获取TB bool值
        /// </summary>
        protected bool GetTBBool(CogToolBlock TB, string valueName)
        {
            // The fallback here is false, which callers cannot tell apart from a real false
            // output.
            if (!TB.Outputs.Contains(valueName))
            {
                TB.Outputs.Add(new CogToolBlockTerminal(valueName, typeof(bool)));
                AddErrMsg?.Invoke("输出端不包含Key：" + valueName);
                return false;
            }

            try
            {
                // Convert.ToBoolean gives false for null, accepts the strings "True" and "False"
                // in any case, and treats any nonzero number as true.
                return Convert.ToBoolean(TB.Outputs[valueName].Value);
            }
            catch (Exception er)
            {
                AddErrMsg?.Invoke(er.Message);
                AddErrMsg?.Invoke(er.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// 控件设置TB 直线值
        /// </summary>
        protected void SetTBLine(CogToolBlock TB, CogLine value, string valueName)
        {
            // Adds a CogLine-typed input terminal on first use, then assigns the value.
            try
            {
                if (!TB.Inputs.Contains(valueName))
                {
                    TB.Inputs.Add(new CogToolBlockTerminal(valueName, typeof(CogLine)));
                }

                TB.Inputs[valueName].Value = value;
            }
            catch (Exception er)
            {
                AddErrMsg?.Invoke(er.Message);
                AddErrMsg?.Invoke(er.StackTrace);
            }
        }

        /// <summary>
        /// 获取TB 直线值
        /// </summary>
        protected CogLine GetTBLine(CogToolBlock TB, string valueName)
        {
            // Missing terminal, null value or a value that is not a CogLine all give null.
            if (!TB.Outputs.Contains(valueName))
            {
                TB.Outputs.Add(new CogToolBlockTerminal(valueName, typeof(CogLine)));
                AddErrMsg?.Invoke("输出端不包含Key：" + valueName);
                return null;
            }

            try
            {
                return TB.Outputs[valueName].Value as CogLine;
            }
            catch (Exception er)
            {
                AddErrMsg?.Invoke(er.Message);
                AddErrMsg?.Invoke(er.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// 控件设置TB 线段值
        /// </summary>
        protected void SetTBSegment(CogToolBlock TB, CogLineSegment value, string valueName)
        {
            // Adds a CogLineSegment-typed input terminal on first use, then assigns the value.
            try
            {
                if (!TB.Inputs.Contains(valueName))
                {
                    TB.Inputs.Add(new CogToolBlockTerminal(valueName, typeof(CogLineSegment)));
                }

                TB.Inputs[valueName].Value = value;
            }
            catch (Exception er)
            {
                AddErrMsg?.Invoke(er.Message);
                AddErrMsg?.Invoke(er.StackTrace);
            }
        }

        /// <summary>
        /// 获取TB 线段值
        /// </summary>
        protected CogLineSegment GetTBSegment(CogToolBlock TB, string valueName)
        {
            // Missing terminal, null value or a value that is not a CogLineSegment all give null.
            if (!TB.Outputs.Contains(valueName))
            {
                TB.Outputs.Add(new CogToolBlockTerminal(valueName, typeof(CogLineSegment)));
                AddErrMsg?.Invoke("输出端不包含Key：" + valueName);
                return null;
            }

            try
            {
                return TB.Outputs[valueName].Value as CogLineSegment;
            }
            catch (Exception er)
            {

                AddErrMsg?.Invoke(er.Message);
                AddErrMsg?.Invoke(er.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// 控件设置TB 圆形值
        /// </summary>
        protected void SetTBCircle(CogToolBlock TB, CogCircle value, string valueName)
        {
            // Adds a CogCircle-typed input terminal on first use, then assigns the value.
            try
            {
                if (!TB.Inputs.Contains(valueName))
                {
                    TB.Inputs.Add(new CogToolBlockTerminal(valueName, typeof(CogCircle)));
                }

                TB.Inputs[valueName].Value = value;
            }
            catch (Exception er)
            {
                AddErrMsg?.Invoke(er.Message);
                AddErrMsg?.Invoke(er.StackTrace);
            }
        }

        /// <summary>
        /// 获取TB 圆形值
        /// </summary>
        protected CogCircle GetTBCircle(CogToolBlock TB, string valueName)
        {
            // Missing terminal, null value or a value that is not a CogCircle all give null.
            if (!TB.Outputs.Contains(valueName))
            {
                TB.Outputs.Add(new CogToolBlockTerminal(valueName, typeof(CogCircle)));
                AddErrMsg?.Invoke("输出端不包含Key：" + valueName);
                return null;
            }

            try
            {
                return TB.Outputs[valueName].Value as CogCircle;
            }
            catch (Exception er)
            {

                AddErrMsg?.Invoke(er.Message);
                AddErrMsg?.Invoke(er.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// 获取TB record值
        /// </summary>
        protected CogRecord GetTBRecord(CogToolBlock TB, string valueName)
        {
            // Records are only read back from outputs; a missing terminal is added and logged, and
            // null is returned.
            if (!TB.Outputs.Contains(valueName))
            {
                TB.Outputs.Add(new CogToolBlockTerminal(valueName, typeof(CogRecord)));
                AddErrMsg?.Invoke("输出端不包含Key：" + valueName);
                return null;
            }

            try
            {
                return TB.Outputs[valueName].Value as CogRecord;
            }
            catch (Exception er)
            {
                AddErrMsg?.Invoke(er.Message);
                AddErrMsg?.Invoke(er.StackTrace);
                return null;
            }
        }
    }
}
