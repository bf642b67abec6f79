using System.Drawing;
using System.Windows.Forms;

namespace MyProcesses.Alogrithms.OpenCvSharp
{
    partial class FindModelToolEdit
    {
        /// <summary> 
        /// 必需的设计器变量。Dispose(bool) 在 FindModelToolEdit.Model.cs 中
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip TopToolStrip;
        private System.Windows.Forms.ToolStripButton btnRun;
        private System.Windows.Forms.ToolStripButton btnLoadImage;
        private System.Windows.Forms.ToolStripButton btnSaveParas;
        private System.Windows.Forms.ToolStripButton btnLoadParas;
        private System.Windows.Forms.StatusStrip BtmStatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel lblResult;
        private System.Windows.Forms.ToolStripStatusLabel lblMsg;
        private System.Windows.Forms.ToolStripStatusLabel lblRunTime;
        private System.Windows.Forms.TableLayoutPanel MainTableLayoutPanel;
        private System.Windows.Forms.TabControl parasTabControl;
        private System.Windows.Forms.TabPage tabPageModelParas;
        private System.Windows.Forms.TableLayoutPanel tablePanelModelParas;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cmbModelType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox dtxtModelParam1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox dtxtModelParam2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox dtxtModelParam3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox dtxtModelParam4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox dtxtModelParam5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox dtxtModelParam6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox dtxtModelParam7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox dtxtModelParam8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox dtxtModelParam9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox dtxtModelParam10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox dtxtModelParam11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox dtxtModelParam12;
        private System.Windows.Forms.Button btnCreateModel;
        private System.Windows.Forms.Button btnSaveModel;
        private System.Windows.Forms.TabPage tabPageRunParas;
        private MyControls.MyHSmartWindowControl modelImageHSmartWindowControl;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox cmbTypeRoi;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox cmbFixture;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TextBox txtResults;
        private System.Windows.Forms.TabControl imgTabControl;
        private System.Windows.Forms.TabPage tabPageInputImage;
        private System.Windows.Forms.Panel pnlInputImage;
        private System.Windows.Forms.TabPage tabPageRecordImage;
        private System.Windows.Forms.Panel pnlRecordImage;
        private System.Windows.Forms.TabPage tabPageModelImage;
        private MyControls.MyHSmartWindowControl createModelImageHSmartWindowControl;
        private System.Windows.Forms.ToolTip toolTip;

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            TopToolStrip = new ToolStrip();
            btnRun = new ToolStripButton();
            btnLoadImage = new ToolStripButton();
            btnSaveParas = new ToolStripButton();
            btnLoadParas = new ToolStripButton();
            BtmStatusStrip = new StatusStrip();
            lblResult = new ToolStripStatusLabel();
            lblMsg = new ToolStripStatusLabel();
            lblRunTime = new ToolStripStatusLabel();
            MainTableLayoutPanel = new TableLayoutPanel();
            parasTabControl = new TabControl();
            tabPageModelParas = new TabPage();
            tablePanelModelParas = new TableLayoutPanel();
            label13 = new Label();
            cmbModelType = new ComboBox();
            label1 = new Label();
            dtxtModelParam1 = new TextBox();
            label2 = new Label();
            dtxtModelParam2 = new TextBox();
            label3 = new Label();
            dtxtModelParam3 = new TextBox();
            label4 = new Label();
            dtxtModelParam4 = new TextBox();
            label5 = new Label();
            dtxtModelParam5 = new TextBox();
            label6 = new Label();
            dtxtModelParam6 = new TextBox();
            label7 = new Label();
            dtxtModelParam7 = new TextBox();
            label8 = new Label();
            dtxtModelParam8 = new TextBox();
            label9 = new Label();
            dtxtModelParam9 = new TextBox();
            label10 = new Label();
            dtxtModelParam10 = new TextBox();
            label11 = new Label();
            dtxtModelParam11 = new TextBox();
            label12 = new Label();
            dtxtModelParam12 = new TextBox();
            btnCreateModel = new Button();
            btnSaveModel = new Button();
            tabPageRunParas = new TabPage();
            modelImageHSmartWindowControl = new MyControls.MyHSmartWindowControl();
            tabPage5 = new TabPage();
            tableLayoutPanel2 = new TableLayoutPanel();
            label21 = new Label();
            cmbTypeRoi = new ComboBox();
            label22 = new Label();
            cmbFixture = new ComboBox();
            tabPage2 = new TabPage();
            txtResults = new TextBox();
            imgTabControl = new TabControl();
            tabPageInputImage = new TabPage();
            pnlInputImage = new Panel();
            tabPageRecordImage = new TabPage();
            pnlRecordImage = new Panel();
            tabPageModelImage = new TabPage();
            createModelImageHSmartWindowControl = new MyControls.MyHSmartWindowControl();
            toolTip = new ToolTip(components);
            TopToolStrip.SuspendLayout();
            BtmStatusStrip.SuspendLayout();
            MainTableLayoutPanel.SuspendLayout();
            parasTabControl.SuspendLayout();
            tabPageModelParas.SuspendLayout();
            tablePanelModelParas.SuspendLayout();
            tabPageRunParas.SuspendLayout();
            tabPage5.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            tabPage2.SuspendLayout();
            imgTabControl.SuspendLayout();
            tabPageInputImage.SuspendLayout();
            tabPageRecordImage.SuspendLayout();
            tabPageModelImage.SuspendLayout();
            SuspendLayout();
            // 
            // TopToolStrip
            // 
            TopToolStrip.Items.AddRange(new ToolStripItem[] { btnRun, btnLoadImage, btnSaveParas, btnLoadParas });
            TopToolStrip.Location = new Point(0, 0);
            TopToolStrip.Name = "TopToolStrip";
            TopToolStrip.Size = new Size(1044, 25);
            TopToolStrip.TabIndex = 45;
            TopToolStrip.Text = "toolStrip1";
            // 
            // btnRun
            // 
            btnRun.Name = "btnRun";
            btnRun.Size = new Size(36, 22);
            btnRun.Text = "运行";
            btnRun.Click += btnRun_Click;
            // 
            // btnLoadImage
            // 
            btnLoadImage.Name = "btnLoadImage";
            btnLoadImage.Size = new Size(36, 22);
            btnLoadImage.Text = "导图";
            btnLoadImage.Click += btnLoadImage_Click;
            // 
            // btnSaveParas
            // 
            btnSaveParas.Name = "btnSaveParas";
            btnSaveParas.Size = new Size(36, 22);
            btnSaveParas.Text = "保存";
            btnSaveParas.Click += btnSaveParas_Click;
            // 
            // btnLoadParas
            // 
            btnLoadParas.Name = "btnLoadParas";
            btnLoadParas.Size = new Size(36, 22);
            btnLoadParas.Text = "加载";
            btnLoadParas.Click += btnLoadParas_Click;
            // 
            // BtmStatusStrip
            // 
            BtmStatusStrip.Items.AddRange(new ToolStripItem[] { lblResult, lblMsg, lblRunTime });
            BtmStatusStrip.Location = new Point(0, 577);
            BtmStatusStrip.Name = "BtmStatusStrip";
            BtmStatusStrip.Size = new Size(1044, 22);
            BtmStatusStrip.TabIndex = 46;
            BtmStatusStrip.Text = "statusStrip1";
            // 
            // lblResult
            // 
            lblResult.Name = "lblResult";
            lblResult.Size = new Size(34, 17);
            lblResult.Text = "True";
            // 
            // lblMsg
            // 
            lblMsg.Name = "lblMsg";
            lblMsg.Size = new Size(56, 17);
            lblMsg.Text = "运行成功";
            // 
            // lblRunTime
            // 
            lblRunTime.Name = "lblRunTime";
            lblRunTime.Size = new Size(32, 17);
            lblRunTime.Text = "0ms";
            // 
            // MainTableLayoutPanel
            // 
            MainTableLayoutPanel.ColumnCount = 2;
            MainTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            MainTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            MainTableLayoutPanel.Controls.Add(parasTabControl, 0, 0);
            MainTableLayoutPanel.Controls.Add(imgTabControl, 1, 0);
            MainTableLayoutPanel.Dock = DockStyle.Fill;
            MainTableLayoutPanel.Location = new Point(0, 25);
            MainTableLayoutPanel.Name = "MainTableLayoutPanel";
            MainTableLayoutPanel.RowCount = 1;
            MainTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            MainTableLayoutPanel.Size = new Size(1044, 552);
            MainTableLayoutPanel.TabIndex = 47;
            // 
            // parasTabControl
            // 
            parasTabControl.Controls.Add(tabPageModelParas);
            parasTabControl.Controls.Add(tabPageRunParas);
            parasTabControl.Controls.Add(tabPage5);
            parasTabControl.Controls.Add(tabPage2);
            parasTabControl.Dock = DockStyle.Fill;
            parasTabControl.Location = new Point(3, 3);
            parasTabControl.Name = "parasTabControl";
            parasTabControl.SelectedIndex = 0;
            parasTabControl.Size = new Size(411, 546);
            parasTabControl.TabIndex = 48;
            // 
            // tabPageModelParas
            // 
            tabPageModelParas.Controls.Add(tablePanelModelParas);
            tabPageModelParas.Location = new Point(4, 26);
            tabPageModelParas.Name = "tabPageModelParas";
            tabPageModelParas.Padding = new Padding(3);
            tabPageModelParas.Size = new Size(403, 516);
            tabPageModelParas.TabIndex = 0;
            tabPageModelParas.Text = "创建模板";
            tabPageModelParas.UseVisualStyleBackColor = true;
            // 
            // tablePanelModelParas
            // 
            tablePanelModelParas.ColumnCount = 2;
            tablePanelModelParas.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            tablePanelModelParas.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tablePanelModelParas.Controls.Add(label13, 0, 0);
            tablePanelModelParas.Controls.Add(cmbModelType, 1, 0);
            tablePanelModelParas.Controls.Add(label1, 0, 1);
            tablePanelModelParas.Controls.Add(dtxtModelParam1, 1, 1);
            tablePanelModelParas.Controls.Add(label2, 0, 2);
            tablePanelModelParas.Controls.Add(dtxtModelParam2, 1, 2);
            tablePanelModelParas.Controls.Add(label3, 0, 3);
            tablePanelModelParas.Controls.Add(dtxtModelParam3, 1, 3);
            tablePanelModelParas.Controls.Add(label4, 0, 4);
            tablePanelModelParas.Controls.Add(dtxtModelParam4, 1, 4);
            tablePanelModelParas.Controls.Add(label5, 0, 5);
            tablePanelModelParas.Controls.Add(dtxtModelParam5, 1, 5);
            tablePanelModelParas.Controls.Add(label6, 0, 6);
            tablePanelModelParas.Controls.Add(dtxtModelParam6, 1, 6);
            tablePanelModelParas.Controls.Add(label7, 0, 7);
            tablePanelModelParas.Controls.Add(dtxtModelParam7, 1, 7);
            tablePanelModelParas.Controls.Add(label8, 0, 8);
            tablePanelModelParas.Controls.Add(dtxtModelParam8, 1, 8);
            tablePanelModelParas.Controls.Add(label9, 0, 9);
            tablePanelModelParas.Controls.Add(dtxtModelParam9, 1, 9);
            tablePanelModelParas.Controls.Add(label10, 0, 10);
            tablePanelModelParas.Controls.Add(dtxtModelParam10, 1, 10);
            tablePanelModelParas.Controls.Add(label11, 0, 11);
            tablePanelModelParas.Controls.Add(dtxtModelParam11, 1, 11);
            tablePanelModelParas.Controls.Add(label12, 0, 12);
            tablePanelModelParas.Controls.Add(dtxtModelParam12, 1, 12);
            tablePanelModelParas.Controls.Add(btnCreateModel, 0, 13);
            tablePanelModelParas.Controls.Add(btnSaveModel, 1, 13);
            tablePanelModelParas.Dock = DockStyle.Top;
            tablePanelModelParas.Location = new Point(3, 3);
            tablePanelModelParas.Name = "tablePanelModelParas";
            tablePanelModelParas.RowCount = 14;
            tablePanelModelParas.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tablePanelModelParas.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tablePanelModelParas.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tablePanelModelParas.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tablePanelModelParas.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tablePanelModelParas.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tablePanelModelParas.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tablePanelModelParas.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tablePanelModelParas.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tablePanelModelParas.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tablePanelModelParas.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tablePanelModelParas.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tablePanelModelParas.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tablePanelModelParas.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tablePanelModelParas.Size = new Size(397, 480);
            tablePanelModelParas.TabIndex = 0;
            // 
            // label13
            // 
            label13.Anchor = AnchorStyles.Left;
            label13.AutoSize = true;
            label13.Location = new Point(3, 6);
            label13.Name = "label13";
            label13.Size = new Size(56, 17);
            label13.TabIndex = 0;
            label13.Text = "模板类型";
            // 
            // cmbModelType
            // 
            cmbModelType.Dock = DockStyle.Fill;
            cmbModelType.Location = new Point(93, 3);
            cmbModelType.Name = "cmbModelType";
            cmbModelType.Size = new Size(301, 25);
            cmbModelType.TabIndex = 1;
            cmbModelType.SelectedIndexChanged += cmbModelType_SelectedIndexChanged;
            cmbModelType.TextUpdate += cmbModelType_TextUpdate;
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Left;
            label1.AutoSize = true;
            label1.Location = new Point(3, 36);
            label1.Name = "label1";
            label1.Size = new Size(56, 17);
            label1.TabIndex = 2;
            label1.Text = "使用掩膜";
            // 
            // dtxtModelParam1
            // 
            dtxtModelParam1.Dock = DockStyle.Fill;
            dtxtModelParam1.Location = new Point(93, 33);
            dtxtModelParam1.Name = "dtxtModelParam1";
            dtxtModelParam1.Size = new Size(301, 23);
            dtxtModelParam1.TabIndex = 3;
            dtxtModelParam1.Text = "false";
            // 
            // label2
            // 
            label2.Anchor = AnchorStyles.Left;
            label2.AutoSize = true;
            label2.Location = new Point(3, 66);
            label2.Name = "label2";
            label2.Size = new Size(56, 17);
            label2.TabIndex = 4;
            label2.Text = "画笔半径";
            // 
            // dtxtModelParam2
            // 
            dtxtModelParam2.Dock = DockStyle.Fill;
            dtxtModelParam2.Location = new Point(93, 63);
            dtxtModelParam2.Name = "dtxtModelParam2";
            dtxtModelParam2.Size = new Size(301, 23);
            dtxtModelParam2.TabIndex = 5;
            dtxtModelParam2.Text = "5";
            // 
            // label3
            // 
            label3.Anchor = AnchorStyles.Left;
            label3.AutoSize = true;
            label3.Location = new Point(3, 96);
            label3.Name = "label3";
            label3.Size = new Size(56, 17);
            label3.TabIndex = 6;
            label3.Text = "最小缩放";
            // 
            // dtxtModelParam3
            // 
            dtxtModelParam3.Dock = DockStyle.Fill;
            dtxtModelParam3.Location = new Point(93, 93);
            dtxtModelParam3.Name = "dtxtModelParam3";
            dtxtModelParam3.Size = new Size(301, 23);
            dtxtModelParam3.TabIndex = 7;
            dtxtModelParam3.Text = "0.9";
            // 
            // label4
            // 
            label4.Anchor = AnchorStyles.Left;
            label4.AutoSize = true;
            label4.Location = new Point(3, 126);
            label4.Name = "label4";
            label4.Size = new Size(56, 17);
            label4.TabIndex = 8;
            label4.Text = "最大缩放";
            // 
            // dtxtModelParam4
            // 
            dtxtModelParam4.Dock = DockStyle.Fill;
            dtxtModelParam4.Location = new Point(93, 123);
            dtxtModelParam4.Name = "dtxtModelParam4";
            dtxtModelParam4.Size = new Size(301, 23);
            dtxtModelParam4.TabIndex = 9;
            dtxtModelParam4.Text = "1.1";
            // 
            // label5
            // 
            label5.Anchor = AnchorStyles.Left;
            label5.AutoSize = true;
            label5.Location = new Point(3, 156);
            label5.Name = "label5";
            label5.Size = new Size(56, 17);
            label5.TabIndex = 10;
            label5.Text = "最小分数";
            // 
            // dtxtModelParam5
            // 
            dtxtModelParam5.Dock = DockStyle.Fill;
            dtxtModelParam5.Location = new Point(93, 153);
            dtxtModelParam5.Name = "dtxtModelParam5";
            dtxtModelParam5.Size = new Size(301, 23);
            dtxtModelParam5.TabIndex = 11;
            dtxtModelParam5.Text = "0.5";
            // 
            // label6
            // 
            label6.Anchor = AnchorStyles.Left;
            label6.AutoSize = true;
            label6.Location = new Point(3, 186);
            label6.Name = "label6";
            label6.Size = new Size(56, 17);
            label6.TabIndex = 12;
            label6.Text = "匹配个数";
            // 
            // dtxtModelParam6
            // 
            dtxtModelParam6.Dock = DockStyle.Fill;
            dtxtModelParam6.Location = new Point(93, 183);
            dtxtModelParam6.Name = "dtxtModelParam6";
            dtxtModelParam6.Size = new Size(301, 23);
            dtxtModelParam6.TabIndex = 13;
            dtxtModelParam6.Text = "1";
            // 
            // label7
            // 
            label7.Anchor = AnchorStyles.Left;
            label7.AutoSize = true;
            label7.Location = new Point(3, 216);
            label7.Name = "label7";
            label7.Size = new Size(56, 17);
            label7.TabIndex = 14;
            label7.Text = "最小角度";
            // 
            // dtxtModelParam7
            // 
            dtxtModelParam7.Dock = DockStyle.Fill;
            dtxtModelParam7.Location = new Point(93, 213);
            dtxtModelParam7.Name = "dtxtModelParam7";
            dtxtModelParam7.Size = new Size(301, 23);
            dtxtModelParam7.TabIndex = 15;
            dtxtModelParam7.Text = "-5";
            // 
            // label8
            // 
            label8.Anchor = AnchorStyles.Left;
            label8.AutoSize = true;
            label8.Location = new Point(3, 246);
            label8.Name = "label8";
            label8.Size = new Size(56, 17);
            label8.TabIndex = 16;
            label8.Text = "角度范围";
            // 
            // dtxtModelParam8
            // 
            dtxtModelParam8.Dock = DockStyle.Fill;
            dtxtModelParam8.Location = new Point(93, 243);
            dtxtModelParam8.Name = "dtxtModelParam8";
            dtxtModelParam8.Size = new Size(301, 23);
            dtxtModelParam8.TabIndex = 17;
            dtxtModelParam8.Text = "10";
            // 
            // label9
            // 
            label9.Anchor = AnchorStyles.Left;
            label9.AutoSize = true;
            label9.Location = new Point(3, 276);
            label9.Name = "label9";
            label9.Size = new Size(56, 17);
            label9.TabIndex = 18;
            label9.Text = "优化";
            // 
            // dtxtModelParam9
            // 
            dtxtModelParam9.Dock = DockStyle.Fill;
            dtxtModelParam9.Location = new Point(93, 273);
            dtxtModelParam9.Name = "dtxtModelParam9";
            dtxtModelParam9.Size = new Size(301, 23);
            dtxtModelParam9.TabIndex = 19;
            dtxtModelParam9.Text = "auto";
            // 
            // label10
            // 
            label10.Anchor = AnchorStyles.Left;
            label10.AutoSize = true;
            label10.Location = new Point(3, 306);
            label10.Name = "label10";
            label10.Size = new Size(56, 17);
            label10.TabIndex = 20;
            label10.Text = "度量";
            // 
            // dtxtModelParam10
            // 
            dtxtModelParam10.Dock = DockStyle.Fill;
            dtxtModelParam10.Location = new Point(93, 303);
            dtxtModelParam10.Name = "dtxtModelParam10";
            dtxtModelParam10.Size = new Size(301, 23);
            dtxtModelParam10.TabIndex = 21;
            dtxtModelParam10.Text = "auto";
            // 
            // label11
            // 
            label11.Anchor = AnchorStyles.Left;
            label11.AutoSize = true;
            label11.Location = new Point(3, 336);
            label11.Name = "label11";
            label11.Size = new Size(56, 17);
            label11.TabIndex = 22;
            label11.Text = "对比度";
            // 
            // dtxtModelParam11
            // 
            dtxtModelParam11.Dock = DockStyle.Fill;
            dtxtModelParam11.Location = new Point(93, 333);
            dtxtModelParam11.Name = "dtxtModelParam11";
            dtxtModelParam11.Size = new Size(301, 23);
            dtxtModelParam11.TabIndex = 23;
            dtxtModelParam11.Text = "auto";
            // 
            // label12
            // 
            label12.Anchor = AnchorStyles.Left;
            label12.AutoSize = true;
            label12.Location = new Point(3, 366);
            label12.Name = "label12";
            label12.Size = new Size(56, 17);
            label12.TabIndex = 24;
            label12.Text = "金字塔层数";
            // 
            // dtxtModelParam12
            // 
            dtxtModelParam12.Dock = DockStyle.Fill;
            dtxtModelParam12.Location = new Point(93, 363);
            dtxtModelParam12.Name = "dtxtModelParam12";
            dtxtModelParam12.Size = new Size(301, 23);
            dtxtModelParam12.TabIndex = 25;
            dtxtModelParam12.Text = "0";
            // 
            // btnCreateModel
            // 
            btnCreateModel.Dock = DockStyle.Fill;
            btnCreateModel.Location = new Point(3, 393);
            btnCreateModel.Name = "btnCreateModel";
            btnCreateModel.Size = new Size(84, 24);
            btnCreateModel.TabIndex = 26;
            btnCreateModel.Text = "绘制模板";
            btnCreateModel.UseVisualStyleBackColor = true;
            btnCreateModel.Click += btnCreateModel_Click;
            // 
            // btnSaveModel
            // 
            btnSaveModel.Dock = DockStyle.Fill;
            btnSaveModel.Location = new Point(93, 393);
            btnSaveModel.Name = "btnSaveModel";
            btnSaveModel.Size = new Size(84, 24);
            btnSaveModel.TabIndex = 27;
            btnSaveModel.Text = "创建模板";
            btnSaveModel.UseVisualStyleBackColor = true;
            btnSaveModel.Click += btnSaveModel_Click;
            // 
            // tabPageRunParas
            // 
            tabPageRunParas.Controls.Add(modelImageHSmartWindowControl);
            tabPageRunParas.Location = new Point(4, 26);
            tabPageRunParas.Name = "tabPageRunParas";
            tabPageRunParas.Padding = new Padding(3);
            tabPageRunParas.Size = new Size(403, 516);
            tabPageRunParas.TabIndex = 1;
            tabPageRunParas.Text = "模板";
            tabPageRunParas.UseVisualStyleBackColor = true;
            // 
            // modelImageHSmartWindowControl
            // 
            modelImageHSmartWindowControl.Dock = DockStyle.Fill;
            modelImageHSmartWindowControl.Location = new Point(3, 3);
            modelImageHSmartWindowControl.Name = "modelImageHSmartWindowControl";
            modelImageHSmartWindowControl.Size = new Size(397, 510);
            modelImageHSmartWindowControl.TabIndex = 0;
            // 
            // tabPage5
            // 
            tabPage5.Controls.Add(tableLayoutPanel2);
            tabPage5.Location = new Point(4, 26);
            tabPage5.Name = "tabPage5";
            tabPage5.Padding = new Padding(3);
            tabPage5.Size = new Size(403, 516);
            tabPage5.TabIndex = 2;
            tabPage5.Text = "ROI";
            tabPage5.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 2;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Controls.Add(label21, 0, 0);
            tableLayoutPanel2.Controls.Add(cmbTypeRoi, 1, 0);
            tableLayoutPanel2.Controls.Add(label22, 0, 1);
            tableLayoutPanel2.Controls.Add(cmbFixture, 1, 1);
            tableLayoutPanel2.Dock = DockStyle.Top;
            tableLayoutPanel2.Location = new Point(3, 3);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 2;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel2.Size = new Size(397, 70);
            tableLayoutPanel2.TabIndex = 0;
            // 
            // label21
            // 
            label21.Anchor = AnchorStyles.Left;
            label21.AutoSize = true;
            label21.Location = new Point(3, 6);
            label21.Name = "label21";
            label21.Size = new Size(56, 17);
            label21.TabIndex = 0;
            label21.Text = "ROI类型";
            // 
            // cmbTypeRoi
            // 
            cmbTypeRoi.Dock = DockStyle.Fill;
            cmbTypeRoi.Location = new Point(93, 3);
            cmbTypeRoi.Name = "cmbTypeRoi";
            cmbTypeRoi.Size = new Size(301, 25);
            cmbTypeRoi.TabIndex = 1;
            cmbTypeRoi.SelectedIndexChanged += cmbTypeRoi_SelectedIndexChanged;
            // 
            // label22
            // 
            label22.Anchor = AnchorStyles.Left;
            label22.AutoSize = true;
            label22.Location = new Point(3, 36);
            label22.Name = "label22";
            label22.Size = new Size(56, 17);
            label22.TabIndex = 2;
            label22.Text = "跟随";
            // 
            // cmbFixture
            // 
            cmbFixture.Dock = DockStyle.Fill;
            cmbFixture.Location = new Point(93, 33);
            cmbFixture.Name = "cmbFixture";
            cmbFixture.Size = new Size(301, 25);
            cmbFixture.TabIndex = 3;
            cmbFixture.SelectedIndexChanged += cmbFixture_SelectedIndexChanged;
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(txtResults);
            tabPage2.Location = new Point(4, 26);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new Padding(3);
            tabPage2.Size = new Size(403, 516);
            tabPage2.TabIndex = 3;
            tabPage2.Text = "结果";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // txtResults
            // 
            txtResults.Multiline = true;
            txtResults.ReadOnly = true;
            txtResults.ScrollBars = ScrollBars.Both;
            txtResults.Dock = DockStyle.Fill;
            txtResults.Location = new Point(3, 3);
            txtResults.Name = "txtResults";
            txtResults.Size = new Size(397, 510);
            txtResults.TabIndex = 0;
            // 
            // imgTabControl
            // 
            imgTabControl.Controls.Add(tabPageInputImage);
            imgTabControl.Controls.Add(tabPageRecordImage);
            imgTabControl.Controls.Add(tabPageModelImage);
            imgTabControl.Dock = DockStyle.Fill;
            imgTabControl.Location = new Point(420, 3);
            imgTabControl.Name = "imgTabControl";
            imgTabControl.SelectedIndex = 0;
            imgTabControl.Size = new Size(621, 546);
            imgTabControl.TabIndex = 49;
            // 
            // tabPageInputImage
            // 
            tabPageInputImage.Controls.Add(pnlInputImage);
            tabPageInputImage.Location = new Point(4, 26);
            tabPageInputImage.Name = "tabPageInputImage";
            tabPageInputImage.Padding = new Padding(3);
            tabPageInputImage.Size = new Size(613, 516);
            tabPageInputImage.TabIndex = 0;
            tabPageInputImage.Text = "输入图像";
            tabPageInputImage.UseVisualStyleBackColor = true;
            // 
            // pnlInputImage
            // 
            pnlInputImage.Dock = DockStyle.Fill;
            pnlInputImage.Location = new Point(3, 3);
            pnlInputImage.Name = "pnlInputImage";
            pnlInputImage.Size = new Size(607, 510);
            pnlInputImage.TabIndex = 0;
            // 
            // tabPageRecordImage
            // 
            tabPageRecordImage.Controls.Add(pnlRecordImage);
            tabPageRecordImage.Location = new Point(4, 26);
            tabPageRecordImage.Name = "tabPageRecordImage";
            tabPageRecordImage.Padding = new Padding(3);
            tabPageRecordImage.Size = new Size(613, 516);
            tabPageRecordImage.TabIndex = 1;
            tabPageRecordImage.Text = "结果图像";
            tabPageRecordImage.UseVisualStyleBackColor = true;
            // 
            // pnlRecordImage
            // 
            pnlRecordImage.Dock = DockStyle.Fill;
            pnlRecordImage.Location = new Point(3, 3);
            pnlRecordImage.Name = "pnlRecordImage";
            pnlRecordImage.Size = new Size(607, 510);
            pnlRecordImage.TabIndex = 0;
            // 
            // tabPageModelImage
            // 
            tabPageModelImage.Controls.Add(createModelImageHSmartWindowControl);
            tabPageModelImage.Location = new Point(4, 26);
            tabPageModelImage.Name = "tabPageModelImage";
            tabPageModelImage.Padding = new Padding(3);
            tabPageModelImage.Size = new Size(613, 516);
            tabPageModelImage.TabIndex = 2;
            tabPageModelImage.Text = "模板图像";
            tabPageModelImage.UseVisualStyleBackColor = true;
            // 
            // createModelImageHSmartWindowControl
            // 
            createModelImageHSmartWindowControl.Dock = DockStyle.Fill;
            createModelImageHSmartWindowControl.Location = new Point(3, 3);
            createModelImageHSmartWindowControl.Name = "createModelImageHSmartWindowControl";
            createModelImageHSmartWindowControl.Size = new Size(607, 510);
            createModelImageHSmartWindowControl.TabIndex = 0;
            // 
            // FindModelToolEdit
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(MainTableLayoutPanel);
            Controls.Add(BtmStatusStrip);
            Controls.Add(TopToolStrip);
            Name = "FindModelToolEdit";
            Size = new Size(1044, 599);
            Load += FindModelToolEdit_Load;
            SizeChanged += FindModelToolEdit_SizeChanged;
            TopToolStrip.ResumeLayout(false);
            TopToolStrip.PerformLayout();
            BtmStatusStrip.ResumeLayout(false);
            BtmStatusStrip.PerformLayout();
            MainTableLayoutPanel.ResumeLayout(false);
            parasTabControl.ResumeLayout(false);
            tabPageModelParas.ResumeLayout(false);
            tablePanelModelParas.ResumeLayout(false);
            tablePanelModelParas.PerformLayout();
            tabPageRunParas.ResumeLayout(false);
            tabPage5.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            tabPage2.ResumeLayout(false);
            tabPage2.PerformLayout();
            imgTabControl.ResumeLayout(false);
            tabPageInputImage.ResumeLayout(false);
            tabPageRecordImage.ResumeLayout(false);
            tabPageModelImage.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
