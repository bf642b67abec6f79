/*
 * Edits a fixture tool: the tool's Column, Row, Phi and Name inputs and an optional ROI are bound
 * to text boxes, a ROI type list, a draw checkbox and two HALCON image windows. On load the
 * windows are placed in their panels, the ROI list is filled, LoadParas pushes the tool's stored
 * values into the controls, and the last result is shown. UpdataInputs copies the controls back
 * into Subject.Params, storing the drawn ROI relative to Params.Fixture, and btnSaveParas_Click
 * calls it before saving. btnRun_Click runs the tool, then redraws the status strip, the result
 * image and its overlays on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using HalconDotNet;
using MyControls;

namespace MyProcesses.Alogrithms
{
    public partial class CreateFixtureToolEdit : TAlgorithmEdit
    {
        /// <summary>
        /// Subject is assigned before InitializeComponent. A null argument gets a fresh
        /// CreateFixtureTool, so Subject is never null for Load or the handlers.
        /// </summary>
        public CreateFixtureToolEdit(CreateFixtureTool subject = null)
        {
            if (null != subject)
            {
                this.Subject = subject;
            }
            else
            {
                this.Subject = new CreateFixtureTool();
            }
            this.Dock = DockStyle.Fill;
            InitializeComponent();

        }
        /// <summary>
        /// LoadParas only posts its work with BeginInvoke, so the status labels set below are
        /// filled before the parameter controls are.
        /// </summary>
        private void CreateFixtureToolEdit_Load(object sender, EventArgs e)
        {
            //控件初始化
            pnlInputImage.Controls.Add(this.inputImageHSmartWindowControl);
            this.inputImageHSmartWindowControl.Dock = DockStyle.Fill;
            pnlRecordImage.Controls.Add(this.recordImageHSmartWindowControl);
            this.recordImageHSmartWindowControl.Dock = DockStyle.Fill;

            // Every RoiType name becomes a combo item and None is the default text; LoadParas may
            // later switch it to Rectangle2 or Circle from the stored ROI.
            foreach (var item in Enum.GetValues(typeof(RoiType)))
            {
                cmbTypeRoi.Items.Add(item.ToString());
            }
            cmbTypeRoi.Text = RoiType.None.ToString();
            LoadParas();

            if (Subject.Result)
            {
                this.lblResult.BackColor = System.Drawing.Color.Green;
                this.lblResult.Text = "True";
            }
            else
            {
                this.lblResult.BackColor = System.Drawing.Color.Red;
                this.lblResult.Text = "False";
            }

            // Only the first 50 characters fit in the status label; a 80-character message shows
            // characters 0 to 49, and the full text goes into the tooltip.
            this.lblMsg.Text = (Msg.Length > 50) ? Msg.Substring(0, 50) : Msg;
            this.lblMsgToolTip.SetToolTip(BtmStatusStrip, Msg);
            this.lblRunTime.Text = $"{Subject.RunTime}ms";
        }

        /// <summary>
        /// Each numeric box falls back to the value already stored when TryParse fails, so typing
        /// "abc" into Column leaves Inputs["Column"] unchanged. Name is copied as typed, an empty
        /// string included.
        /// </summary>
        public override void UpdataInputs()
        {
            //首先获取界面上的参数
            double tmp = 0;
            Subject.Params.Inputs["Column"] = (double.TryParse(dtxtColumn.Text, out tmp)) ? tmp : Subject.Params.Inputs["Column"];
            Subject.Params.Inputs["Row"] = (double.TryParse(dtxtRow.Text, out tmp)) ? tmp : Subject.Params.Inputs["Row"];
            Subject.Params.Inputs["Phi"] = (double.TryParse(dtxtPhi.Text, out tmp)) ? tmp : Subject.Params.Inputs["Phi"];
            Subject.Params.Inputs["Name"] = Convert.ToString(dtxtName.Text);

            // The drawn ROI is stored relative to Params.Fixture. A rectangle at X=300 with
            // Fixture.X=100 is saved with X=200, and its Phi is reduced by Fixture.Phi while width
            // and height are kept. A circle keeps its radius, and a segment shifts both endpoints.
            // Any other ROI type, or no ROI, is replaced by an empty ROI.
            if (inputImageHSmartWindowControl.oRoi?.GetType() is Type roi)
            {
                if (roi == typeof(HRectangle2))
                {
                    HRectangle2 roi1 = (HRectangle2)inputImageHSmartWindowControl.oRoi;
                    Subject.Params.ROI = new HRectangle2(roi1.X - Subject.Params.Fixture.X, roi1.Y - Subject.Params.Fixture.Y, roi1.Phi - Subject.Params.Fixture.Phi, roi1.Width, roi1.Height);
                } 
                else if (roi == typeof(HCircle))
                {
                    HCircle roi1 = (HCircle)inputImageHSmartWindowControl.oRoi;
                    Subject.Params.ROI = new HCircle(roi1.X - Subject.Params.Fixture.X, roi1.Y - Subject.Params.Fixture.Y,roi1.Radius);

                }
                else if (roi == typeof(HSegment))
                {
                    HSegment roi1 = (HSegment)inputImageHSmartWindowControl.oRoi;
                    Subject.Params.ROI = new HSegment(roi1.StartX - Subject.Params.Fixture.X, roi1.StartY - Subject.Params.Fixture.Y, roi1.EndX - Subject.Params.Fixture.X, roi1.EndY - Subject.Params.Fixture.Y);
                }
                else
                {
                    Subject.Params.ROI = new ROI();
                }
            }
            else
            {
                Subject.Params.ROI = new ROI();
            }
        }


        /// <summary>
        /// The body runs later on the UI thread through BeginInvoke. Inputs may hold either lists
        /// of doubles, where the first element is used, or plain doubles. If Row matches neither
        /// shape, the boxes show 0.
        /// </summary>
        public override void LoadParas()
        {
            this.BeginInvoke(new Action(() =>
            {
                double row = 0;
                double column = 0;
                double Phi = 0;
                string Name = "";

                //首先将算法工具子类里的值取出来，即类的成变量
                if ((Subject.Params.Inputs["Row"] is List<double>)
                    && ((Subject.Params.Inputs["Row"] as List<double>).Count > 0))
                {
                    // Column and Phi are read with the same list shape as Row, and only index 0 of
                    // each is shown.
                    row = (Subject.Params.Inputs["Row"] as List<double>)[0];
                    column = (Subject.Params.Inputs["Column"] as List<double>)[0];
                    Phi = (Subject.Params.Inputs["Phi"] as List<double>)[0];
                    Name = (string)Subject.Params.Inputs["Name"];
                }
                else if (Subject.Params.Inputs.ContainsKey("Row")
                   && Subject.Params.Inputs["Row"] is double)
                {
                    row = (double)(Subject.Params.Inputs["Row"]);
                    column = (double)(Subject.Params.Inputs["Column"]);
                    Phi = (double)(Subject.Params.Inputs["Phi"]);
                    Name = (string)(Subject.Params.Inputs["Name"]);
                }
              
                dtxtColumn.Text = column.ToString();
                dtxtRow.Text = row.ToString();
                dtxtPhi.Text = Phi.ToString();
                dtxtName.Text = Subject.Params.Inputs["Name"].ToString();

                //把界面上指定的参数赋值给控件的属性
                if (Subject.InputImage is HObject)
                {
                    inputImageHSmartWindowControl.ShowHoImage((HObject)Subject.InputImage, true);
                }
                // Rectangle2 and Circle ROIs select their combo entry. Any other ROI type leaves
                // the combo text as it was.
                if (Subject.Params.ROI != null)
                {
                    if (Subject.Params.ROI?.GetType() is Type roi)
                    {
                        if (roi == typeof(HRectangle2))
                        {
                            cmbTypeRoi.Text = RoiType.Rectangle2.ToString();
                        }
                        else if (roi == typeof(HCircle))
                        {
                            cmbTypeRoi.Text = RoiType.Circle.ToString();
                        }
                    }

                    // Unchecking and then rechecking the box raises CheckedChanged twice. The
                    // uncheck clears Subject.Params.ROI, which is why the last line of this method
                    // restores the ROI afterwards.
                    if (cmbTypeRoi.Text.ToString() != RoiType.None.ToString())
                    {
                        ckbDrawRoi.Checked = false;
                        Thread.Sleep(50);
                        ckbDrawRoi.Checked = true;
                    }

                }
                inputImageHSmartWindowControl.oRoi = Subject.Params.ROI;
            }));
        }


        public override void UpdataOutputs()
        {
        }

        /// <summary>
        /// Subject.InputImage is copied into this.InputImage only when it is set, so otherwise the
        /// image already held here stays. The elapsed time shown is taken when the posted UI work
        /// runs, so it also counts any wait in the message queue after Run returns.
        /// </summary>
        public override void btnRun_Click(object sender, EventArgs e)
        {
            if (Subject.InputImage!=null)
            {
                this.InputImage = Subject.InputImage;
            }
           
            DateTime StartTime = DateTime.Now;          
            Run();
            this.BeginInvoke(new Action(() =>
            {
                if (Subject.Result)
                {
                    this.lblResult.BackColor = System.Drawing.Color.Green;
                    this.lblResult.Text = "True";  
                    // The window colour follows the result before the image and overlays are
                    // drawn, so red marks a failed run.
                    this.recordImageHSmartWindowControl.SetColor("green");
                }
                else
                {
                    this.lblResult.BackColor = System.Drawing.Color.Red;
                    this.lblResult.Text = "False";
                    this.recordImageHSmartWindowControl.SetColor("red");
                }

                this.lblMsg.Text = (Msg.Length > 50) ? Msg.Substring(0, 50) : Msg;
                this.lblMsgToolTip.SetToolTip(BtmStatusStrip, Msg);
                this.lblRunTime.Text = $"{(DateTime.Now - StartTime).TotalMilliseconds}ms";
                UpdataOutputs();
                imgTabControl.SelectedTab = tabPageRecordImage;
                if (Subject.InputImage != null && Subject.InputImage is HObject)
                {
                    HOperatorSet.GetImageSize((HObject)Subject.InputImage, out var imgWidth, out HTuple imgHeight);
                    // The image is shown before the record objects so that the overlays are drawn
                    // on top of it.
                    this.recordImageHSmartWindowControl.ShowHoImage((HObject)Subject.InputImage, true);

                }
                // OK objects are drawn with the true flag and NG objects with false. Msg, Result,
                // Column and Row are read as parallel arrays up to Msg.Length, and each text is
                // placed at its Column/Row, shown as OK when its Result is 1.
                if (Subject.Record is MsgRecord Msgrecord)
                {               
                    recordImageHSmartWindowControl.DispObj(Msgrecord.RecordObject_OK, true);
                    recordImageHSmartWindowControl.DispObj(Msgrecord.RecordObject_NG, false);
                    for (int i = 0; i < Msgrecord.Msg.Length; i++)
                    {
                        recordImageHSmartWindowControl.ShowMsg((string)Msgrecord.Msg[i], 1 == (int)Msgrecord.Result[i],
                            (double)Msgrecord.Column[i], (double)Msgrecord.Row[i], 0);
                    }
                }
                else if (Subject.Record is ObjectRecord records)
                {
                    recordImageHSmartWindowControl.DispObj(records.RecordObject_OK, true);
                    recordImageHSmartWindowControl.DispObj(records.RecordObject_NG, false);

                }
                GC.Collect();
            }));
        }

        /// <summary>
        /// A null from ReadImage reports the path and stops. Otherwise the image becomes InputImage
        /// and the input tab is shown.
        /// </summary>
        private void btnLoadImage_Click(object sender, EventArgs e)
        {
            using OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Multiselect = false;
            fileDialog.Filter = "Image Files (*.png;*.jpg;*.jpeg;*.bmp)|*.png;*.jpg;*.jpeg;*.bmp|All Files (*.*)|*.*";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                string[] path = fileDialog.FileNames;
                if (path.Length > 0)
                {
                    HObject image1 = ReadImage(path[0]);
                    if (image1 == null)
                    {
                        this.lblMsg.Text = "图片导入失败,路径为" + path[0];
                        return;
                    }
                    using (new HDevDisposeHelper())
                    {
                        HOperatorSet.CountChannels(image1, out var channels);
                        // Any image whose channel count is not 1, such as a three-channel colour
                        // image, is converted with Rgb1ToGray. The original object is then
                        // disposed, and only the grey image is kept.
                        if ((int)channels.TupleInt() != 1)
                        {
                            HObject colorImage = image1;
                            HOperatorSet.Rgb1ToGray(colorImage, out image1);
                            colorImage.Dispose();
                            this.BeginInvoke(new Action(() =>
                            {

                                this.lblMsg.Text = "导入图片非灰度图,自动转换为灰度图";
                            }));
                        }
                        this.InputImage = image1;
                        this.imgTabControl.SelectedTab = tabPageInputImage;
                    }
                }
            }
        }

        /// <summary>
        /// UpdataInputs runs first so that the saved file holds what the controls show. Choosing
        /// "folder\Fix1.json" sets strProcessName to "Fix1" and calls Save with "folder". The
        /// tool's name is therefore replaced by the chosen file name.
        /// </summary>
        public override void btnSaveParas_Click(object sender, EventArgs e)
        {
            this.UpdataInputs();
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {              
                saveFileDialog.Title = "保存文件";
                saveFileDialog.InitialDirectory = System.Windows.Forms.Application.StartupPath;
                saveFileDialog.Filter = "文本文件 (*.json)|*.json|所有文件 (*.*)|*.*";
                saveFileDialog.FileName = $"{Subject.strProcessName}.json";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string filePath = saveFileDialog.FileName;
                    //这里只填文件名不带后缀的
                    Subject.strProcessName = System.IO.Path.GetFileNameWithoutExtension(filePath);
                    Subject.Save(System.IO.Path.GetDirectoryName(filePath));
                }
            }
        }

        /// <summary>
        /// Checking the box enables drawing and switches to the input image tab. Unchecking
        /// disables drawing and replaces Subject.Params.ROI with an empty ROI, which LoadParas must
        /// undo after its uncheck/recheck toggle.
        /// </summary>
        public override void ckbDrawRoi_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbDrawRoi.Checked == true)
            {
                inputImageHSmartWindowControl.bAllowDraw = true;
                this.imgTabControl.SelectedTab = tabPageInputImage;
            }
            else
            {
                inputImageHSmartWindowControl.bAllowDraw = false;
                Subject.Params.ROI = new ROI();

            }
        }
    }
}
