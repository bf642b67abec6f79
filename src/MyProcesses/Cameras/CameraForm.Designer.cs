namespace MyProcesses.Cameras
{
    partial class CameraForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cmbCameras;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnGrab;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblMsg;
        private MyControls.MyHSmartWindowControl imageHSmartWindowControl;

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            cmbCameras = new ComboBox();
            btnOpen = new Button();
            btnGrab = new Button();
            btnClose = new Button();
            lblMsg = new Label();
            imageHSmartWindowControl = new MyControls.MyHSmartWindowControl();
            SuspendLayout();
            // 
            // cmbCameras
            // 
            cmbCameras.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCameras.Location = new System.Drawing.Point(12, 12);
            cmbCameras.Name = "cmbCameras";
            cmbCameras.Size = new System.Drawing.Size(160, 25);
            cmbCameras.TabIndex = 0;
            // 
            // btnOpen
            // 
            btnOpen.Location = new System.Drawing.Point(178, 12);
            btnOpen.Name = "btnOpen";
            btnOpen.Size = new System.Drawing.Size(75, 25);
            btnOpen.TabIndex = 1;
            btnOpen.Text = "打开";
            btnOpen.UseVisualStyleBackColor = true;
            btnOpen.Click += btnOpen_Click;
            // 
            // btnGrab
            // 
            btnGrab.Location = new System.Drawing.Point(259, 12);
            btnGrab.Name = "btnGrab";
            btnGrab.Size = new System.Drawing.Size(75, 25);
            btnGrab.TabIndex = 2;
            btnGrab.Text = "取图";
            btnGrab.UseVisualStyleBackColor = true;
            btnGrab.Click += btnGrab_Click;
            // 
            // btnClose
            // 
            btnClose.Location = new System.Drawing.Point(340, 12);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(75, 25);
            btnClose.TabIndex = 3;
            btnClose.Text = "关闭";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;
            // 
            // lblMsg
            // 
            lblMsg.AutoSize = true;
            lblMsg.Location = new System.Drawing.Point(421, 16);
            lblMsg.Name = "lblMsg";
            lblMsg.Size = new System.Drawing.Size(0, 17);
            lblMsg.TabIndex = 4;
            // 
            // imageHSmartWindowControl
            // 
            imageHSmartWindowControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            imageHSmartWindowControl.Location = new System.Drawing.Point(12, 43);
            imageHSmartWindowControl.Name = "imageHSmartWindowControl";
            imageHSmartWindowControl.Size = new System.Drawing.Size(760, 506);
            imageHSmartWindowControl.TabIndex = 5;
            // 
            // CameraForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 561);
            Controls.Add(imageHSmartWindowControl);
            Controls.Add(lblMsg);
            Controls.Add(btnClose);
            Controls.Add(btnGrab);
            Controls.Add(btnOpen);
            Controls.Add(cmbCameras);
            Name = "CameraForm";
            Text = "相机";
            FormClosed += CameraForm_FormClosed;
            Load += CameraForm_Load;
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
