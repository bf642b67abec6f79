namespace MyProcesses.Alogrithms
{
    partial class CreateFixtureToolEdit
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tablePanelParas = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.dtxtColumn = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dtxtRow = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dtxtPhi = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dtxtName = new System.Windows.Forms.TextBox();
            this.pnlInputImage = new System.Windows.Forms.Panel();
            this.TopToolStrip = new System.Windows.Forms.ToolStrip();
            this.btnRun = new System.Windows.Forms.ToolStripButton();
            this.btnLoadImage = new System.Windows.Forms.ToolStripButton();
            this.btnSaveParas = new System.Windows.Forms.ToolStripButton();
            this.btnLoadParas = new System.Windows.Forms.ToolStripButton();
            this.BtmStatusStrip = new System.Windows.Forms.StatusStrip();
            this.lblResult = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblMsg = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblRunTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.MainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.parasTabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ckbDrawRoi = new System.Windows.Forms.CheckBox();
            this.cmbTypeRoi = new System.Windows.Forms.ComboBox();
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
            this.tableLayoutPanel1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.imgTabControl.SuspendLayout();
            this.tabPageInputImage.SuspendLayout();
            this.tabPageRecordImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tablePanelParas
            // 
            this.tablePanelParas.ColumnCount = 4;
            this.tablePanelParas.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tablePanelParas.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanelParas.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tablePanelParas.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanelParas.Controls.Add(this.label1, 0, 0);
            this.tablePanelParas.Controls.Add(this.dtxtColumn, 1, 0);
            this.tablePanelParas.Controls.Add(this.label2, 2, 0);
            this.tablePanelParas.Controls.Add(this.dtxtRow, 3, 0);
            this.tablePanelParas.Controls.Add(this.label3, 0, 1);
            this.tablePanelParas.Controls.Add(this.dtxtPhi, 1, 1);
            this.tablePanelParas.Controls.Add(this.label4, 2, 1);
            this.tablePanelParas.Controls.Add(this.dtxtName, 3, 1);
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
            this.tablePanelParas.Size = new System.Drawing.Size(397, 510);
            this.tablePanelParas.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(2, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.MaximumSize = new System.Drawing.Size(0, 28);
            this.label1.MinimumSize = new System.Drawing.Size(0, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 28);
            this.label1.TabIndex = 0;
            this.label1.Text = "横坐标Column";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dtxtColumn
            // 
            this.dtxtColumn.Location = new System.Drawing.Point(122, 3);
            this.dtxtColumn.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.dtxtColumn.Name = "dtxtColumn";
            this.dtxtColumn.Size = new System.Drawing.Size(74, 23);
            this.dtxtColumn.TabIndex = 5;
            this.dtxtColumn.Text = "0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(200, 0);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.MaximumSize = new System.Drawing.Size(0, 28);
            this.label2.MinimumSize = new System.Drawing.Size(0, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(116, 28);
            this.label2.TabIndex = 1;
            this.label2.Text = "纵坐标Row";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dtxtRow
            // 
            this.dtxtRow.Location = new System.Drawing.Point(320, 3);
            this.dtxtRow.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.dtxtRow.Name = "dtxtRow";
            this.dtxtRow.Size = new System.Drawing.Size(75, 23);
            this.dtxtRow.TabIndex = 6;
            this.dtxtRow.Text = "0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(2, 51);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.MaximumSize = new System.Drawing.Size(0, 28);
            this.label3.MinimumSize = new System.Drawing.Size(0, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(116, 28);
            this.label3.TabIndex = 2;
            this.label3.Text = "弧度Phi";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dtxtPhi
            // 
            this.dtxtPhi.Location = new System.Drawing.Point(122, 54);
            this.dtxtPhi.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.dtxtPhi.Name = "dtxtPhi";
            this.dtxtPhi.Size = new System.Drawing.Size(74, 23);
            this.dtxtPhi.TabIndex = 7;
            this.dtxtPhi.Text = "0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(200, 51);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.MaximumSize = new System.Drawing.Size(0, 28);
            this.label4.MinimumSize = new System.Drawing.Size(0, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(116, 28);
            this.label4.TabIndex = 3;
            this.label4.Text = "名称Name";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dtxtName
            // 
            this.dtxtName.Location = new System.Drawing.Point(320, 54);
            this.dtxtName.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.dtxtName.Name = "dtxtName";
            this.dtxtName.Size = new System.Drawing.Size(75, 23);
            this.dtxtName.TabIndex = 8;
            this.dtxtName.Text = "Fixture1";
            // 
            // pnlInputImage
            // 
            this.pnlInputImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInputImage.Location = new System.Drawing.Point(3, 3);
            this.pnlInputImage.Margin = new System.Windows.Forms.Padding(4);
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
            this.btnLoadParas});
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
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(403, 516);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "输入参数";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.tableLayoutPanel1);
            this.tabPage5.Location = new System.Drawing.Point(4, 26);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(403, 516);
            this.tabPage5.TabIndex = 2;
            this.tabPage5.Text = "运行参数";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 99.99999F));
            this.tableLayoutPanel1.Controls.Add(this.ckbDrawRoi, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmbTypeRoi, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 18.98734F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 81.01266F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(152, 169);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // ckbDrawRoi
            // 
            this.ckbDrawRoi.AutoSize = true;
            this.ckbDrawRoi.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckbDrawRoi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ckbDrawRoi.Location = new System.Drawing.Point(3, 3);
            this.ckbDrawRoi.Name = "ckbDrawRoi";
            this.ckbDrawRoi.Size = new System.Drawing.Size(14, 26);
            this.ckbDrawRoi.TabIndex = 2;
            this.ckbDrawRoi.UseVisualStyleBackColor = true;
            this.ckbDrawRoi.CheckedChanged += new System.EventHandler(this.ckbDrawRoi_CheckedChanged);
            // 
            // cmbTypeRoi
            // 
            this.cmbTypeRoi.FormattingEnabled = true;
            this.cmbTypeRoi.Location = new System.Drawing.Point(23, 3);
            this.cmbTypeRoi.Name = "cmbTypeRoi";
            this.cmbTypeRoi.Size = new System.Drawing.Size(121, 25);
            this.cmbTypeRoi.TabIndex = 1;
            this.cmbTypeRoi.SelectedIndexChanged += new System.EventHandler(this.cmbTypeRoi_SelectedIndexChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.tableLayoutResults);
            this.tabPage2.Location = new System.Drawing.Point(4, 26);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(403, 516);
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
            this.tableLayoutResults.Size = new System.Drawing.Size(397, 510);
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
            this.tabPageInputImage.Padding = new System.Windows.Forms.Padding(3);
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
            this.tabPageRecordImage.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageRecordImage.Size = new System.Drawing.Size(613, 516);
            this.tabPageRecordImage.TabIndex = 1;
            this.tabPageRecordImage.Text = "结果图像";
            this.tabPageRecordImage.UseVisualStyleBackColor = true;
            // 
            // pnlRecordImage
            // 
            this.pnlRecordImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRecordImage.Location = new System.Drawing.Point(3, 3);
            this.pnlRecordImage.Margin = new System.Windows.Forms.Padding(4);
            this.pnlRecordImage.Name = "pnlRecordImage";
            this.pnlRecordImage.Size = new System.Drawing.Size(607, 510);
            this.pnlRecordImage.TabIndex = 45;
            // 
            // CreateFixtureToolEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainTableLayoutPanel);
            this.Controls.Add(this.BtmStatusStrip);
            this.Controls.Add(this.TopToolStrip);
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "CreateFixtureToolEdit";
            this.Size = new System.Drawing.Size(1044, 599);
            this.Load += new System.EventHandler(this.CreateFixtureToolEdit_Load);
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
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.imgTabControl.ResumeLayout(false);
            this.tabPageInputImage.ResumeLayout(false);
            this.tabPageRecordImage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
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
        private System.Windows.Forms.TableLayoutPanel tableLayoutResults;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox dtxtPhi;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabControl imgTabControl;
        private System.Windows.Forms.TabPage tabPageInputImage;
        private System.Windows.Forms.TabPage tabPageRecordImage;
        private System.Windows.Forms.ToolStripButton btnSaveParas;
        private System.Windows.Forms.ToolStripButton btnLoadParas;
        private System.Windows.Forms.Panel pnlRecordImage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox dtxtColumn;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox dtxtRow;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox dtxtName;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ComboBox cmbTypeRoi;
        private System.Windows.Forms.CheckBox ckbDrawRoi;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ToolStripStatusLabel lblRunTime;
    }
}
