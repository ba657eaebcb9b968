namespace StreamingServerServiceConfigurationToolWCF
{
    partial class FormManuallyAddedServers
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
            this.dataGridViewServers = new System.Windows.Forms.DataGridView();
            this.MachineName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WCFPort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ServerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelMachineName = new System.Windows.Forms.Label();
            this.txbMachineName = new System.Windows.Forms.TextBox();
            this.labelServerName = new System.Windows.Forms.Label();
            this.txbServerName = new System.Windows.Forms.TextBox();
            this.labelWCFPort = new System.Windows.Forms.Label();
            this.numericUpDownWCFPort = new System.Windows.Forms.NumericUpDown();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewServers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWCFPort)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewServers
            // 
            this.dataGridViewServers.AllowUserToAddRows = false;
            this.dataGridViewServers.AllowUserToDeleteRows = false;
            this.dataGridViewServers.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewServers.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewServers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewServers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MachineName,
            this.WCFPort,
            this.ServerName});
            this.dataGridViewServers.Location = new System.Drawing.Point(12, 12);
            this.dataGridViewServers.MultiSelect = false;
            this.dataGridViewServers.Name = "dataGridViewServers";
            this.dataGridViewServers.ReadOnly = true;
            this.dataGridViewServers.RowHeadersVisible = false;
            this.dataGridViewServers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewServers.Size = new System.Drawing.Size(337, 200);
            this.dataGridViewServers.TabIndex = 0;
            // 
            // MachineName
            // 
            this.MachineName.DataPropertyName = "MachineName";
            this.MachineName.HeaderText = "Machine Name";
            this.MachineName.Name = "MachineName";
            this.MachineName.ReadOnly = true;
            this.MachineName.Width = 120;
            // 
            // WCFPort
            // 
            this.WCFPort.DataPropertyName = "WCFPort";
            this.WCFPort.HeaderText = "Port";
            this.WCFPort.Name = "WCFPort";
            this.WCFPort.ReadOnly = true;
            this.WCFPort.Width = 50;
            // 
            // ServerName
            // 
            this.ServerName.DataPropertyName = "ServerName";
            this.ServerName.HeaderText = "Server";
            this.ServerName.Name = "ServerName";
            this.ServerName.ReadOnly = true;
            this.ServerName.Width = 130;
            // 
            // labelMachineName
            // 
            this.labelMachineName.AutoSize = true;
            this.labelMachineName.Location = new System.Drawing.Point(12, 224);
            this.labelMachineName.Name = "labelMachineName";
            this.labelMachineName.Size = new System.Drawing.Size(79, 13);
            this.labelMachineName.TabIndex = 1;
            this.labelMachineName.Text = "Machine Name";
            // 
            // txbMachineName
            // 
            this.txbMachineName.Location = new System.Drawing.Point(100, 221);
            this.txbMachineName.Name = "txbMachineName";
            this.txbMachineName.Size = new System.Drawing.Size(160, 20);
            this.txbMachineName.TabIndex = 2;
            // 
            // labelServerName
            // 
            this.labelServerName.AutoSize = true;
            this.labelServerName.Location = new System.Drawing.Point(12, 250);
            this.labelServerName.Name = "labelServerName";
            this.labelServerName.Size = new System.Drawing.Size(69, 13);
            this.labelServerName.TabIndex = 3;
            this.labelServerName.Text = "Server Name";
            // 
            // txbServerName
            // 
            this.txbServerName.Location = new System.Drawing.Point(100, 247);
            this.txbServerName.Name = "txbServerName";
            this.txbServerName.Size = new System.Drawing.Size(160, 20);
            this.txbServerName.TabIndex = 4;
            // 
            // labelWCFPort
            // 
            this.labelWCFPort.AutoSize = true;
            this.labelWCFPort.Location = new System.Drawing.Point(12, 276);
            this.labelWCFPort.Name = "labelWCFPort";
            this.labelWCFPort.Size = new System.Drawing.Size(52, 13);
            this.labelWCFPort.TabIndex = 5;
            this.labelWCFPort.Text = "WCF Port";
            // 
            // numericUpDownWCFPort
            // 
            this.numericUpDownWCFPort.Location = new System.Drawing.Point(100, 273);
            this.numericUpDownWCFPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownWCFPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownWCFPort.Name = "numericUpDownWCFPort";
            this.numericUpDownWCFPort.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownWCFPort.TabIndex = 6;
            this.numericUpDownWCFPort.Value = new decimal(new int[] {
            8060,
            0,
            0,
            0});
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(274, 219);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonAdd.TabIndex = 7;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.Location = new System.Drawing.Point(274, 245);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(75, 23);
            this.buttonUpdate.TabIndex = 8;
            this.buttonUpdate.Text = "Update";
            this.buttonUpdate.UseVisualStyleBackColor = true;
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point(274, 271);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(75, 23);
            this.buttonRemove.TabIndex = 9;
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(193, 310);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 30);
            this.buttonOK.TabIndex = 10;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(274, 310);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 30);
            this.buttonCancel.TabIndex = 11;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormManuallyAddedServers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(361, 352);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonUpdate);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.numericUpDownWCFPort);
            this.Controls.Add(this.labelWCFPort);
            this.Controls.Add(this.txbServerName);
            this.Controls.Add(this.labelServerName);
            this.Controls.Add(this.txbMachineName);
            this.Controls.Add(this.labelMachineName);
            this.Controls.Add(this.dataGridViewServers);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormManuallyAddedServers";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Manually Added Servers";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewServers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWCFPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dataGridViewServers;
        private System.Windows.Forms.DataGridViewTextBoxColumn MachineName;
        private System.Windows.Forms.DataGridViewTextBoxColumn WCFPort;
        private System.Windows.Forms.DataGridViewTextBoxColumn ServerName;
        private System.Windows.Forms.Label labelMachineName;
        private System.Windows.Forms.TextBox txbMachineName;
        private System.Windows.Forms.Label labelServerName;
        private System.Windows.Forms.TextBox txbServerName;
        private System.Windows.Forms.Label labelWCFPort;
        private System.Windows.Forms.NumericUpDown numericUpDownWCFPort;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonUpdate;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
