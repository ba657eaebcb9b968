namespace StreamingServerServiceConfigurationToolWCF
{
    partial class FormOptions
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
            this.chkReplicationEnabled = new System.Windows.Forms.CheckBox();
            this.chkShowRecordingButtons = new System.Windows.Forms.CheckBox();
            this.chkZipTransportPayloadData = new System.Windows.Forms.CheckBox();
            this.chkResizeToHalfOfScreenOnStartup = new System.Windows.Forms.CheckBox();
            this.chkRememberUsernamePassword = new System.Windows.Forms.CheckBox();
            this.labelConnectionTimeOut = new System.Windows.Forms.Label();
            this.numericUpDownConnectionTimeOut = new System.Windows.Forms.NumericUpDown();
            this.labelListenPort = new System.Windows.Forms.Label();
            this.numericUpDownListenPort = new System.Windows.Forms.NumericUpDown();
            this.labelBroadcastPort = new System.Windows.Forms.Label();
            this.numericUpDownBroadcastPort = new System.Windows.Forms.NumericUpDown();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownConnectionTimeOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownListenPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBroadcastPort)).BeginInit();
            this.SuspendLayout();
            // 
            // chkReplicationEnabled
            // 
            this.chkReplicationEnabled.AutoSize = true;
            this.chkReplicationEnabled.Location = new System.Drawing.Point(12, 12);
            this.chkReplicationEnabled.Name = "chkReplicationEnabled";
            this.chkReplicationEnabled.Size = new System.Drawing.Size(170, 17);
            this.chkReplicationEnabled.TabIndex = 0;
            this.chkReplicationEnabled.Text = "Enable server replication";
            this.chkReplicationEnabled.UseVisualStyleBackColor = true;
            // 
            // chkShowRecordingButtons
            // 
            this.chkShowRecordingButtons.AutoSize = true;
            this.chkShowRecordingButtons.Location = new System.Drawing.Point(12, 35);
            this.chkShowRecordingButtons.Name = "chkShowRecordingButtons";
            this.chkShowRecordingButtons.Size = new System.Drawing.Size(152, 17);
            this.chkShowRecordingButtons.TabIndex = 1;
            this.chkShowRecordingButtons.Text = "Show recording buttons";
            this.chkShowRecordingButtons.UseVisualStyleBackColor = true;
            // 
            // chkZipTransportPayloadData
            // 
            this.chkZipTransportPayloadData.AutoSize = true;
            this.chkZipTransportPayloadData.Location = new System.Drawing.Point(12, 58);
            this.chkZipTransportPayloadData.Name = "chkZipTransportPayloadData";
            this.chkZipTransportPayloadData.Size = new System.Drawing.Size(248, 17);
            this.chkZipTransportPayloadData.TabIndex = 2;
            this.chkZipTransportPayloadData.Text = "Compress data sent to and from servers";
            this.chkZipTransportPayloadData.UseVisualStyleBackColor = true;
            // 
            // chkResizeToHalfOfScreenOnStartup
            // 
            this.chkResizeToHalfOfScreenOnStartup.AutoSize = true;
            this.chkResizeToHalfOfScreenOnStartup.Location = new System.Drawing.Point(12, 81);
            this.chkResizeToHalfOfScreenOnStartup.Name = "chkResizeToHalfOfScreenOnStartup";
            this.chkResizeToHalfOfScreenOnStartup.Size = new System.Drawing.Size(254, 17);
            this.chkResizeToHalfOfScreenOnStartup.TabIndex = 3;
            this.chkResizeToHalfOfScreenOnStartup.Text = "Resize to half of the screen on startup";
            this.chkResizeToHalfOfScreenOnStartup.UseVisualStyleBackColor = true;
            // 
            // chkRememberUsernamePassword
            // 
            this.chkRememberUsernamePassword.AutoSize = true;
            this.chkRememberUsernamePassword.Location = new System.Drawing.Point(12, 104);
            this.chkRememberUsernamePassword.Name = "chkRememberUsernamePassword";
            this.chkRememberUsernamePassword.Size = new System.Drawing.Size(218, 17);
            this.chkRememberUsernamePassword.TabIndex = 4;
            this.chkRememberUsernamePassword.Text = "Remember user names and passwords";
            this.chkRememberUsernamePassword.UseVisualStyleBackColor = true;
            // 
            // labelConnectionTimeOut
            // 
            this.labelConnectionTimeOut.AutoSize = true;
            this.labelConnectionTimeOut.Location = new System.Drawing.Point(12, 135);
            this.labelConnectionTimeOut.Name = "labelConnectionTimeOut";
            this.labelConnectionTimeOut.Size = new System.Drawing.Size(174, 13);
            this.labelConnectionTimeOut.TabIndex = 5;
            this.labelConnectionTimeOut.Text = "Connection timeout (seconds):";
            // 
            // numericUpDownConnectionTimeOut
            // 
            this.numericUpDownConnectionTimeOut.Location = new System.Drawing.Point(220, 133);
            this.numericUpDownConnectionTimeOut.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numericUpDownConnectionTimeOut.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownConnectionTimeOut.Name = "numericUpDownConnectionTimeOut";
            this.numericUpDownConnectionTimeOut.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownConnectionTimeOut.TabIndex = 6;
            // 
            // labelListenPort
            // 
            this.labelListenPort.AutoSize = true;
            this.labelListenPort.Location = new System.Drawing.Point(12, 161);
            this.labelListenPort.Name = "labelListenPort";
            this.labelListenPort.Size = new System.Drawing.Size(186, 13);
            this.labelListenPort.TabIndex = 7;
            this.labelListenPort.Text = "Server information listen port:";
            // 
            // numericUpDownListenPort
            // 
            this.numericUpDownListenPort.Location = new System.Drawing.Point(220, 159);
            this.numericUpDownListenPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownListenPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownListenPort.Name = "numericUpDownListenPort";
            this.numericUpDownListenPort.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownListenPort.TabIndex = 8;
            // 
            // labelBroadcastPort
            // 
            this.labelBroadcastPort.AutoSize = true;
            this.labelBroadcastPort.Location = new System.Drawing.Point(12, 187);
            this.labelBroadcastPort.Name = "labelBroadcastPort";
            this.labelBroadcastPort.Size = new System.Drawing.Size(204, 13);
            this.labelBroadcastPort.TabIndex = 9;
            this.labelBroadcastPort.Text = "Server information broadcast port:";
            // 
            // numericUpDownBroadcastPort
            // 
            this.numericUpDownBroadcastPort.Location = new System.Drawing.Point(220, 185);
            this.numericUpDownBroadcastPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownBroadcastPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownBroadcastPort.Name = "numericUpDownBroadcastPort";
            this.numericUpDownBroadcastPort.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownBroadcastPort.TabIndex = 10;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(134, 221);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 11;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(215, 221);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.TabIndex = 12;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormOptions
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(302, 258);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.numericUpDownBroadcastPort);
            this.Controls.Add(this.labelBroadcastPort);
            this.Controls.Add(this.numericUpDownListenPort);
            this.Controls.Add(this.labelListenPort);
            this.Controls.Add(this.numericUpDownConnectionTimeOut);
            this.Controls.Add(this.labelConnectionTimeOut);
            this.Controls.Add(this.chkRememberUsernamePassword);
            this.Controls.Add(this.chkResizeToHalfOfScreenOnStartup);
            this.Controls.Add(this.chkZipTransportPayloadData);
            this.Controls.Add(this.chkShowRecordingButtons);
            this.Controls.Add(this.chkReplicationEnabled);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownConnectionTimeOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownListenPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBroadcastPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox chkReplicationEnabled;
        private System.Windows.Forms.CheckBox chkShowRecordingButtons;
        private System.Windows.Forms.CheckBox chkZipTransportPayloadData;
        private System.Windows.Forms.CheckBox chkResizeToHalfOfScreenOnStartup;
        private System.Windows.Forms.CheckBox chkRememberUsernamePassword;
        private System.Windows.Forms.Label labelConnectionTimeOut;
        private System.Windows.Forms.NumericUpDown numericUpDownConnectionTimeOut;
        private System.Windows.Forms.Label labelListenPort;
        private System.Windows.Forms.NumericUpDown numericUpDownListenPort;
        private System.Windows.Forms.Label labelBroadcastPort;
        private System.Windows.Forms.NumericUpDown numericUpDownBroadcastPort;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
