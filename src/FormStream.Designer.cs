namespace StreamingServerServiceConfigurationToolWCF
{
    partial class FormStream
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
            this.labelName = new System.Windows.Forms.Label();
            this.txbName = new System.Windows.Forms.TextBox();
            this.labelLicenceType = new System.Windows.Forms.Label();
            this.cmbLicenceType = new System.Windows.Forms.ComboBox();
            this.btnEditMobileEncoderConfiguration = new System.Windows.Forms.Button();
            this.labelAddress = new System.Windows.Forms.Label();
            this.txbAddress = new System.Windows.Forms.TextBox();
            this.groupBoxStatus = new System.Windows.Forms.GroupBox();
            this.labelState = new System.Windows.Forms.Label();
            this.txbState = new System.Windows.Forms.TextBox();
            this.labelEncryption = new System.Windows.Forms.Label();
            this.txbEncryption = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(12, 15);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(35, 13);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name";
            // 
            // txbName
            // 
            this.txbName.Location = new System.Drawing.Point(130, 12);
            this.txbName.Name = "txbName";
            this.txbName.Size = new System.Drawing.Size(250, 20);
            this.txbName.TabIndex = 1;
            // 
            // labelLicenceType
            // 
            this.labelLicenceType.AutoSize = true;
            this.labelLicenceType.Location = new System.Drawing.Point(12, 41);
            this.labelLicenceType.Name = "labelLicenceType";
            this.labelLicenceType.Size = new System.Drawing.Size(71, 13);
            this.labelLicenceType.TabIndex = 2;
            this.labelLicenceType.Text = "Licence Type";
            // 
            // cmbLicenceType
            // 
            this.cmbLicenceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLicenceType.FormattingEnabled = true;
            this.cmbLicenceType.Location = new System.Drawing.Point(130, 38);
            this.cmbLicenceType.Name = "cmbLicenceType";
            this.cmbLicenceType.Size = new System.Drawing.Size(250, 21);
            this.cmbLicenceType.TabIndex = 3;
            this.cmbLicenceType.SelectedIndexChanged += new System.EventHandler(this.cmbLicenceType_SelectedIndexChanged);
            // 
            // btnEditMobileEncoderConfiguration
            // 
            this.btnEditMobileEncoderConfiguration.Enabled = false;
            this.btnEditMobileEncoderConfiguration.Location = new System.Drawing.Point(130, 65);
            this.btnEditMobileEncoderConfiguration.Name = "btnEditMobileEncoderConfiguration";
            this.btnEditMobileEncoderConfiguration.Size = new System.Drawing.Size(250, 23);
            this.btnEditMobileEncoderConfiguration.TabIndex = 4;
            this.btnEditMobileEncoderConfiguration.Text = "Mobile Configuration...";
            this.btnEditMobileEncoderConfiguration.UseVisualStyleBackColor = true;
            this.btnEditMobileEncoderConfiguration.Click += new System.EventHandler(this.btnEditMobileEncoderConfiguration_Click);
            // 
            // labelAddress
            // 
            this.labelAddress.AutoSize = true;
            this.labelAddress.Location = new System.Drawing.Point(12, 100);
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.Size = new System.Drawing.Size(105, 13);
            this.labelAddress.TabIndex = 5;
            this.labelAddress.Text = "Encoders connect to";
            // 
            // txbAddress
            // 
            this.txbAddress.Location = new System.Drawing.Point(130, 97);
            this.txbAddress.Name = "txbAddress";
            this.txbAddress.ReadOnly = true;
            this.txbAddress.Size = new System.Drawing.Size(250, 20);
            this.txbAddress.TabIndex = 6;
            // 
            // groupBoxStatus
            // 
            this.groupBoxStatus.Controls.Add(this.labelState);
            this.groupBoxStatus.Controls.Add(this.txbState);
            this.groupBoxStatus.Controls.Add(this.labelEncryption);
            this.groupBoxStatus.Controls.Add(this.txbEncryption);
            this.groupBoxStatus.Location = new System.Drawing.Point(12, 126);
            this.groupBoxStatus.Name = "groupBoxStatus";
            this.groupBoxStatus.Size = new System.Drawing.Size(368, 76);
            this.groupBoxStatus.TabIndex = 7;
            this.groupBoxStatus.TabStop = false;
            this.groupBoxStatus.Text = "Status";
            // 
            // labelState
            // 
            this.labelState.AutoSize = true;
            this.labelState.Location = new System.Drawing.Point(6, 22);
            this.labelState.Name = "labelState";
            this.labelState.Size = new System.Drawing.Size(32, 13);
            this.labelState.TabIndex = 0;
            this.labelState.Text = "State";
            // 
            // txbState
            // 
            this.txbState.Location = new System.Drawing.Point(118, 19);
            this.txbState.Name = "txbState";
            this.txbState.ReadOnly = true;
            this.txbState.Size = new System.Drawing.Size(244, 20);
            this.txbState.TabIndex = 1;
            // 
            // labelEncryption
            // 
            this.labelEncryption.AutoSize = true;
            this.labelEncryption.Location = new System.Drawing.Point(6, 48);
            this.labelEncryption.Name = "labelEncryption";
            this.labelEncryption.Size = new System.Drawing.Size(57, 13);
            this.labelEncryption.TabIndex = 2;
            this.labelEncryption.Text = "Encryption";
            // 
            // txbEncryption
            // 
            this.txbEncryption.Location = new System.Drawing.Point(118, 45);
            this.txbEncryption.Name = "txbEncryption";
            this.txbEncryption.ReadOnly = true;
            this.txbEncryption.Size = new System.Drawing.Size(244, 20);
            this.txbEncryption.TabIndex = 3;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(224, 212);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(305, 212);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormStream
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(392, 247);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxStatus);
            this.Controls.Add(this.txbAddress);
            this.Controls.Add(this.labelAddress);
            this.Controls.Add(this.btnEditMobileEncoderConfiguration);
            this.Controls.Add(this.cmbLicenceType);
            this.Controls.Add(this.labelLicenceType);
            this.Controls.Add(this.txbName);
            this.Controls.Add(this.labelName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormStream";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Encoder";
            this.groupBoxStatus.ResumeLayout(false);
            this.groupBoxStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox txbName;
        private System.Windows.Forms.Label labelLicenceType;
        private System.Windows.Forms.ComboBox cmbLicenceType;
        private System.Windows.Forms.Button btnEditMobileEncoderConfiguration;
        private System.Windows.Forms.Label labelAddress;
        private System.Windows.Forms.TextBox txbAddress;
        private System.Windows.Forms.GroupBox groupBoxStatus;
        private System.Windows.Forms.Label labelState;
        private System.Windows.Forms.TextBox txbState;
        private System.Windows.Forms.Label labelEncryption;
        private System.Windows.Forms.TextBox txbEncryption;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
