namespace StreamingServerServiceConfigurationToolWCF
{
    partial class FormAbout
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
            this.labelToolVersion = new System.Windows.Forms.Label();
            this.labelServer = new System.Windows.Forms.Label();
            this.labelServerVersion = new System.Windows.Forms.Label();
            this.buttonUpdateLicence = new System.Windows.Forms.Button();
            this.buttonBackupSettings = new System.Windows.Forms.Button();
            this.buttonBackupLogs = new System.Windows.Forms.Button();
            this.buttonRestore = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelToolVersion
            // 
            this.labelToolVersion.AutoSize = true;
            this.labelToolVersion.Location = new System.Drawing.Point(12, 12);
            this.labelToolVersion.Name = "labelToolVersion";
            this.labelToolVersion.Size = new System.Drawing.Size(45, 13);
            this.labelToolVersion.TabIndex = 0;
            this.labelToolVersion.Text = "Version:";
            // 
            // labelServer
            // 
            this.labelServer.AutoSize = true;
            this.labelServer.Location = new System.Drawing.Point(12, 35);
            this.labelServer.Name = "labelServer";
            this.labelServer.Size = new System.Drawing.Size(41, 13);
            this.labelServer.TabIndex = 1;
            this.labelServer.Text = "Server:";
            // 
            // labelServerVersion
            // 
            this.labelServerVersion.AutoSize = true;
            this.labelServerVersion.Location = new System.Drawing.Point(12, 58);
            this.labelServerVersion.Name = "labelServerVersion";
            this.labelServerVersion.Size = new System.Drawing.Size(80, 13);
            this.labelServerVersion.TabIndex = 2;
            this.labelServerVersion.Text = "Server version:";
            // 
            // buttonUpdateLicence
            // 
            this.buttonUpdateLicence.Location = new System.Drawing.Point(12, 88);
            this.buttonUpdateLicence.Name = "buttonUpdateLicence";
            this.buttonUpdateLicence.Size = new System.Drawing.Size(120, 25);
            this.buttonUpdateLicence.TabIndex = 3;
            this.buttonUpdateLicence.Text = "Update Licence...";
            this.buttonUpdateLicence.UseVisualStyleBackColor = true;
            this.buttonUpdateLicence.Click += new System.EventHandler(this.buttonUpdateLicence_Click);
            // 
            // buttonBackupSettings
            // 
            this.buttonBackupSettings.Location = new System.Drawing.Point(12, 124);
            this.buttonBackupSettings.Name = "buttonBackupSettings";
            this.buttonBackupSettings.Size = new System.Drawing.Size(120, 25);
            this.buttonBackupSettings.TabIndex = 4;
            this.buttonBackupSettings.Text = "Backup Settings...";
            this.buttonBackupSettings.UseVisualStyleBackColor = true;
            this.buttonBackupSettings.Click += new System.EventHandler(this.buttonBackupSettings_Click);
            // 
            // buttonBackupLogs
            // 
            this.buttonBackupLogs.Location = new System.Drawing.Point(138, 124);
            this.buttonBackupLogs.Name = "buttonBackupLogs";
            this.buttonBackupLogs.Size = new System.Drawing.Size(120, 25);
            this.buttonBackupLogs.TabIndex = 5;
            this.buttonBackupLogs.Text = "Backup Logs...";
            this.buttonBackupLogs.UseVisualStyleBackColor = true;
            this.buttonBackupLogs.Click += new System.EventHandler(this.buttonBackupLogs_Click);
            // 
            // buttonRestore
            // 
            this.buttonRestore.Location = new System.Drawing.Point(264, 124);
            this.buttonRestore.Name = "buttonRestore";
            this.buttonRestore.Size = new System.Drawing.Size(120, 25);
            this.buttonRestore.TabIndex = 6;
            this.buttonRestore.Text = "Restore...";
            this.buttonRestore.UseVisualStyleBackColor = true;
            this.buttonRestore.Click += new System.EventHandler(this.buttonRestore_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(309, 165);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 25);
            this.buttonClose.TabIndex = 7;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // FormAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(396, 202);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonRestore);
            this.Controls.Add(this.buttonBackupLogs);
            this.Controls.Add(this.buttonBackupSettings);
            this.Controls.Add(this.buttonUpdateLicence);
            this.Controls.Add(this.labelServerVersion);
            this.Controls.Add(this.labelServer);
            this.Controls.Add(this.labelToolVersion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAbout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelToolVersion;
        private System.Windows.Forms.Label labelServer;
        private System.Windows.Forms.Label labelServerVersion;
        private System.Windows.Forms.Button buttonUpdateLicence;
        private System.Windows.Forms.Button buttonBackupSettings;
        private System.Windows.Forms.Button buttonBackupLogs;
        private System.Windows.Forms.Button buttonRestore;
        private System.Windows.Forms.Button buttonClose;
    }
}
