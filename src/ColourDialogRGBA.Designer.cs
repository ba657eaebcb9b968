namespace StreamingServerServiceConfigurationToolWCF
{
    partial class ColourDialogRGBA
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
            this.labelRed = new System.Windows.Forms.Label();
            this.numericRed = new System.Windows.Forms.NumericUpDown();
            this.labelGreen = new System.Windows.Forms.Label();
            this.numericGreen = new System.Windows.Forms.NumericUpDown();
            this.labelBlue = new System.Windows.Forms.Label();
            this.numericBlue = new System.Windows.Forms.NumericUpDown();
            this.labelAlpha = new System.Windows.Forms.Label();
            this.numericAlpha = new System.Windows.Forms.NumericUpDown();
            this.panelSwatch = new System.Windows.Forms.Panel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericRed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericGreen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericBlue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAlpha)).BeginInit();
            this.SuspendLayout();
            // 
            // labelRed
            // 
            this.labelRed.AutoSize = true;
            this.labelRed.Location = new System.Drawing.Point(12, 14);
            this.labelRed.Name = "labelRed";
            this.labelRed.Size = new System.Drawing.Size(40, 13);
            this.labelRed.TabIndex = 0;
            this.labelRed.Text = "Red";
            // 
            // numericRed
            // 
            this.numericRed.Location = new System.Drawing.Point(60, 12);
            this.numericRed.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericRed.Name = "numericRed";
            this.numericRed.Size = new System.Drawing.Size(60, 20);
            this.numericRed.TabIndex = 1;
            this.numericRed.ValueChanged += new System.EventHandler(this.numericColour_ValueChanged);
            // 
            // labelGreen
            // 
            this.labelGreen.AutoSize = true;
            this.labelGreen.Location = new System.Drawing.Point(12, 40);
            this.labelGreen.Name = "labelGreen";
            this.labelGreen.Size = new System.Drawing.Size(40, 13);
            this.labelGreen.TabIndex = 2;
            this.labelGreen.Text = "Green";
            // 
            // numericGreen
            // 
            this.numericGreen.Location = new System.Drawing.Point(60, 38);
            this.numericGreen.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericGreen.Name = "numericGreen";
            this.numericGreen.Size = new System.Drawing.Size(60, 20);
            this.numericGreen.TabIndex = 3;
            this.numericGreen.ValueChanged += new System.EventHandler(this.numericColour_ValueChanged);
            // 
            // labelBlue
            // 
            this.labelBlue.AutoSize = true;
            this.labelBlue.Location = new System.Drawing.Point(12, 66);
            this.labelBlue.Name = "labelBlue";
            this.labelBlue.Size = new System.Drawing.Size(40, 13);
            this.labelBlue.TabIndex = 4;
            this.labelBlue.Text = "Blue";
            // 
            // numericBlue
            // 
            this.numericBlue.Location = new System.Drawing.Point(60, 64);
            this.numericBlue.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericBlue.Name = "numericBlue";
            this.numericBlue.Size = new System.Drawing.Size(60, 20);
            this.numericBlue.TabIndex = 5;
            this.numericBlue.ValueChanged += new System.EventHandler(this.numericColour_ValueChanged);
            // 
            // labelAlpha
            // 
            this.labelAlpha.AutoSize = true;
            this.labelAlpha.Location = new System.Drawing.Point(12, 92);
            this.labelAlpha.Name = "labelAlpha";
            this.labelAlpha.Size = new System.Drawing.Size(40, 13);
            this.labelAlpha.TabIndex = 6;
            this.labelAlpha.Text = "Alpha";
            // 
            // numericAlpha
            // 
            this.numericAlpha.Location = new System.Drawing.Point(60, 90);
            this.numericAlpha.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericAlpha.Name = "numericAlpha";
            this.numericAlpha.Size = new System.Drawing.Size(60, 20);
            this.numericAlpha.TabIndex = 7;
            this.numericAlpha.ValueChanged += new System.EventHandler(this.numericColour_ValueChanged);
            // 
            // panelSwatch
            // 
            this.panelSwatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelSwatch.Location = new System.Drawing.Point(140, 12);
            this.panelSwatch.Name = "panelSwatch";
            this.panelSwatch.Size = new System.Drawing.Size(98, 98);
            this.panelSwatch.TabIndex = 8;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(82, 124);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 9;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(163, 124);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // ColourDialogRGBA
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(250, 159);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.panelSwatch);
            this.Controls.Add(this.numericAlpha);
            this.Controls.Add(this.labelAlpha);
            this.Controls.Add(this.numericBlue);
            this.Controls.Add(this.labelBlue);
            this.Controls.Add(this.numericGreen);
            this.Controls.Add(this.labelGreen);
            this.Controls.Add(this.numericRed);
            this.Controls.Add(this.labelRed);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColourDialogRGBA";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Colour";
            ((System.ComponentModel.ISupportInitialize)(this.numericRed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericGreen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericBlue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAlpha)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelRed;
        private System.Windows.Forms.NumericUpDown numericRed;
        private System.Windows.Forms.Label labelGreen;
        private System.Windows.Forms.NumericUpDown numericGreen;
        private System.Windows.Forms.Label labelBlue;
        private System.Windows.Forms.NumericUpDown numericBlue;
        private System.Windows.Forms.Label labelAlpha;
        private System.Windows.Forms.NumericUpDown numericAlpha;
        private System.Windows.Forms.Panel panelSwatch;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
