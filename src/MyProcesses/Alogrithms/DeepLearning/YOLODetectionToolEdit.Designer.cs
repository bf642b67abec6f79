using System.Drawing;
using System.Windows.Forms;

namespace MyProcesses.Alogrithms.DeepLearning
{
    partial class YOLODetectionToolEdit
    {
        /// <summary> 
        /// 必需的设计器变量。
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
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TableLayoutPanel tablePanelParas;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtModelPath;
        private System.Windows.Forms.Button btnSelectModel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox dtxtConfThreshold;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox dtxtNmsThreshold;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox dtxtInputSize;
        private System.Windows.Forms.TableLayoutPanel tableLayoutResults;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox dtxtCount;
        private System.Windows.Forms.TextBox txtResults;
        private System.Windows.Forms.TabControl imgTabControl;
        private System.Windows.Forms.TabPage tabPageInputImage;
        private System.Windows.Forms.TabPage tabPageRecordImage;
        private System.Windows.Forms.Panel pnlInputImage;
        private System.Windows.Forms.Panel pnlRecordImage;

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
            tabPage1 = new TabPage();
            tablePanelParas = new TableLayoutPanel();
            label1 = new Label();
            txtModelPath = new TextBox();
            btnSelectModel = new Button();
            label2 = new Label();
            dtxtConfThreshold = new TextBox();
            label3 = new Label();
            dtxtNmsThreshold = new TextBox();
            label5 = new Label();
            dtxtInputSize = new TextBox();
            tabPage2 = new TabPage();
            tableLayoutResults = new TableLayoutPanel();
            label4 = new Label();
            dtxtCount = new TextBox();
            txtResults = new TextBox();
            imgTabControl = new TabControl();
            tabPageInputImage = new TabPage();
            pnlInputImage = new Panel();
            tabPageRecordImage = new TabPage();
            pnlRecordImage = new Panel();
            TopToolStrip.SuspendLayout();
            BtmStatusStrip.SuspendLayout();
            MainTableLayoutPanel.SuspendLayout();
            parasTabControl.SuspendLayout();
            tabPage1.SuspendLayout();
            tablePanelParas.SuspendLayout();
            tabPage2.SuspendLayout();
            tableLayoutResults.SuspendLayout();
            imgTabControl.SuspendLayout();
            tabPageInputImage.SuspendLayout();
            tabPageRecordImage.SuspendLayout();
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
            parasTabControl.Controls.Add(tabPage1);
            parasTabControl.Controls.Add(tabPage2);
            parasTabControl.Dock = DockStyle.Fill;
            parasTabControl.Location = new Point(3, 3);
            parasTabControl.Name = "parasTabControl";
            parasTabControl.SelectedIndex = 0;
            parasTabControl.Size = new Size(411, 546);
            parasTabControl.TabIndex = 48;
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(tablePanelParas);
            tabPage1.Location = new Point(4, 26);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new Padding(3);
            tabPage1.Size = new Size(403, 516);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "运行参数";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // tablePanelParas
            // 
            tablePanelParas.ColumnCount = 3;
            tablePanelParas.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            tablePanelParas.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tablePanelParas.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
            tablePanelParas.Controls.Add(label1, 0, 0);
            tablePanelParas.Controls.Add(txtModelPath, 1, 0);
            tablePanelParas.Controls.Add(btnSelectModel, 2, 0);
            tablePanelParas.Controls.Add(label2, 0, 1);
            tablePanelParas.Controls.Add(dtxtConfThreshold, 1, 1);
            tablePanelParas.Controls.Add(label3, 0, 2);
            tablePanelParas.Controls.Add(dtxtNmsThreshold, 1, 2);
            tablePanelParas.Controls.Add(label5, 0, 3);
            tablePanelParas.Controls.Add(dtxtInputSize, 1, 3);
            tablePanelParas.Dock = DockStyle.Top;
            tablePanelParas.Location = new Point(3, 3);
            tablePanelParas.Name = "tablePanelParas";
            tablePanelParas.RowCount = 4;
            tablePanelParas.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            tablePanelParas.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            tablePanelParas.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            tablePanelParas.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            tablePanelParas.Size = new Size(397, 142);
            tablePanelParas.TabIndex = 0;
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Left;
            label1.AutoSize = true;
            label1.Location = new Point(3, 7);
            label1.Name = "label1";
            label1.Size = new Size(56, 17);
            label1.TabIndex = 0;
            label1.Text = "模型路径";
            // 
            // txtModelPath
            // 
            txtModelPath.Dock = DockStyle.Fill;
            txtModelPath.Location = new Point(93, 3);
            txtModelPath.Name = "txtModelPath";
            txtModelPath.Size = new Size(261, 23);
            txtModelPath.TabIndex = 1;
            // 
            // btnSelectModel
            // 
            btnSelectModel.Dock = DockStyle.Fill;
            btnSelectModel.Location = new Point(360, 3);
            btnSelectModel.Name = "btnSelectModel";
            btnSelectModel.Size = new Size(34, 26);
            btnSelectModel.TabIndex = 2;
            btnSelectModel.Text = "...";
            btnSelectModel.UseVisualStyleBackColor = true;
            btnSelectModel.Click += btnSelectModel_Click;
            // 
            // label2
            // 
            label2.Anchor = AnchorStyles.Left;
            label2.AutoSize = true;
            label2.Location = new Point(3, 39);
            label2.Name = "label2";
            label2.Size = new Size(68, 17);
            label2.TabIndex = 3;
            label2.Text = "置信度阈值";
            // 
            // dtxtConfThreshold
            // 
            dtxtConfThreshold.Dock = DockStyle.Fill;
            dtxtConfThreshold.Location = new Point(93, 35);
            dtxtConfThreshold.Name = "dtxtConfThreshold";
            dtxtConfThreshold.Size = new Size(261, 23);
            dtxtConfThreshold.TabIndex = 4;
            // 
            // label3
            // 
            label3.Anchor = AnchorStyles.Left;
            label3.AutoSize = true;
            label3.Location = new Point(3, 71);
            label3.Name = "label3";
            label3.Size = new Size(56, 17);
            label3.TabIndex = 5;
            label3.Text = "NMS阈值";
            // 
            // dtxtNmsThreshold
            // 
            dtxtNmsThreshold.Dock = DockStyle.Fill;
            dtxtNmsThreshold.Location = new Point(93, 67);
            dtxtNmsThreshold.Name = "dtxtNmsThreshold";
            dtxtNmsThreshold.Size = new Size(261, 23);
            dtxtNmsThreshold.TabIndex = 6;
            // 
            // label5
            // 
            label5.Anchor = AnchorStyles.Left;
            label5.AutoSize = true;
            label5.Location = new Point(3, 103);
            label5.Name = "label5";
            label5.Size = new Size(56, 17);
            label5.TabIndex = 7;
            label5.Text = "输入尺寸";
            // 
            // dtxtInputSize
            // 
            dtxtInputSize.Dock = DockStyle.Fill;
            dtxtInputSize.Location = new Point(93, 99);
            dtxtInputSize.Name = "dtxtInputSize";
            dtxtInputSize.Size = new Size(261, 23);
            dtxtInputSize.TabIndex = 8;
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(tableLayoutResults);
            tabPage2.Location = new Point(4, 26);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new Padding(3);
            tabPage2.Size = new Size(403, 516);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "结果";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // tableLayoutResults
            // 
            tableLayoutResults.ColumnCount = 2;
            tableLayoutResults.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            tableLayoutResults.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutResults.Controls.Add(label4, 0, 0);
            tableLayoutResults.Controls.Add(dtxtCount, 1, 0);
            tableLayoutResults.Controls.Add(txtResults, 0, 1);
            tableLayoutResults.SetColumnSpan(txtResults, 2);
            tableLayoutResults.Dock = DockStyle.Fill;
            tableLayoutResults.Location = new Point(3, 3);
            tableLayoutResults.Name = "tableLayoutResults";
            tableLayoutResults.RowCount = 2;
            tableLayoutResults.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            tableLayoutResults.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutResults.Size = new Size(397, 510);
            tableLayoutResults.TabIndex = 0;
            // 
            // label4
            // 
            label4.Anchor = AnchorStyles.Left;
            label4.AutoSize = true;
            label4.Location = new Point(3, 7);
            label4.Name = "label4";
            label4.Size = new Size(32, 17);
            label4.TabIndex = 0;
            label4.Text = "个数";
            // 
            // dtxtCount
            // 
            dtxtCount.Dock = DockStyle.Fill;
            dtxtCount.Location = new Point(93, 3);
            dtxtCount.Name = "dtxtCount";
            dtxtCount.ReadOnly = true;
            dtxtCount.Size = new Size(301, 23);
            dtxtCount.TabIndex = 1;
            // 
            // txtResults
            // 
            txtResults.Dock = DockStyle.Fill;
            txtResults.Location = new Point(3, 35);
            txtResults.Multiline = true;
            txtResults.Name = "txtResults";
            txtResults.ReadOnly = true;
            txtResults.ScrollBars = ScrollBars.Both;
            txtResults.Size = new Size(391, 472);
            txtResults.TabIndex = 2;
            // 
            // imgTabControl
            // 
            imgTabControl.Controls.Add(tabPageInputImage);
            imgTabControl.Controls.Add(tabPageRecordImage);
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
            // YOLODetectionToolEdit
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(MainTableLayoutPanel);
            Controls.Add(BtmStatusStrip);
            Controls.Add(TopToolStrip);
            Name = "YOLODetectionToolEdit";
            Size = new Size(1044, 599);
            Load += YOLODetectionToolEdit_Load;
            TopToolStrip.ResumeLayout(false);
            TopToolStrip.PerformLayout();
            BtmStatusStrip.ResumeLayout(false);
            BtmStatusStrip.PerformLayout();
            MainTableLayoutPanel.ResumeLayout(false);
            parasTabControl.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tablePanelParas.ResumeLayout(false);
            tablePanelParas.PerformLayout();
            tabPage2.ResumeLayout(false);
            tableLayoutResults.ResumeLayout(false);
            tableLayoutResults.PerformLayout();
            imgTabControl.ResumeLayout(false);
            tabPageInputImage.ResumeLayout(false);
            tabPageRecordImage.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
