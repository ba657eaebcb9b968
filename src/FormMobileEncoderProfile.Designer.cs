namespace StreamingServerServiceConfigurationToolWCF
{
    partial class FormMobileEncoderProfile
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
            this.labelFrames = new System.Windows.Forms.Label();
            this.numericFrames = new System.Windows.Forms.NumericUpDown();
            this.labelBitrate = new System.Windows.Forms.Label();
            this.numericBitrate = new System.Windows.Forms.NumericUpDown();
            this.labelResolution = new System.Windows.Forms.Label();
            this.numericWidth = new System.Windows.Forms.NumericUpDown();
            this.labelBy = new System.Windows.Forms.Label();
            this.numericHeight = new System.Windows.Forms.NumericUpDown();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericFrames)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericBitrate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(12, 15);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(60, 13);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name";
            // 
            // txbName
            // 
            this.txbName.Location = new System.Drawing.Point(120, 12);
            this.txbName.Name = "txbName";
            this.txbName.Size = new System.Drawing.Size(200, 20);
            this.txbName.TabIndex = 1;
            // 
            // labelFrames
            // 
            this.labelFrames.AutoSize = true;
            this.labelFrames.Location = new System.Drawing.Point(12, 41);
            this.labelFrames.Name = "labelFrames";
            this.labelFrames.Size = new System.Drawing.Size(60, 13);
            this.labelFrames.TabIndex = 2;
            this.labelFrames.Text = "Frames per second";
            // 
            // numericFrames
            // 
            this.numericFrames.Location = new System.Drawing.Point(120, 38);
            this.numericFrames.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numericFrames.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericFrames.Name = "numericFrames";
            this.numericFrames.Size = new System.Drawing.Size(60, 20);
            this.numericFrames.TabIndex = 3;
            // 
            // labelBitrate
            // 
            this.labelBitrate.AutoSize = true;
            this.labelBitrate.Location = new System.Drawing.Point(12, 67);
            this.labelBitrate.Name = "labelBitrate";
            this.labelBitrate.Size = new System.Drawing.Size(60, 13);
            this.labelBitrate.TabIndex = 4;
            this.labelBitrate.Text = "Bitrate (kbps)";
            // 
            // numericBitrate
            // 
            this.numericBitrate.Location = new System.Drawing.Point(120, 64);
            this.numericBitrate.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericBitrate.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericBitrate.Name = "numericBitrate";
            this.numericBitrate.Size = new System.Drawing.Size(60, 20);
            this.numericBitrate.TabIndex = 5;
            // 
            // labelResolution
            // 
            this.labelResolution.AutoSize = true;
            this.labelResolution.Location = new System.Drawing.Point(12, 93);
            this.labelResolution.Name = "labelResolution";
            this.labelResolution.Size = new System.Drawing.Size(60, 13);
            this.labelResolution.TabIndex = 6;
            this.labelResolution.Text = "Resolution";
            // 
            // numericWidth
            // 
            this.numericWidth.Location = new System.Drawing.Point(120, 90);
            this.numericWidth.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericWidth.Name = "numericWidth";
            this.numericWidth.Size = new System.Drawing.Size(60, 20);
            this.numericWidth.TabIndex = 7;
            // 
            // labelBy
            // 
            this.labelBy.AutoSize = true;
            this.labelBy.Location = new System.Drawing.Point(186, 90);
            this.labelBy.Name = "labelBy";
            this.labelBy.Size = new System.Drawing.Size(12, 13);
            this.labelBy.TabIndex = 8;
            this.labelBy.Text = "x";
            // 
            // numericHeight
            // 
            this.numericHeight.Location = new System.Drawing.Point(200, 90);
            this.numericHeight.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericHeight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericHeight.Name = "numericHeight";
            this.numericHeight.Size = new System.Drawing.Size(60, 20);
            this.numericHeight.TabIndex = 9;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(168, 124);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 10;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(249, 124);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 11;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormMobileEncoderProfile
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(330, 159);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.numericHeight);
            this.Controls.Add(this.labelBy);
            this.Controls.Add(this.numericWidth);
            this.Controls.Add(this.labelResolution);
            this.Controls.Add(this.numericBitrate);
            this.Controls.Add(this.labelBitrate);
            this.Controls.Add(this.numericFrames);
            this.Controls.Add(this.labelFrames);
            this.Controls.Add(this.txbName);
            this.Controls.Add(this.labelName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMobileEncoderProfile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Mobile Encoder Profile";
            ((System.ComponentModel.ISupportInitialize)(this.numericFrames)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericBitrate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericHeight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox txbName;
        private System.Windows.Forms.Label labelFrames;
        private System.Windows.Forms.NumericUpDown numericFrames;
        private System.Windows.Forms.Label labelBitrate;
        private System.Windows.Forms.NumericUpDown numericBitrate;
        private System.Windows.Forms.Label labelResolution;
        private System.Windows.Forms.NumericUpDown numericWidth;
        private System.Windows.Forms.Label labelBy;
        private System.Windows.Forms.NumericUpDown numericHeight;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
