namespace StreamingServerServiceConfigurationToolWCF
{
    partial class FormServerReplication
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormServerReplication));
            this.btnClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.chkShowManuallyAddedColumn = new System.Windows.Forms.CheckBox();
            this.dataGridViewAvailableServers = new System.Windows.Forms.DataGridView();
            this.ManuallyAdded = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MachineName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WCFPort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ServerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ReplicationServers = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnEditManuallyAddedServers = new System.Windows.Forms.Button();
            this.dataGridViewReplicationServersForSelected = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label2 = new System.Windows.Forms.Label();
            this.btnAddReplicationServerToSelected = new System.Windows.Forms.Button();
            this.btnRemoveReplicationServerToSelected = new System.Windows.Forms.Button();
            this.btnSyncToSelected = new System.Windows.Forms.Button();
            this.btnPushChangesToSelected = new System.Windows.Forms.Button();
            this.btnCheckSelectedServer = new System.Windows.Forms.Button();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAvailableServers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewReplicationServersForSelected)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(770, 405);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 30);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Available Servers";
            // 
            // chkShowManuallyAddedColumn
            // 
            this.chkShowManuallyAddedColumn.Location = new System.Drawing.Point(12, 318);
            this.chkShowManuallyAddedColumn.Name = "chkShowManuallyAddedColumn";
            this.chkShowManuallyAddedColumn.Size = new System.Drawing.Size(175, 17);
            this.chkShowManuallyAddedColumn.TabIndex = 0;
            this.chkShowManuallyAddedColumn.Text = "Show Manually Added Column";
            this.chkShowManuallyAddedColumn.UseVisualStyleBackColor = true;
            this.chkShowManuallyAddedColumn.CheckedChanged += new System.EventHandler(this.chkShowManuallyAddedColumn_CheckedChanged);
            // 
            // dataGridViewAvailableServers
            // 
            this.dataGridViewAvailableServers.AllowUserToAddRows = false;
            this.dataGridViewAvailableServers.AllowUserToDeleteRows = false;
            this.dataGridViewAvailableServers.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewAvailableServers.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewAvailableServers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAvailableServers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ManuallyAdded,
            this.MachineName,
            this.WCFPort,
            this.ServerName,
            this.ReplicationServers});
            this.dataGridViewAvailableServers.Location = new System.Drawing.Point(12, 29);
            this.dataGridViewAvailableServers.MultiSelect = false;
            this.dataGridViewAvailableServers.Name = "dataGridViewAvailableServers";
            this.dataGridViewAvailableServers.ReadOnly = true;
            this.dataGridViewAvailableServers.RowHeadersVisible = false;
            this.dataGridViewAvailableServers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewAvailableServers.Size = new System.Drawing.Size(475, 283);
            this.dataGridViewAvailableServers.TabIndex = 1;
            this.dataGridViewAvailableServers.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewAvailableServers_CellMouseDown);
            // 
            // ManuallyAdded
            // 
            this.ManuallyAdded.DataPropertyName = "ManuallyAddedStringMarker";
            this.ManuallyAdded.HeaderText = "Manually Added";
            this.ManuallyAdded.Name = "ManuallyAdded";
            this.ManuallyAdded.ReadOnly = true;
            this.ManuallyAdded.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ManuallyAdded.Width = 60;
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
            // ReplicationServers
            // 
            this.ReplicationServers.DataPropertyName = "NumberOfServersToReplicateTo";
            this.ReplicationServers.HeaderText = "Replication Server Count";
            this.ReplicationServers.Name = "ReplicationServers";
            this.ReplicationServers.ReadOnly = true;
            // 
            // btnEditManuallyAddedServers
            // 
            this.btnEditManuallyAddedServers.Image = ((System.Drawing.Image)(resources.GetObject("btnEditManuallyAddedServers.Image")));
            this.btnEditManuallyAddedServers.Location = new System.Drawing.Point(12, 341);
            this.btnEditManuallyAddedServers.Name = "btnEditManuallyAddedServers";
            this.btnEditManuallyAddedServers.Size = new System.Drawing.Size(164, 33);
            this.btnEditManuallyAddedServers.TabIndex = 2;
            this.btnEditManuallyAddedServers.Text = "Manually Added Servers";
            this.btnEditManuallyAddedServers.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btnEditManuallyAddedServers, "Manually Added Servers Configuration");
            this.btnEditManuallyAddedServers.UseVisualStyleBackColor = true;
            this.btnEditManuallyAddedServers.Click += new System.EventHandler(this.btnEditManuallyAddedServers_Click);
            // 
            // dataGridViewReplicationServersForSelected
            // 
            this.dataGridViewReplicationServersForSelected.AllowUserToAddRows = false;
            this.dataGridViewReplicationServersForSelected.AllowUserToDeleteRows = false;
            this.dataGridViewReplicationServersForSelected.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewReplicationServersForSelected.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewReplicationServersForSelected.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewReplicationServersForSelected.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3});
            this.dataGridViewReplicationServersForSelected.Location = new System.Drawing.Point(508, 29);
            this.dataGridViewReplicationServersForSelected.MultiSelect = false;
            this.dataGridViewReplicationServersForSelected.Name = "dataGridViewReplicationServersForSelected";
            this.dataGridViewReplicationServersForSelected.ReadOnly = true;
            this.dataGridViewReplicationServersForSelected.RowHeadersVisible = false;
            this.dataGridViewReplicationServersForSelected.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewReplicationServersForSelected.Size = new System.Drawing.Size(337, 282);
            this.dataGridViewReplicationServersForSelected.TabIndex = 5;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "MachineName";
            this.dataGridViewTextBoxColumn1.HeaderText = "Machine Name";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 120;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "WCFPort";
            this.dataGridViewTextBoxColumn2.HeaderText = "Port";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 50;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "ServerName";
            this.dataGridViewTextBoxColumn3.HeaderText = "Server";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 130;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(505, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(131, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Replication Group Servers";
            // 
            // btnAddReplicationServerToSelected
            // 
            this.btnAddReplicationServerToSelected.Image = ((System.Drawing.Image)(resources.GetObject("btnAddReplicationServerToSelected.Image")));
            this.btnAddReplicationServerToSelected.Location = new System.Drawing.Point(671, 317);
            this.btnAddReplicationServerToSelected.Name = "btnAddReplicationServerToSelected";
            this.btnAddReplicationServerToSelected.Size = new System.Drawing.Size(83, 30);
            this.btnAddReplicationServerToSelected.TabIndex = 7;
            this.btnAddReplicationServerToSelected.Text = "Add";
            this.btnAddReplicationServerToSelected.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btnAddReplicationServerToSelected, "Add Server to Replication Group");
            this.btnAddReplicationServerToSelected.UseVisualStyleBackColor = true;
            this.btnAddReplicationServerToSelected.Click += new System.EventHandler(this.btnAddReplicationServerToSelected_Click);
            // 
            // btnRemoveReplicationServerToSelected
            // 
            this.btnRemoveReplicationServerToSelected.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveReplicationServerToSelected.Image")));
            this.btnRemoveReplicationServerToSelected.Location = new System.Drawing.Point(760, 317);
            this.btnRemoveReplicationServerToSelected.Name = "btnRemoveReplicationServerToSelected";
            this.btnRemoveReplicationServerToSelected.Size = new System.Drawing.Size(85, 30);
            this.btnRemoveReplicationServerToSelected.TabIndex = 8;
            this.btnRemoveReplicationServerToSelected.Text = "Remove";
            this.btnRemoveReplicationServerToSelected.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btnRemoveReplicationServerToSelected, "Remove Server to Replication Group");
            this.btnRemoveReplicationServerToSelected.UseVisualStyleBackColor = true;
            this.btnRemoveReplicationServerToSelected.Click += new System.EventHandler(this.btnRemoveReplicationServerToSelected_Click);
            // 
            // btnSyncToSelected
            // 
            this.btnSyncToSelected.Image = ((System.Drawing.Image)(resources.GetObject("btnSyncToSelected.Image")));
            this.btnSyncToSelected.Location = new System.Drawing.Point(295, 318);
            this.btnSyncToSelected.Name = "btnSyncToSelected";
            this.btnSyncToSelected.Size = new System.Drawing.Size(192, 35);
            this.btnSyncToSelected.TabIndex = 3;
            this.btnSyncToSelected.Text = "Link Servers To Group  ->";
            this.btnSyncToSelected.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btnSyncToSelected, "Link Servers into a Replication Group");
            this.btnSyncToSelected.UseVisualStyleBackColor = true;
            this.btnSyncToSelected.Click += new System.EventHandler(this.btnSyncToSelected_Click);
            // 
            // btnPushChangesToSelected
            // 
            this.btnPushChangesToSelected.Image = ((System.Drawing.Image)(resources.GetObject("btnPushChangesToSelected.Image")));
            this.btnPushChangesToSelected.Location = new System.Drawing.Point(295, 359);
            this.btnPushChangesToSelected.Name = "btnPushChangesToSelected";
            this.btnPushChangesToSelected.Size = new System.Drawing.Size(192, 35);
            this.btnPushChangesToSelected.TabIndex = 4;
            this.btnPushChangesToSelected.Text = "Copy Configuration  ->";
            this.btnPushChangesToSelected.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btnPushChangesToSelected, "Copy Configuration from Server to Selected Replication Server");
            this.btnPushChangesToSelected.UseVisualStyleBackColor = true;
            this.btnPushChangesToSelected.Click += new System.EventHandler(this.btnPushChangesToSelected_Click);
            // 
            // btnCheckSelectedServer
            // 
            this.btnCheckSelectedServer.Image = ((System.Drawing.Image)(resources.GetObject("btnCheckSelectedServer.Image")));
            this.btnCheckSelectedServer.Location = new System.Drawing.Point(295, 400);
            this.btnCheckSelectedServer.Name = "btnCheckSelectedServer";
            this.btnCheckSelectedServer.Size = new System.Drawing.Size(192, 35);
            this.btnCheckSelectedServer.TabIndex = 6;
            this.btnCheckSelectedServer.Text = "Check Configuration Matches ->";
            this.btnCheckSelectedServer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btnCheckSelectedServer, "Check Configuration in Server against Selected Replication Server");
            this.btnCheckSelectedServer.UseVisualStyleBackColor = true;
            this.btnCheckSelectedServer.Click += new System.EventHandler(this.btnCheckSelectedServer_Click);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(114, 26);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.refreshToolStripMenuItem.Text = "Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // FormServerReplication
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(858, 444);
            this.Controls.Add(this.btnCheckSelectedServer);
            this.Controls.Add(this.chkShowManuallyAddedColumn);
            this.Controls.Add(this.btnPushChangesToSelected);
            this.Controls.Add(this.btnSyncToSelected);
            this.Controls.Add(this.btnRemoveReplicationServerToSelected);
            this.Controls.Add(this.btnAddReplicationServerToSelected);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dataGridViewReplicationServersForSelected);
            this.Controls.Add(this.btnEditManuallyAddedServers);
            this.Controls.Add(this.dataGridViewAvailableServers);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormServerReplication";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Server Replication";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAvailableServers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewReplicationServersForSelected)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dataGridViewAvailableServers;
        private System.Windows.Forms.Button btnEditManuallyAddedServers;
        private System.Windows.Forms.DataGridView dataGridViewReplicationServersForSelected;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnAddReplicationServerToSelected;
        private System.Windows.Forms.Button btnRemoveReplicationServerToSelected;
        private System.Windows.Forms.Button btnSyncToSelected;
        private System.Windows.Forms.Button btnPushChangesToSelected;
        private System.Windows.Forms.Button btnCheckSelectedServer;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn ManuallyAdded;
        private System.Windows.Forms.DataGridViewTextBoxColumn MachineName;
        private System.Windows.Forms.DataGridViewTextBoxColumn WCFPort;
        private System.Windows.Forms.DataGridViewTextBoxColumn ServerName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ReplicationServers;
        private System.Windows.Forms.CheckBox chkShowManuallyAddedColumn;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
