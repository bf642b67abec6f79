namespace MyProcesses.Alogrithms
{
    partial class PointsCloudConvertToolEdit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PointsCloudConvertToolEdit));
            this.tablePanelParas = new System.Windows.Forms.TableLayoutPanel();
            this.ckbAfter = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbOutputType = new System.Windows.Forms.ComboBox();
            this.cmbInputType = new System.Windows.Forms.ComboBox();
            this.cmbAfterType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dtxtK = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dtxtB = new System.Windows.Forms.TextBox();
            this.pnlInputImage = new System.Windows.Forms.Panel();
            this.TopToolStrip = new System.Windows.Forms.ToolStrip();
            this.btnRun = new System.Windows.Forms.ToolStripButton();
            this.btnLoadImage = new System.Windows.Forms.ToolStripButton();
            this.btnSaveParas = new System.Windows.Forms.ToolStripButton();
            this.btnLoadParas = new System.Windows.Forms.ToolStripButton();
            this.btnSaveImage = new System.Windows.Forms.ToolStripButton();
            this.BtmStatusStrip = new System.Windows.Forms.StatusStrip();
            this.lblResult = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblMsg = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblRunTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.MainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.parasTabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbTypeRoi = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.cmbFixture = new System.Windows.Forms.ComboBox();
            this.ckbDrawRoi = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tableLayoutResults = new System.Windows.Forms.TableLayoutPanel();
            this.imgTabControl = new System.Windows.Forms.TabControl();
            this.tabPageInputImage = new System.Windows.Forms.TabPage();
            this.tabPageRecordImage = new System.Windows.Forms.TabPage();
            this.pnlRecordImage = new System.Windows.Forms.Panel();
            this.tablePanelParas.SuspendLayout();
            this.TopToolStrip.SuspendLayout();
            this.BtmStatusStrip.SuspendLayout();
            this.MainTableLayoutPanel.SuspendLayout();
            this.parasTabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.imgTabControl.SuspendLayout();
            this.tabPageInputImage.SuspendLayout();
            this.tabPageRecordImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tablePanelParas
            // 
            this.tablePanelParas.ColumnCount = 4;
            this.tablePanelParas.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tablePanelParas.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanelParas.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tablePanelParas.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanelParas.Controls.Add(this.ckbAfter, 2, 2);
            this.tablePanelParas.Controls.Add(this.label1, 0, 0);
            this.tablePanelParas.Controls.Add(this.label3, 0, 1);
            this.tablePanelParas.Controls.Add(this.label12, 0, 2);
            this.tablePanelParas.Controls.Add(this.cmbOutputType, 1, 1);
            this.tablePanelParas.Controls.Add(this.cmbInputType, 1, 0);
            this.tablePanelParas.Controls.Add(this.cmbAfterType, 1, 2);
            this.tablePanelParas.Controls.Add(this.label2, 0, 4);
            this.tablePanelParas.Controls.Add(this.dtxtK, 1, 4);
            this.tablePanelParas.Controls.Add(this.label4, 2, 4);
            this.tablePanelParas.Controls.Add(this.dtxtB, 3, 4);
            this.tablePanelParas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanelParas.Location = new System.Drawing.Point(3, 3);
            this.tablePanelParas.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tablePanelParas.Name = "tablePanelParas";
            this.tablePanelParas.RowCount = 10;
            this.tablePanelParas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tablePanelParas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.000001F));
            this.tablePanelParas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.000001F));
            this.tablePanelParas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.000001F));
            this.tablePanelParas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.000001F));
            this.tablePanelParas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.000001F));
            this.tablePanelParas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.000001F));
            this.tablePanelParas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.000001F));
            this.tablePanelParas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.000001F));
            this.tablePanelParas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tablePanelParas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tablePanelParas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tablePanelParas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tablePanelParas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tablePanelParas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tablePanelParas.Size = new System.Drawing.Size(397, 510);
            this.tablePanelParas.TabIndex = 0;
            // 
            // ckbAfter
            // 
            this.ckbAfter.AutoSize = true;
            this.ckbAfter.Location = new System.Drawing.Point(201, 105);
            this.ckbAfter.Name = "ckbAfter";
            this.ckbAfter.Size = new System.Drawing.Size(15, 14);
            this.ckbAfter.TabIndex = 0;
            this.ckbAfter.UseVisualStyleBackColor = true;
            this.ckbAfter.CheckedChanged += new System.EventHandler(this.ckbAfter_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(2, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.MaximumSize = new System.Drawing.Size(0, 28);
            this.label1.MinimumSize = new System.Drawing.Size(0, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 28);
            this.label1.TabIndex = 0;
            this.label1.Text = "输入格式";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(2, 51);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.MaximumSize = new System.Drawing.Size(0, 28);
            this.label3.MinimumSize = new System.Drawing.Size(0, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 28);
            this.label3.TabIndex = 2;
            this.label3.Text = "输出格式";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(2, 102);
            this.label12.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label12.MaximumSize = new System.Drawing.Size(0, 28);
            this.label12.MinimumSize = new System.Drawing.Size(0, 28);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(68, 28);
            this.label12.TabIndex = 11;
            this.label12.Text = "后处理格式";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbOutputType
            // 
            this.cmbOutputType.FormattingEnabled = true;
            this.cmbOutputType.Location = new System.Drawing.Point(93, 54);
            this.cmbOutputType.Name = "cmbOutputType";
            this.cmbOutputType.Size = new System.Drawing.Size(102, 25);
            this.cmbOutputType.TabIndex = 13;
            // 
            // cmbInputType
            // 
            this.cmbInputType.FormattingEnabled = true;
            this.cmbInputType.Location = new System.Drawing.Point(93, 3);
            this.cmbInputType.Name = "cmbInputType";
            this.cmbInputType.Size = new System.Drawing.Size(102, 25);
            this.cmbInputType.TabIndex = 14;
            // 
            // cmbAfterType
            // 
            this.cmbAfterType.Enabled = false;
            this.cmbAfterType.FormattingEnabled = true;
            this.cmbAfterType.Location = new System.Drawing.Point(93, 105);
            this.cmbAfterType.Name = "cmbAfterType";
            this.cmbAfterType.Size = new System.Drawing.Size(102, 25);
            this.cmbAfterType.TabIndex = 15;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 204);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 17);
            this.label2.TabIndex = 16;
            this.label2.Text = "斜率";
            // 
            // dtxtK
            // 
            this.dtxtK.Location = new System.Drawing.Point(93, 207);
            this.dtxtK.Name = "dtxtK";
            this.dtxtK.Size = new System.Drawing.Size(100, 23);
            this.dtxtK.TabIndex = 18;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(201, 204);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 17);
            this.label4.TabIndex = 17;
            this.label4.Text = "截距";
            // 
            // dtxtB
            // 
            this.dtxtB.Location = new System.Drawing.Point(291, 207);
            this.dtxtB.Name = "dtxtB";
            this.dtxtB.Size = new System.Drawing.Size(100, 23);
            this.dtxtB.TabIndex = 19;
            // 
            // pnlInputImage
            // 
            this.pnlInputImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInputImage.Location = new System.Drawing.Point(3, 3);
            this.pnlInputImage.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlInputImage.Name = "pnlInputImage";
            this.pnlInputImage.Size = new System.Drawing.Size(607, 510);
            this.pnlInputImage.TabIndex = 44;
            // 
            // TopToolStrip
            // 
            this.TopToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRun,
            this.btnLoadImage,
            this.btnSaveParas,
            this.btnLoadParas,
            this.btnSaveImage});
            this.TopToolStrip.Location = new System.Drawing.Point(0, 0);
            this.TopToolStrip.Name = "TopToolStrip";
            this.TopToolStrip.Size = new System.Drawing.Size(1044, 25);
            this.TopToolStrip.TabIndex = 45;
            this.TopToolStrip.Text = "toolStrip1";
            // 
            // btnRun
            // 
            this.btnRun.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnRun.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(36, 22);
            this.btnRun.Text = "运行";
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // btnLoadImage
            // 
            this.btnLoadImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLoadImage.Name = "btnLoadImage";
            this.btnLoadImage.Size = new System.Drawing.Size(36, 22);
            this.btnLoadImage.Text = "导图";
            this.btnLoadImage.Click += new System.EventHandler(this.btnLoadImage_Click);
            // 
            // btnSaveParas
            // 
            this.btnSaveParas.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveParas.Name = "btnSaveParas";
            this.btnSaveParas.Size = new System.Drawing.Size(36, 22);
            this.btnSaveParas.Text = "保存";
            this.btnSaveParas.Click += new System.EventHandler(this.btnSaveParas_Click);
            // 
            // btnLoadParas
            // 
            this.btnLoadParas.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLoadParas.Name = "btnLoadParas";
            this.btnLoadParas.Size = new System.Drawing.Size(36, 22);
            this.btnLoadParas.Text = "加载";
            this.btnLoadParas.Click += new System.EventHandler(this.btnLoadParas_Click);
            // 
            // btnSaveImage
            // 
            this.btnSaveImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSaveImage.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveImage.Image")));
            this.btnSaveImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveImage.Name = "btnSaveImage";
            this.btnSaveImage.Size = new System.Drawing.Size(84, 22);
            this.btnSaveImage.Text = "保存结果图像";
            this.btnSaveImage.ToolTipText = "保存输入图片";
            this.btnSaveImage.Click += new System.EventHandler(this.btnSaveImage_Click);
            // 
            // BtmStatusStrip
            // 
            this.BtmStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblResult,
            this.lblMsg,
            this.lblRunTime});
            this.BtmStatusStrip.Location = new System.Drawing.Point(0, 577);
            this.BtmStatusStrip.Name = "BtmStatusStrip";
            this.BtmStatusStrip.Size = new System.Drawing.Size(1044, 22);
            this.BtmStatusStrip.TabIndex = 46;
            this.BtmStatusStrip.Text = "statusStrip1";
            // 
            // lblResult
            // 
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(34, 17);
            this.lblResult.Text = "True";
            // 
            // lblMsg
            // 
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(56, 17);
            this.lblMsg.Text = "运行成功";
            // 
            // lblRunTime
            // 
            this.lblRunTime.Name = "lblRunTime";
            this.lblRunTime.Size = new System.Drawing.Size(32, 17);
            this.lblRunTime.Text = "0ms";
            // 
            // MainTableLayoutPanel
            // 
            this.MainTableLayoutPanel.ColumnCount = 2;
            this.MainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.MainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.MainTableLayoutPanel.Controls.Add(this.parasTabControl, 0, 0);
            this.MainTableLayoutPanel.Controls.Add(this.imgTabControl, 1, 0);
            this.MainTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainTableLayoutPanel.Location = new System.Drawing.Point(0, 25);
            this.MainTableLayoutPanel.Name = "MainTableLayoutPanel";
            this.MainTableLayoutPanel.RowCount = 1;
            this.MainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.MainTableLayoutPanel.Size = new System.Drawing.Size(1044, 552);
            this.MainTableLayoutPanel.TabIndex = 47;
            // 
            // parasTabControl
            // 
            this.parasTabControl.Controls.Add(this.tabPage1);
            this.parasTabControl.Controls.Add(this.tabPage5);
            this.parasTabControl.Controls.Add(this.tabPage2);
            this.parasTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.parasTabControl.Location = new System.Drawing.Point(3, 3);
            this.parasTabControl.Name = "parasTabControl";
            this.parasTabControl.SelectedIndex = 0;
            this.parasTabControl.Size = new System.Drawing.Size(411, 546);
            this.parasTabControl.TabIndex = 48;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.tablePanelParas);
            this.tabPage1.Location = new System.Drawing.Point(4, 26);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabPage1.Size = new System.Drawing.Size(403, 516);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "输入参数";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.tableLayoutPanel2);
            this.tabPage5.Location = new System.Drawing.Point(4, 26);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(404, 519);
            this.tabPage5.TabIndex = 2;
            this.tabPage5.Text = "运行参数";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.cmbTypeRoi, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label21, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label22, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.cmbFixture, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.ckbDrawRoi, 2, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(323, 196);
            this.tableLayoutPanel2.TabIndex = 4;
            // 
            // cmbTypeRoi
            // 
            this.cmbTypeRoi.FormattingEnabled = true;
            this.cmbTypeRoi.Location = new System.Drawing.Point(63, 3);
            this.cmbTypeRoi.Name = "cmbTypeRoi";
            this.cmbTypeRoi.Size = new System.Drawing.Size(121, 25);
            this.cmbTypeRoi.TabIndex = 1;
            this.cmbTypeRoi.SelectedIndexChanged += new System.EventHandler(this.cmbTypeRoi_SelectedIndexChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label21.Location = new System.Drawing.Point(3, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(54, 30);
            this.label21.TabIndex = 3;
            this.label21.Text = "ROI";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label22.Location = new System.Drawing.Point(3, 30);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(54, 30);
            this.label22.TabIndex = 4;
            this.label22.Text = "Fixture";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbFixture
            // 
            this.cmbFixture.FormattingEnabled = true;
            this.cmbFixture.Location = new System.Drawing.Point(63, 33);
            this.cmbFixture.Name = "cmbFixture";
            this.cmbFixture.Size = new System.Drawing.Size(121, 25);
            this.cmbFixture.TabIndex = 5;
            this.cmbFixture.SelectedIndexChanged += new System.EventHandler(this.cmbFixture_SelectedIndexChanged);
            // 
            // ckbDrawRoi
            // 
            this.ckbDrawRoi.AutoSize = true;
            this.ckbDrawRoi.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckbDrawRoi.Location = new System.Drawing.Point(213, 3);
            this.ckbDrawRoi.Name = "ckbDrawRoi";
            this.ckbDrawRoi.Size = new System.Drawing.Size(14, 14);
            this.ckbDrawRoi.TabIndex = 2;
            this.ckbDrawRoi.UseVisualStyleBackColor = true;
            this.ckbDrawRoi.CheckedChanged += new System.EventHandler(this.ckbDrawRoi_CheckedChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.tableLayoutResults);
            this.tabPage2.Location = new System.Drawing.Point(4, 26);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabPage2.Size = new System.Drawing.Size(404, 519);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "输出结果";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tableLayoutResults
            // 
            this.tableLayoutResults.ColumnCount = 2;
            this.tableLayoutResults.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutResults.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutResults.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutResults.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tableLayoutResults.Name = "tableLayoutResults";
            this.tableLayoutResults.RowCount = 10;
            this.tableLayoutResults.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutResults.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutResults.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutResults.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutResults.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutResults.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutResults.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutResults.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutResults.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutResults.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutResults.Size = new System.Drawing.Size(398, 513);
            this.tableLayoutResults.TabIndex = 1;
            // 
            // imgTabControl
            // 
            this.imgTabControl.Controls.Add(this.tabPageInputImage);
            this.imgTabControl.Controls.Add(this.tabPageRecordImage);
            this.imgTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgTabControl.Location = new System.Drawing.Point(420, 3);
            this.imgTabControl.Name = "imgTabControl";
            this.imgTabControl.SelectedIndex = 0;
            this.imgTabControl.Size = new System.Drawing.Size(621, 546);
            this.imgTabControl.TabIndex = 49;
            // 
            // tabPageInputImage
            // 
            this.tabPageInputImage.Controls.Add(this.pnlInputImage);
            this.tabPageInputImage.Location = new System.Drawing.Point(4, 26);
            this.tabPageInputImage.Name = "tabPageInputImage";
            this.tabPageInputImage.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabPageInputImage.Size = new System.Drawing.Size(613, 516);
            this.tabPageInputImage.TabIndex = 0;
            this.tabPageInputImage.Text = "输入图像";
            this.tabPageInputImage.UseVisualStyleBackColor = true;
            // 
            // tabPageRecordImage
            // 
            this.tabPageRecordImage.Controls.Add(this.pnlRecordImage);
            this.tabPageRecordImage.Location = new System.Drawing.Point(4, 26);
            this.tabPageRecordImage.Name = "tabPageRecordImage";
            this.tabPageRecordImage.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabPageRecordImage.Size = new System.Drawing.Size(613, 519);
            this.tabPageRecordImage.TabIndex = 1;
            this.tabPageRecordImage.Text = "结果图像";
            this.tabPageRecordImage.UseVisualStyleBackColor = true;
            // 
            // pnlRecordImage
            // 
            this.pnlRecordImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRecordImage.Location = new System.Drawing.Point(3, 3);
            this.pnlRecordImage.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlRecordImage.Name = "pnlRecordImage";
            this.pnlRecordImage.Size = new System.Drawing.Size(607, 513);
            this.pnlRecordImage.TabIndex = 45;
            // 
            // PointsCloudConvertToolEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainTableLayoutPanel);
            this.Controls.Add(this.BtmStatusStrip);
            this.Controls.Add(this.TopToolStrip);
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "PointsCloudConvertToolEdit";
            this.Size = new System.Drawing.Size(1044, 599);
            this.Load += new System.EventHandler(this.PointsCloudConvertToolEdit_Load);
            this.tablePanelParas.ResumeLayout(false);
            this.tablePanelParas.PerformLayout();
            this.TopToolStrip.ResumeLayout(false);
            this.TopToolStrip.PerformLayout();
            this.BtmStatusStrip.ResumeLayout(false);
            this.BtmStatusStrip.PerformLayout();
            this.MainTableLayoutPanel.ResumeLayout(false);
            this.parasTabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.imgTabControl.ResumeLayout(false);
            this.tabPageInputImage.ResumeLayout(false);
            this.tabPageRecordImage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tablePanelParas;
        private System.Windows.Forms.Panel pnlInputImage;
        private System.Windows.Forms.ToolStrip TopToolStrip;
        private System.Windows.Forms.ToolStripButton btnRun;
        private System.Windows.Forms.StatusStrip BtmStatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel lblResult;
        private System.Windows.Forms.ToolStripStatusLabel lblMsg;
        private System.Windows.Forms.TableLayoutPanel MainTableLayoutPanel;
        private System.Windows.Forms.ToolStripButton btnLoadImage;
        private System.Windows.Forms.TabControl parasTabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabControl imgTabControl;
        private System.Windows.Forms.TabPage tabPageInputImage;
        private System.Windows.Forms.TabPage tabPageRecordImage;
        private System.Windows.Forms.ToolStripButton btnSaveParas;
        private System.Windows.Forms.ToolStripButton btnLoadParas;
        private System.Windows.Forms.Panel pnlRecordImage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ToolStripStatusLabel lblRunTime;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        public System.Windows.Forms.ComboBox cmbTypeRoi;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox cmbFixture;
        private System.Windows.Forms.CheckBox ckbDrawRoi;
        private System.Windows.Forms.CheckBox ckbAfter;
        private System.Windows.Forms.ComboBox cmbOutputType;
        private System.Windows.Forms.ComboBox cmbInputType;
        private System.Windows.Forms.ComboBox cmbAfterType;
        private System.Windows.Forms.TableLayoutPanel tableLayoutResults;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox dtxtK;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox dtxtB;
        private System.Windows.Forms.ToolStripButton btnSaveImage;
    }
}
