namespace MyProcesses.Communicators
{
    partial class CommunicatorForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.ComboBox cmbBrand;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.ListBox lstCommunicators;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Button btnDisconnect;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.TextBox txtSend;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.ListBox lstMessages;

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
            lblName = new Label();
            txtName = new TextBox();
            cmbBrand = new ComboBox();
            btnAdd = new Button();
            btnRemove = new Button();
            lstCommunicators = new ListBox();
            lblAddress = new Label();
            txtAddress = new TextBox();
            lblPort = new Label();
            txtPort = new TextBox();
            btnConnect = new Button();
            btnDisconnect = new Button();
            lblStatus = new Label();
            txtSend = new TextBox();
            btnSend = new Button();
            lstMessages = new ListBox();
            SuspendLayout();
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.Location = new System.Drawing.Point(12, 15);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(40, 17);
            lblName.TabIndex = 0;
            lblName.Text = "名称";
            // 
            // txtName
            // 
            txtName.Location = new System.Drawing.Point(58, 12);
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(120, 23);
            txtName.TabIndex = 1;
            // 
            // cmbBrand
            // 
            cmbBrand.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbBrand.Location = new System.Drawing.Point(184, 12);
            cmbBrand.Name = "cmbBrand";
            cmbBrand.Size = new System.Drawing.Size(110, 25);
            cmbBrand.TabIndex = 2;
            // 
            // btnAdd
            // 
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Location = new System.Drawing.Point(300, 11);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(70, 25);
            btnAdd.TabIndex = 3;
            btnAdd.Text = "添加";
            btnAdd.Click += btnAdd_Click;
            // 
            // btnRemove
            // 
            btnRemove.UseVisualStyleBackColor = true;
            btnRemove.Location = new System.Drawing.Point(376, 11);
            btnRemove.Name = "btnRemove";
            btnRemove.Size = new System.Drawing.Size(70, 25);
            btnRemove.TabIndex = 4;
            btnRemove.Text = "删除";
            btnRemove.Click += btnRemove_Click;
            // 
            // lstCommunicators
            // 
            lstCommunicators.ItemHeight = 17;
            lstCommunicators.Location = new System.Drawing.Point(12, 45);
            lstCommunicators.Name = "lstCommunicators";
            lstCommunicators.Size = new System.Drawing.Size(160, 394);
            lstCommunicators.TabIndex = 5;
            lstCommunicators.SelectedIndexChanged += lstCommunicators_SelectedIndexChanged;
            // 
            // lblAddress
            // 
            lblAddress.AutoSize = true;
            lblAddress.Location = new System.Drawing.Point(184, 48);
            lblAddress.Name = "lblAddress";
            lblAddress.Size = new System.Drawing.Size(40, 17);
            lblAddress.TabIndex = 6;
            lblAddress.Text = "地址";
            // 
            // txtAddress
            // 
            txtAddress.Location = new System.Drawing.Point(230, 45);
            txtAddress.Name = "txtAddress";
            txtAddress.Size = new System.Drawing.Size(216, 23);
            txtAddress.TabIndex = 7;
            // 
            // lblPort
            // 
            lblPort.AutoSize = true;
            lblPort.Location = new System.Drawing.Point(184, 77);
            lblPort.Name = "lblPort";
            lblPort.Size = new System.Drawing.Size(40, 17);
            lblPort.TabIndex = 8;
            lblPort.Text = "端口";
            // 
            // txtPort
            // 
            txtPort.Location = new System.Drawing.Point(230, 74);
            txtPort.Name = "txtPort";
            txtPort.Size = new System.Drawing.Size(216, 23);
            txtPort.TabIndex = 9;
            // 
            // btnConnect
            // 
            btnConnect.UseVisualStyleBackColor = true;
            btnConnect.Location = new System.Drawing.Point(184, 103);
            btnConnect.Name = "btnConnect";
            btnConnect.Size = new System.Drawing.Size(70, 25);
            btnConnect.TabIndex = 10;
            btnConnect.Text = "连接";
            btnConnect.Click += btnConnect_Click;
            // 
            // btnDisconnect
            // 
            btnDisconnect.UseVisualStyleBackColor = true;
            btnDisconnect.Location = new System.Drawing.Point(260, 103);
            btnDisconnect.Name = "btnDisconnect";
            btnDisconnect.Size = new System.Drawing.Size(70, 25);
            btnDisconnect.TabIndex = 11;
            btnDisconnect.Text = "断开";
            btnDisconnect.Click += btnDisconnect_Click;
            // 
            // lblStatus
            // 
            lblStatus.AutoSize = true;
            lblStatus.Location = new System.Drawing.Point(184, 134);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new System.Drawing.Size(0, 17);
            lblStatus.TabIndex = 12;
            // 
            // txtSend
            // 
            txtSend.Location = new System.Drawing.Point(184, 157);
            txtSend.Name = "txtSend";
            txtSend.Size = new System.Drawing.Size(186, 23);
            txtSend.TabIndex = 13;
            // 
            // btnSend
            // 
            btnSend.UseVisualStyleBackColor = true;
            btnSend.Location = new System.Drawing.Point(376, 156);
            btnSend.Name = "btnSend";
            btnSend.Size = new System.Drawing.Size(70, 25);
            btnSend.TabIndex = 14;
            btnSend.Text = "发送";
            btnSend.Click += btnSend_Click;
            // 
            // lstMessages
            // 
            lstMessages.ItemHeight = 17;
            lstMessages.Location = new System.Drawing.Point(184, 187);
            lstMessages.Name = "lstMessages";
            lstMessages.Size = new System.Drawing.Size(262, 252);
            lstMessages.TabIndex = 15;
            // 
            // CommunicatorForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(458, 451);
            Controls.Add(lstMessages);
            Controls.Add(btnSend);
            Controls.Add(txtSend);
            Controls.Add(lblStatus);
            Controls.Add(btnDisconnect);
            Controls.Add(btnConnect);
            Controls.Add(txtPort);
            Controls.Add(lblPort);
            Controls.Add(txtAddress);
            Controls.Add(lblAddress);
            Controls.Add(lstCommunicators);
            Controls.Add(btnRemove);
            Controls.Add(btnAdd);
            Controls.Add(cmbBrand);
            Controls.Add(txtName);
            Controls.Add(lblName);
            Name = "CommunicatorForm";
            Text = "通讯";
            FormClosed += CommunicatorForm_FormClosed;
            Load += CommunicatorForm_Load;
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
