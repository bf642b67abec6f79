namespace MyProcesses
{
    partial class MainForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCamera;
        private System.Windows.Forms.Button btnCom;
        private Button btnYOLO;
        private Button btnTRT;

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
            btnCamera = new System.Windows.Forms.Button();
            btnCom = new System.Windows.Forms.Button();
            btnYOLO = new Button();
            btnTRT = new Button();
            SuspendLayout();
            // 
            // btnCamera
            // 
            btnCamera.Location = new System.Drawing.Point(12, 12);
            btnCamera.Name = "btnCamera";
            btnCamera.Size = new System.Drawing.Size(75, 23);
            btnCamera.TabIndex = 0;
            btnCamera.Text = "Cameras";
            btnCamera.UseVisualStyleBackColor = true;
            btnCamera.Click += btnCamera_Click;
            // 
            // btnCom
            // 
            btnCom.Location = new System.Drawing.Point(12, 41);
            btnCom.Name = "btnCom";
            btnCom.Size = new System.Drawing.Size(162, 23);
            btnCom.TabIndex = 1;
            btnCom.Text = "Communicators";
            btnCom.UseVisualStyleBackColor = true;
            btnCom.Click += btnCom_Click;
            // 
            // btnYOLO
            // 
            btnYOLO.Location = new System.Drawing.Point(12, 70);
            btnYOLO.Name = "btnYOLO";
            btnYOLO.Size = new System.Drawing.Size(75, 23);
            btnYOLO.TabIndex = 2;
            btnYOLO.Text = "YOLO";
            btnYOLO.UseVisualStyleBackColor = true;
            btnYOLO.Click += btnYOLO_Click;
            // 
            // btnTRT
            // 
            btnTRT.Location = new System.Drawing.Point(12, 99);
            btnTRT.Name = "btnTRT";
            btnTRT.Size = new System.Drawing.Size(75, 23);
            btnTRT.TabIndex = 3;
            btnTRT.Text = "TRT";
            btnTRT.UseVisualStyleBackColor = true;
            btnTRT.Click += btnTRT_Click;
            // 
            // MainForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new Size(421, 236);
            Controls.Add(btnTRT);
            Controls.Add(btnYOLO);
            Controls.Add(btnCom);
            Controls.Add(btnCamera);
            Name = "MainForm";
            Text = "MainForm";
            ResumeLayout(false);
        }
        #endregion
    }
}
