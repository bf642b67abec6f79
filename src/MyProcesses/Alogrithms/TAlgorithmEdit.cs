/*
 * Provides the shared editing panel for an algorithm tool held in Subject. It shows the input
 * image in one window and, after a run, shows the input with the tool's record overlays in a
 * second window, colored by pass or fail. Derived panels fill in the empty virtual hooks:
 * UpdataInputs pushes control values into Subject before each run and save, UpdataOutputs shows
 * results after a run, and LoadParas refreshes controls after parameters are read from a file.
 * Images arrive as any object and are converted with TAlgorithm.ToHObject only for display. Most
 * handlers read Subject without a null check, so it has to be set before the buttons are used.
 */
using HalconDotNet;
using MyControls;
using OpenCvSharp;
using System;
using System.IO;

namespace MyProcesses.Alogrithms
{
    /// <summary>
    /// 工具参数界面的基类:输入图像、结果图像窗口和运行、打开图片、保存和读取参数
    /// </summary>
    public class TAlgorithmEdit : UserControl
    {
        private object inputImage;

        public TAlgorithm Subject { get; set; }

        /// <summary>
        /// 工具的消息
        /// </summary>
        public string Msg => Subject?.Msg ?? "";

        public MyHSmartWindowControl inputImageHSmartWindowControl = new MyHSmartWindowControl();
        public MyHSmartWindowControl recordImageHSmartWindowControl = new MyHSmartWindowControl();
        public ToolTip lblMsgToolTip = new ToolTip();

        public TAlgorithmEdit()
        {
        }

        /// <summary>
        /// 界面的输入图像,设置后也是工具的输入图像,并显示在输入图像窗口
        /// </summary>
        public object InputImage
        {
            get => inputImage;
            set
            {
                inputImage = value;
                if (Subject != null)
                {
                    Subject.InputImage = value;
                }
                // Subject receives the raw value, and only the display uses the converted HObject.
                // A value that doesn't convert is still stored, but the window stays unchanged.
                HObject image = TAlgorithm.ToHObject(value);
                if (image != null)
                {
                    inputImageHSmartWindowControl.ShowHoImage(image, true);
                }
            }
        }

        /// <summary>
        /// 更新输入,然后运行
        /// </summary>
        public void Run()
        {
            // Controls are copied into Subject first so the run uses what the panel shows.
            UpdataInputs();
            Subject.Run();
        }

        public virtual void LoadParas()
        {
        }

        public virtual void UpdataInputs()
        {
        }

        public virtual void UpdataOutputs()
        {
        }

        /// <summary>
        /// 运行后在结果窗口显示图像和记录,再更新输出
        /// </summary>
        public virtual void btnRun_Click(object sender, EventArgs e)
        {
            if (Subject.InputImage != null)
            {
                // Going through the InputImage setter refreshes the input window and keeps the
                // panel's copy equal to the tool's.
                InputImage = Subject.InputImage;
            }
            Run();
            // The color is chosen before anything is drawn, so the image and overlays show the
            // pass (green) or fail (red) state of this run.
            recordImageHSmartWindowControl.SetColor(Subject.Result ? "green" : "red");
            HObject image = TAlgorithm.ToHObject(Subject.InputImage);
            if (image != null)
            {
                recordImageHSmartWindowControl.ShowHoImage(image, true);
            }
            if (Subject.Record != null)
            {
                recordImageHSmartWindowControl.DispObj(Subject.Record.RecordObject_OK, true);
                recordImageHSmartWindowControl.DispObj(Subject.Record.RecordObject_NG, false);
            }
            if (Subject.Record is MsgRecord record)
            {
                // Msg, Result, Column and Row are parallel arrays read at the same index. The
                // count comes from Msg, and a Result value of 1 is passed on as true.
                for (int i = 0; i < record.Msg.Length; i++)
                {
                    recordImageHSmartWindowControl.ShowMsg(record.Msg[i], record.Result[i] == 1, record.Column[i], record.Row[i]);
                }
            }
            // Outputs are refreshed last, after the record window shows this run.
            UpdataOutputs();
        }

        /// <summary>
        /// 打开图片为 Mat
        /// </summary>
        public virtual void btnLoadImage_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "Image Files (*.png;*.jpg;*.jpeg;*.bmp;*.tif;*.tiff)|*.png;*.jpg;*.jpeg;*.bmp;*.tif;*.tiff|All Files (*.*)|*.*";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The file is read as a 3-channel color Mat. Cv2.ImRead returns an empty Mat
                    // instead of throwing when it can't decode the file.
                    InputImage = Cv2.ImRead(openFileDialog.FileName, ImreadModes.Color);
                }
            }
        }

        /// <summary>
        /// 用 HALCON 读图;不是图片的文件读取时抛出异常,按导入失败返回 null
        /// </summary>
        protected static HObject ReadImage(string fileName)
        {
            try
            {
                // The catch covers any HALCON error, such as a missing file, so callers only ever
                // see a null result.
                HOperatorSet.ReadImage(out HObject image, fileName);
                return image;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 先更新输入,再以选择的名字把工具保存到选择的文件夹
        /// </summary>
        public virtual void btnSaveParas_Click(object sender, EventArgs e)
        {
            UpdataInputs();
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Title = "保存文件";
                saveFileDialog.InitialDirectory = Application.StartupPath;
                saveFileDialog.Filter = "文本文件 (*.json)|*.json|所有文件 (*.*)|*.*";
                saveFileDialog.FileName = $"{Subject.strProcessName}.json";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The chosen file name becomes the tool's name, and only its folder is passed
                    // to Save. For example, choosing …\tools\Blob1.json renames the tool to Blob1
                    // and saves into …\tools.
                    Subject.strProcessName = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
                    Subject.Save(Path.GetDirectoryName(saveFileDialog.FileName));
                }
            }
        }

        public virtual void btnLoadParas_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "文本文件 (*.json)|*.json|所有文件 (*.*)|*.*";
                // Load is tried only after OK, and controls are refreshed only when Load reports
                // success.
                if (openFileDialog.ShowDialog() == DialogResult.OK && Subject.Load(openFileDialog.FileName))
                {
                    LoadParas();
                }
            }
        }

        public virtual void ckbDrawRoi_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 在输入图像窗口放一个所选类型的默认ROI:图像中心,图像宽高的四分之一
        /// </summary>
        public virtual void cmbTypeRoi_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo text must match a RoiType name exactly. Any other text returns early and
            // leaves the current ROI as it is.
            if (!Enum.TryParse((sender as Control)?.Text, out RoiType roiType))
            {
                return;
            }
            HObject image = TAlgorithm.ToHObject(InputImage);
            // Without a convertible image both sizes stay 0, so every ROI below collapses to the
            // origin with zero size.
            double width = 0, height = 0;
            if (image != null)
            {
                HOperatorSet.GetImageSize(image, out HTuple w, out HTuple h);
                width = w.D;
                height = h.D;
            }
            switch (roiType)
            {
                case RoiType.Rectangle2:
                    // For a 640×480 image this gives (320, 240), angle 0, then 160 and 120. The
                    // circle below gets the same center with radius 160.
                    inputImageHSmartWindowControl.oRoi = new HRectangle2(width / 2, height / 2, 0, width / 4, height / 4);
                    break;
                case RoiType.Circle:
                    inputImageHSmartWindowControl.oRoi = new HCircle(width / 2, height / 2, width / 4);
                    break;
                case RoiType.Segment:
                    // Unlike the others, the segment starts at (0, 0) and reaches a quarter of the
                    // image size, which is (160, 120) for 640×480.
                    inputImageHSmartWindowControl.oRoi = new HSegment(0, 0, width / 4, height / 4);
                    break;
                default:
                    // Any other parsed type clears the ROI.
                    inputImageHSmartWindowControl.oRoi = null;
                    break;
            }
        }

        public virtual void cmbFixture_SelectedIndexChanged(object sender, EventArgs e)
        {
            string name = (sender as Control)?.Text ?? "";
            // An unknown or empty name gives a new default Fixture instead of failing.
            Subject.Params.Fixture = IProcess.dicFixtures.ContainsKey(name) ? IProcess.dicFixtures[name] : new Fixture();
        }
    }
}
