namespace MyProcesses.Alogrithms
{
    public partial class IntersectionLine2ToolEdit : TAlgorithmEdit
    {
        /// <summary>
        /// 设计器生成的字段
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created non-control resources. It is disposed only on an
            // explicit Dispose, not during finalisation.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class disposes the child controls, including the image windows added at
            // load time.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Windows 窗体设计器所需的方法 - 不要使用代码编辑器修改其内容。
        /// </summary>
        private void InitializeComponent()
        {
            tablePanelParas = new System.Windows.Forms.TableLayoutPanel();
            label12 = new System.Windows.Forms.Label();
            ckbNeedInter = new System.Windows.Forms.CheckBox();
            label4 = new System.Windows.Forms.Label();
            ckbOnSegment = new System.Windows.Forms.CheckBox();
            pnlInputImage = new System.Windows.Forms.Panel();
            TopToolStrip = new System.Windows.Forms.ToolStrip();
            btnRun = new System.Windows.Forms.ToolStripButton();
            btnLoadImage = new System.Windows.Forms.ToolStripButton();
            btnSaveParas = new System.Windows.Forms.ToolStripButton();
            btnLoadParas = new System.Windows.Forms.ToolStripButton();
            BtmStatusStrip = new System.Windows.Forms.StatusStrip();
            lblResult = new System.Windows.Forms.ToolStripStatusLabel();
            lblMsg = new System.Windows.Forms.ToolStripStatusLabel();
            lblRunTime = new System.Windows.Forms.ToolStripStatusLabel();
            MainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            parasTabControl = new System.Windows.Forms.TabControl();
            tabPage1 = new System.Windows.Forms.TabPage();
            tabPage5 = new System.Windows.Forms.TabPage();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            cmbTypeRoi = new System.Windows.Forms.ComboBox();
            label21 = new System.Windows.Forms.Label();
            label22 = new System.Windows.Forms.Label();
            cmbFixture = new System.Windows.Forms.ComboBox();
            ckbDrawRoi = new System.Windows.Forms.CheckBox();
            tabPage2 = new System.Windows.Forms.TabPage();
            tableLayoutResults = new System.Windows.Forms.TableLayoutPanel();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            txtResultX = new System.Windows.Forms.TextBox();
            txtResultY = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            txtResultAngle = new System.Windows.Forms.TextBox();
            imgTabControl = new System.Windows.Forms.TabControl();
            tabPageInputImage = new System.Windows.Forms.TabPage();
            tabPageRecordImage = new System.Windows.Forms.TabPage();
            pnlRecordImage = new System.Windows.Forms.Panel();
            tablePanelParas.SuspendLayout();
            TopToolStrip.SuspendLayout();
            BtmStatusStrip.SuspendLayout();
            MainTableLayoutPanel.SuspendLayout();
            parasTabControl.SuspendLayout();
            tabPage1.SuspendLayout();
            tabPage5.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            tabPage2.SuspendLayout();
            tableLayoutResults.SuspendLayout();
            imgTabControl.SuspendLayout();
            tabPageInputImage.SuspendLayout();
            tabPageRecordImage.SuspendLayout();
            SuspendLayout();
            // 
            // tablePanelParas
            // 
            tablePanelParas.ColumnCount = 3;
            tablePanelParas.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            tablePanelParas.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            tablePanelParas.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tablePanelParas.Controls.Add(label12, 0, 0);
            tablePanelParas.Controls.Add(ckbNeedInter, 1, 0);
            tablePanelParas.Controls.Add(label4, 0, 1);
            tablePanelParas.Controls.Add(ckbOnSegment, 1, 1);
            tablePanelParas.Dock = System.Windows.Forms.DockStyle.Fill;
            tablePanelParas.Location = new System.Drawing.Point(3, 3);
            tablePanelParas.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            tablePanelParas.Name = "tablePanelParas";
            tablePanelParas.RowCount = 10;
            tablePanelParas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            tablePanelParas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.000001F));
            tablePanelParas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.000001F));
            tablePanelParas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.000001F));
            tablePanelParas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.000001F));
            tablePanelParas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.000001F));
            tablePanelParas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.000001F));
            tablePanelParas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.000001F));
            tablePanelParas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.000001F));
            tablePanelParas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            tablePanelParas.Size = new System.Drawing.Size(397, 510);
            tablePanelParas.TabIndex = 0;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(2, 0);
            label12.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label12.MaximumSize = new System.Drawing.Size(0, 28);
            label12.MinimumSize = new System.Drawing.Size(0, 28);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(92, 28);
            label12.TabIndex = 11;
            label12.Text = "是否期望有交点";
            label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ckbNeedInter
            // 
            ckbNeedInter.AutoSize = true;
            ckbNeedInter.Location = new System.Drawing.Point(123, 3);
            ckbNeedInter.Name = "ckbNeedInter";
            ckbNeedInter.Size = new System.Drawing.Size(15, 14);
            ckbNeedInter.TabIndex = 0;
            ckbNeedInter.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(2, 51);
            label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label4.MaximumSize = new System.Drawing.Size(0, 28);
            label4.MinimumSize = new System.Drawing.Size(0, 28);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(104, 28);
            label4.TabIndex = 12;
            label4.Text = "要求交点在线段上";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ckbOnSegment
            // 
            ckbOnSegment.AutoSize = true;
            ckbOnSegment.Location = new System.Drawing.Point(123, 54);
            ckbOnSegment.Name = "ckbOnSegment";
            ckbOnSegment.Size = new System.Drawing.Size(15, 14);
            ckbOnSegment.TabIndex = 13;
            ckbOnSegment.UseVisualStyleBackColor = true;
            // 
            // pnlInputImage
            // 
            pnlInputImage.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlInputImage.Location = new System.Drawing.Point(3, 3);
            pnlInputImage.Margin = new System.Windows.Forms.Padding(4);
            pnlInputImage.Name = "pnlInputImage";
            pnlInputImage.Size = new System.Drawing.Size(607, 510);
            pnlInputImage.TabIndex = 44;
            // 
            // TopToolStrip
            // 
            TopToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { btnRun, btnLoadImage, btnSaveParas, btnLoadParas });
            TopToolStrip.Location = new System.Drawing.Point(0, 0);
            TopToolStrip.Name = "TopToolStrip";
            TopToolStrip.Size = new System.Drawing.Size(1044, 25);
            TopToolStrip.TabIndex = 45;
            TopToolStrip.Text = "toolStrip1";
            // 
            // btnRun
            // 
            btnRun.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            btnRun.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnRun.Name = "btnRun";
            btnRun.Size = new System.Drawing.Size(36, 22);
            btnRun.Text = "运行";
            btnRun.Click += btnRun_Click;
            // 
            // btnLoadImage
            // 
            btnLoadImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnLoadImage.Name = "btnLoadImage";
            btnLoadImage.Size = new System.Drawing.Size(36, 22);
            btnLoadImage.Text = "导图";
            btnLoadImage.Click += btnLoadImage_Click;
            // 
            // btnSaveParas
            // 
            btnSaveParas.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnSaveParas.Name = "btnSaveParas";
            btnSaveParas.Size = new System.Drawing.Size(36, 22);
            btnSaveParas.Text = "保存";
            btnSaveParas.Click += btnSaveParas_Click;
            // 
            // btnLoadParas
            // 
            btnLoadParas.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnLoadParas.Name = "btnLoadParas";
            btnLoadParas.Size = new System.Drawing.Size(36, 22);
            btnLoadParas.Text = "加载";
            btnLoadParas.Click += btnLoadParas_Click;
            // 
            // BtmStatusStrip
            // 
            BtmStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { lblResult, lblMsg, lblRunTime });
            BtmStatusStrip.Location = new System.Drawing.Point(0, 577);
            BtmStatusStrip.Name = "BtmStatusStrip";
            BtmStatusStrip.Size = new System.Drawing.Size(1044, 22);
            BtmStatusStrip.TabIndex = 46;
            BtmStatusStrip.Text = "statusStrip1";
            // 
            // lblResult
            // 
            lblResult.Name = "lblResult";
            lblResult.Size = new System.Drawing.Size(34, 17);
            lblResult.Text = "True";
            // 
            // lblMsg
            // 
            lblMsg.Name = "lblMsg";
            lblMsg.Size = new System.Drawing.Size(56, 17);
            lblMsg.Text = "运行成功";
            // 
            // lblRunTime
            // 
            lblRunTime.Name = "lblRunTime";
            lblRunTime.Size = new System.Drawing.Size(32, 17);
            lblRunTime.Text = "0ms";
            // 
            // MainTableLayoutPanel
            // 
            MainTableLayoutPanel.ColumnCount = 2;
            MainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            MainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            MainTableLayoutPanel.Controls.Add(parasTabControl, 0, 0);
            MainTableLayoutPanel.Controls.Add(imgTabControl, 1, 0);
            MainTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            MainTableLayoutPanel.Location = new System.Drawing.Point(0, 25);
            MainTableLayoutPanel.Name = "MainTableLayoutPanel";
            MainTableLayoutPanel.RowCount = 1;
            MainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            MainTableLayoutPanel.Size = new System.Drawing.Size(1044, 552);
            MainTableLayoutPanel.TabIndex = 47;
            // 
            // parasTabControl
            // 
            parasTabControl.Controls.Add(tabPage1);
            parasTabControl.Controls.Add(tabPage5);
            parasTabControl.Controls.Add(tabPage2);
            parasTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            parasTabControl.Location = new System.Drawing.Point(3, 3);
            parasTabControl.Name = "parasTabControl";
            parasTabControl.SelectedIndex = 0;
            parasTabControl.Size = new System.Drawing.Size(411, 546);
            parasTabControl.TabIndex = 48;
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(tablePanelParas);
            tabPage1.Location = new System.Drawing.Point(4, 26);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new System.Windows.Forms.Padding(3);
            tabPage1.Size = new System.Drawing.Size(403, 516);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "输入参数";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage5
            // 
            tabPage5.Controls.Add(tableLayoutPanel2);
            tabPage5.Location = new System.Drawing.Point(4, 26);
            tabPage5.Name = "tabPage5";
            tabPage5.Size = new System.Drawing.Size(403, 516);
            tabPage5.TabIndex = 2;
            tabPage5.Text = "运行参数";
            tabPage5.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 4;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel2.Controls.Add(cmbTypeRoi, 1, 0);
            tableLayoutPanel2.Controls.Add(label21, 0, 0);
            tableLayoutPanel2.Controls.Add(label22, 0, 1);
            tableLayoutPanel2.Controls.Add(cmbFixture, 1, 1);
            tableLayoutPanel2.Controls.Add(ckbDrawRoi, 2, 0);
            tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 3;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel2.Size = new System.Drawing.Size(323, 196);
            tableLayoutPanel2.TabIndex = 4;
            // 
            // cmbTypeRoi
            // 
            cmbTypeRoi.Enabled = false;
            cmbTypeRoi.FormattingEnabled = true;
            cmbTypeRoi.Location = new System.Drawing.Point(63, 3);
            cmbTypeRoi.Name = "cmbTypeRoi";
            cmbTypeRoi.Size = new System.Drawing.Size(121, 25);
            cmbTypeRoi.TabIndex = 1;
            cmbTypeRoi.SelectedIndexChanged += cmbTypeRoi_SelectedIndexChanged;
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Dock = System.Windows.Forms.DockStyle.Fill;
            label21.Location = new System.Drawing.Point(3, 0);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(54, 30);
            label21.TabIndex = 3;
            label21.Text = "ROI";
            label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Dock = System.Windows.Forms.DockStyle.Fill;
            label22.Location = new System.Drawing.Point(3, 30);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(54, 30);
            label22.TabIndex = 4;
            label22.Text = "Fixture";
            label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbFixture
            // 
            cmbFixture.Enabled = false;
            cmbFixture.FormattingEnabled = true;
            cmbFixture.Location = new System.Drawing.Point(63, 33);
            cmbFixture.Name = "cmbFixture";
            cmbFixture.Size = new System.Drawing.Size(121, 25);
            cmbFixture.TabIndex = 5;
            cmbFixture.SelectedIndexChanged += cmbFixture_SelectedIndexChanged;
            // 
            // ckbDrawRoi
            // 
            ckbDrawRoi.AutoSize = true;
            ckbDrawRoi.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            ckbDrawRoi.Enabled = false;
            ckbDrawRoi.Location = new System.Drawing.Point(213, 3);
            ckbDrawRoi.Name = "ckbDrawRoi";
            ckbDrawRoi.Size = new System.Drawing.Size(14, 14);
            ckbDrawRoi.TabIndex = 2;
            ckbDrawRoi.UseVisualStyleBackColor = true;
            ckbDrawRoi.CheckedChanged += ckbDrawRoi_CheckedChanged;
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(tableLayoutResults);
            tabPage2.Location = new System.Drawing.Point(4, 26);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new System.Windows.Forms.Padding(3);
            tabPage2.Size = new System.Drawing.Size(403, 516);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "输出结果";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // tableLayoutResults
            // 
            tableLayoutResults.ColumnCount = 2;
            tableLayoutResults.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayoutResults.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutResults.Controls.Add(label1, 0, 0);
            tableLayoutResults.Controls.Add(label2, 0, 1);
            tableLayoutResults.Controls.Add(txtResultX, 1, 0);
            tableLayoutResults.Controls.Add(txtResultY, 1, 1);
            tableLayoutResults.Controls.Add(label3, 0, 2);
            tableLayoutResults.Controls.Add(txtResultAngle, 1, 2);
            tableLayoutResults.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutResults.Location = new System.Drawing.Point(3, 3);
            tableLayoutResults.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            tableLayoutResults.Name = "tableLayoutResults";
            tableLayoutResults.RowCount = 10;
            tableLayoutResults.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            tableLayoutResults.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            tableLayoutResults.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            tableLayoutResults.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            tableLayoutResults.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            tableLayoutResults.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            tableLayoutResults.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            tableLayoutResults.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            tableLayoutResults.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            tableLayoutResults.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            tableLayoutResults.Size = new System.Drawing.Size(397, 510);
            tableLayoutResults.TabIndex = 1;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = System.Windows.Forms.DockStyle.Fill;
            label1.Location = new System.Drawing.Point(3, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(94, 51);
            label1.TabIndex = 0;
            label1.Text = "X";
            label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = System.Windows.Forms.DockStyle.Fill;
            label2.Location = new System.Drawing.Point(3, 51);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(94, 51);
            label2.TabIndex = 1;
            label2.Text = "Y";
            label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtResultX
            // 
            txtResultX.Enabled = false;
            txtResultX.Location = new System.Drawing.Point(103, 3);
            txtResultX.Name = "txtResultX";
            txtResultX.Size = new System.Drawing.Size(100, 23);
            txtResultX.TabIndex = 2;
            // 
            // txtResultY
            // 
            txtResultY.Enabled = false;
            txtResultY.Location = new System.Drawing.Point(103, 54);
            txtResultY.Name = "txtResultY";
            txtResultY.Size = new System.Drawing.Size(100, 23);
            txtResultY.TabIndex = 3;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Dock = System.Windows.Forms.DockStyle.Fill;
            label3.Location = new System.Drawing.Point(3, 102);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(94, 51);
            label3.TabIndex = 4;
            label3.Text = "夹角Angle";
            label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtResultAngle
            // 
            txtResultAngle.Location = new System.Drawing.Point(103, 105);
            txtResultAngle.Name = "txtResultAngle";
            txtResultAngle.Size = new System.Drawing.Size(100, 23);
            txtResultAngle.TabIndex = 5;
            // 
            // imgTabControl
            // 
            imgTabControl.Controls.Add(tabPageInputImage);
            imgTabControl.Controls.Add(tabPageRecordImage);
            imgTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            imgTabControl.Location = new System.Drawing.Point(420, 3);
            imgTabControl.Name = "imgTabControl";
            imgTabControl.SelectedIndex = 0;
            imgTabControl.Size = new System.Drawing.Size(621, 546);
            imgTabControl.TabIndex = 49;
            // 
            // tabPageInputImage
            // 
            tabPageInputImage.Controls.Add(pnlInputImage);
            tabPageInputImage.Location = new System.Drawing.Point(4, 26);
            tabPageInputImage.Name = "tabPageInputImage";
            tabPageInputImage.Padding = new System.Windows.Forms.Padding(3);
            tabPageInputImage.Size = new System.Drawing.Size(613, 516);
            tabPageInputImage.TabIndex = 0;
            tabPageInputImage.Text = "输入图像";
            tabPageInputImage.UseVisualStyleBackColor = true;
            // 
            // tabPageRecordImage
            // 
            tabPageRecordImage.Controls.Add(pnlRecordImage);
            tabPageRecordImage.Location = new System.Drawing.Point(4, 26);
            tabPageRecordImage.Name = "tabPageRecordImage";
            tabPageRecordImage.Padding = new System.Windows.Forms.Padding(3);
            tabPageRecordImage.Size = new System.Drawing.Size(613, 516);
            tabPageRecordImage.TabIndex = 1;
            tabPageRecordImage.Text = "结果图像";
            tabPageRecordImage.UseVisualStyleBackColor = true;
            // 
            // pnlRecordImage
            // 
            pnlRecordImage.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlRecordImage.Location = new System.Drawing.Point(3, 3);
            pnlRecordImage.Margin = new System.Windows.Forms.Padding(4);
            pnlRecordImage.Name = "pnlRecordImage";
            pnlRecordImage.Size = new System.Drawing.Size(607, 510);
            pnlRecordImage.TabIndex = 45;
            // 
            // IntersectionLine2ToolEdit
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(MainTableLayoutPanel);
            Controls.Add(BtmStatusStrip);
            Controls.Add(TopToolStrip);
            Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            Name = "IntersectionLine2ToolEdit";
            Size = new System.Drawing.Size(1044, 599);
            Load += IntersectionLine2ToolEdit_Load;
            tablePanelParas.ResumeLayout(false);
            tablePanelParas.PerformLayout();
            TopToolStrip.ResumeLayout(false);
            TopToolStrip.PerformLayout();
            BtmStatusStrip.ResumeLayout(false);
            BtmStatusStrip.PerformLayout();
            MainTableLayoutPanel.ResumeLayout(false);
            parasTabControl.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPage5.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            tabPage2.ResumeLayout(false);
            tableLayoutResults.ResumeLayout(false);
            tableLayoutResults.PerformLayout();
            imgTabControl.ResumeLayout(false);
            tabPageInputImage.ResumeLayout(false);
            tabPageRecordImage.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// These fields are created in InitializeComponent. The image window controls are added to
        /// the two panels only when the form loads.
        /// </summary>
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
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ToolStripStatusLabel lblRunTime;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// Unlike the other controls, this combo box is public, so code outside the panel can read
        /// or set the ROI type.
        /// </summary>
        public System.Windows.Forms.ComboBox cmbTypeRoi;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox cmbFixture;
        private System.Windows.Forms.CheckBox ckbDrawRoi;
        private System.Windows.Forms.CheckBox ckbNeedInter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutResults;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtResultX;
        private System.Windows.Forms.TextBox txtResultY;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtResultAngle;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox ckbOnSegment;
    }
}
