namespace StreamingServerServiceConfigurationToolWCF
{
	partial class FormMain
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonAddStream = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonEditStream = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonDeleteStream = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonUsers = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonClientLicenses = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonReplication = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonOptions = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonAbout = new System.Windows.Forms.ToolStripButton();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.statusLabelAlertServer = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusLabelAlertServerConnection = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusLabelIComply = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusLabelIComplyConnection = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLicence = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusLabelLicenceExpires = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLicenceExceeded = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusInvalidServerInstance = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusLabelServerReplicationActive = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusUDPWarning = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelClientServerVersionMissmatch = new System.Windows.Forms.ToolStripStatusLabel();
			this.contextMenuStreams = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.editStreamToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteStreamToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.editUsersStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStreamsSep1 = new System.Windows.Forms.ToolStripSeparator();
			this.disconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuConnections = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.disconnectToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.bindingSourceStreams = new System.Windows.Forms.BindingSource(this.components);
			this.bindingSourceConnectedClients = new System.Windows.Forms.BindingSource(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panelReplication = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.serversComboBox = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.panelConnectionStatus = new System.Windows.Forms.Panel();
			this.txtServerConnectionStatus = new System.Windows.Forms.Label();
			this.linkConnectedAdminTools = new System.Windows.Forms.LinkLabel();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.labelStreamCount = new System.Windows.Forms.Label();
			this.labelStreamPorts = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnCancelEncoderSearch = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.txbQuickFindEncoder = new System.Windows.Forms.TextBox();
			this.dataGridViewStreams = new System.Windows.Forms.DataGridView();
			this.ColumnStatus = new System.Windows.Forms.DataGridViewImageColumn();
			this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnStreamId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnRecording = new StreamingServerServiceConfigurationToolWCF.DataGridViewRecordButtonColumn();
			this.ColumnLastConnected = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.EncoderIPAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnEncoderEncryption = new System.Windows.Forms.DataGridViewImageColumn();
			this.ColumnLicenceType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.LUI_Licenced = new System.Windows.Forms.DataGridViewImageColumn();
			this.IsPool = new System.Windows.Forms.DataGridViewImageColumn();
			this.ColumnClients = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.labelStreamConnectedInfo = new System.Windows.Forms.Label();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.label2 = new System.Windows.Forms.Label();
			this.labelPlayerPorts = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.btnCancelClientSearch = new System.Windows.Forms.Button();
			this.panel4 = new System.Windows.Forms.Panel();
			this.txbQuickFindClient = new System.Windows.Forms.TextBox();
			this.dataGridViewConnectedClients = new System.Windows.Forms.DataGridView();
			this.ColumnId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnConnected = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnStream = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ConnectionType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnEncryption = new System.Windows.Forms.DataGridViewImageColumn();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.labelPlayerConnectedInfoStreams = new System.Windows.Forms.Label();
			this.labelPlayerConnectedInfo = new System.Windows.Forms.Label();
			this.toolStrip.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.contextMenuStreams.SuspendLayout();
			this.contextMenuConnections.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceStreams)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceConnectedClients)).BeginInit();
			this.panelReplication.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewStreams)).BeginInit();
			this.tableLayoutPanel2.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewConnectedClients)).BeginInit();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip
			// 
			this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripButtonAddStream,
			this.toolStripButtonEditStream,
			this.toolStripButtonDeleteStream,
			this.toolStripButtonUsers,
			this.toolStripButtonClientLicenses,
			this.toolStripButtonReplication,
			this.toolStripButtonOptions,
			this.toolStripButtonAbout});
			this.toolStrip.Location = new System.Drawing.Point(0, 0);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Size = new System.Drawing.Size(1000, 25);
			this.toolStrip.TabIndex = 0;
			// 
			// toolStripButtonAddStream
			// 
			this.toolStripButtonAddStream.Enabled = false;
			this.toolStripButtonAddStream.Image = global::StreamingServerServiceConfigurationToolWCF.Properties.Resources.blank;
			this.toolStripButtonAddStream.Name = "toolStripButtonAddStream";
			this.toolStripButtonAddStream.Size = new System.Drawing.Size(85, 22);
			this.toolStripButtonAddStream.Text = "Add Stream";
			this.toolStripButtonAddStream.Click += new System.EventHandler(this.toolStripButtonAddStream_Click);
			// 
			// toolStripButtonEditStream
			// 
			this.toolStripButtonEditStream.Image = global::StreamingServerServiceConfigurationToolWCF.Properties.Resources.blank;
			this.toolStripButtonEditStream.Name = "toolStripButtonEditStream";
			this.toolStripButtonEditStream.Size = new System.Drawing.Size(83, 22);
			this.toolStripButtonEditStream.Text = "Edit Stream";
			this.toolStripButtonEditStream.Click += new System.EventHandler(this.toolStripButtonEditStream_Click);
			// 
			// toolStripButtonDeleteStream
			// 
			this.toolStripButtonDeleteStream.Image = global::StreamingServerServiceConfigurationToolWCF.Properties.Resources.blank;
			this.toolStripButtonDeleteStream.Name = "toolStripButtonDeleteStream";
			this.toolStripButtonDeleteStream.Size = new System.Drawing.Size(94, 22);
			this.toolStripButtonDeleteStream.Text = "Delete Stream";
			this.toolStripButtonDeleteStream.Click += new System.EventHandler(this.toolStripButtonDeleteStream_Click);
			// 
			// toolStripButtonUsers
			// 
			this.toolStripButtonUsers.Enabled = false;
			this.toolStripButtonUsers.Image = global::StreamingServerServiceConfigurationToolWCF.Properties.Resources.blank;
			this.toolStripButtonUsers.Name = "toolStripButtonUsers";
			this.toolStripButtonUsers.Size = new System.Drawing.Size(55, 22);
			this.toolStripButtonUsers.Text = "Users";
			this.toolStripButtonUsers.Click += new System.EventHandler(this.toolStripButtonUsers_Click);
			// 
			// toolStripButtonClientLicenses
			// 
			this.toolStripButtonClientLicenses.Enabled = false;
			this.toolStripButtonClientLicenses.Image = global::StreamingServerServiceConfigurationToolWCF.Properties.Resources.blank;
			this.toolStripButtonClientLicenses.Name = "toolStripButtonClientLicenses";
			this.toolStripButtonClientLicenses.Size = new System.Drawing.Size(101, 22);
			this.toolStripButtonClientLicenses.Text = "Client Licences";
			this.toolStripButtonClientLicenses.Click += new System.EventHandler(this.toolStripButtonClientLicenses_Click);
			// 
			// toolStripButtonReplication
			// 
			this.toolStripButtonReplication.Image = global::StreamingServerServiceConfigurationToolWCF.Properties.Resources.blank;
			this.toolStripButtonReplication.Name = "toolStripButtonReplication";
			this.toolStripButtonReplication.Size = new System.Drawing.Size(87, 22);
			this.toolStripButtonReplication.Text = "Replication";
			this.toolStripButtonReplication.Visible = false;
			this.toolStripButtonReplication.Click += new System.EventHandler(this.toolStripButtonReplication_Click);
			// 
			// toolStripButtonOptions
			// 
			this.toolStripButtonOptions.Image = global::StreamingServerServiceConfigurationToolWCF.Properties.Resources.blank;
			this.toolStripButtonOptions.Name = "toolStripButtonOptions";
			this.toolStripButtonOptions.Size = new System.Drawing.Size(69, 22);
			this.toolStripButtonOptions.Text = "Options";
			this.toolStripButtonOptions.Click += new System.EventHandler(this.toolStripButtonOptions_Click);
			// 
			// toolStripButtonAbout
			// 
			this.toolStripButtonAbout.Image = global::StreamingServerServiceConfigurationToolWCF.Properties.Resources.blank;
			this.toolStripButtonAbout.Name = "toolStripButtonAbout";
			this.toolStripButtonAbout.Size = new System.Drawing.Size(60, 22);
			this.toolStripButtonAbout.Text = "About";
			this.toolStripButtonAbout.Click += new System.EventHandler(this.toolStripButtonAbout_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.statusLabelAlertServer,
			this.statusLabelAlertServerConnection,
			this.statusLabelIComply,
			this.statusLabelIComplyConnection,
			this.toolStripStatusLicence,
			this.statusLabelLicenceExpires,
			this.toolStripStatusLicenceExceeded,
			this.toolStripStatusInvalidServerInstance,
			this.statusLabelServerReplicationActive,
			this.toolStripStatusUDPWarning,
			this.toolStripStatusLabelClientServerVersionMissmatch});
			this.statusStrip1.Location = new System.Drawing.Point(0, 578);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(1000, 22);
			this.statusStrip1.TabIndex = 3;
			// 
			// statusLabelAlertServer
			// 
			this.statusLabelAlertServer.Name = "statusLabelAlertServer";
			this.statusLabelAlertServer.Size = new System.Drawing.Size(73, 17);
			this.statusLabelAlertServer.Text = "Alert Server:";
			this.statusLabelAlertServer.Visible = false;
			// 
			// statusLabelAlertServerConnection
			// 
			this.statusLabelAlertServerConnection.Image = global::StreamingServerServiceConfigurationToolWCF.Properties.Resources.red;
			this.statusLabelAlertServerConnection.Name = "statusLabelAlertServerConnection";
			this.statusLabelAlertServerConnection.Size = new System.Drawing.Size(16, 17);
			this.statusLabelAlertServerConnection.Visible = false;
			// 
			// statusLabelIComply
			// 
			this.statusLabelIComply.Name = "statusLabelIComply";
			this.statusLabelIComply.Size = new System.Drawing.Size(55, 17);
			this.statusLabelIComply.Text = "iComply:";
			this.statusLabelIComply.Visible = false;
			// 
			// statusLabelIComplyConnection
			// 
			this.statusLabelIComplyConnection.Image = global::StreamingServerServiceConfigurationToolWCF.Properties.Resources.red;
			this.statusLabelIComplyConnection.Name = "statusLabelIComplyConnection";
			this.statusLabelIComplyConnection.Size = new System.Drawing.Size(16, 17);
			this.statusLabelIComplyConnection.Visible = false;
			// 
			// toolStripStatusLicence
			// 
			this.toolStripStatusLicence.ForeColor = System.Drawing.Color.Red;
			this.toolStripStatusLicence.Name = "toolStripStatusLicence";
			this.toolStripStatusLicence.Size = new System.Drawing.Size(118, 17);
			this.toolStripStatusLicence.Text = "Server Not Licensed";
			this.toolStripStatusLicence.Visible = false;
			// 
			// statusLabelLicenceExpires
			// 
			this.statusLabelLicenceExpires.ForeColor = System.Drawing.Color.Red;
			this.statusLabelLicenceExpires.Name = "statusLabelLicenceExpires";
			this.statusLabelLicenceExpires.Size = new System.Drawing.Size(90, 17);
			this.statusLabelLicenceExpires.Text = "Licence Expires";
			this.statusLabelLicenceExpires.Visible = false;
			// 
			// toolStripStatusLicenceExceeded
			// 
			this.toolStripStatusLicenceExceeded.ForeColor = System.Drawing.Color.Red;
			this.toolStripStatusLicenceExceeded.Name = "toolStripStatusLicenceExceeded";
			this.toolStripStatusLicenceExceeded.Size = new System.Drawing.Size(170, 17);
			this.toolStripStatusLicenceExceeded.Text = "Encoder Licences Exceeded (0)";
			this.toolStripStatusLicenceExceeded.Visible = false;
			// 
			// toolStripStatusInvalidServerInstance
			// 
			this.toolStripStatusInvalidServerInstance.ForeColor = System.Drawing.Color.Red;
			this.toolStripStatusInvalidServerInstance.Name = "toolStripStatusInvalidServerInstance";
			this.toolStripStatusInvalidServerInstance.Size = new System.Drawing.Size(134, 17);
			this.toolStripStatusInvalidServerInstance.Text = "Invalid Server Instance";
			this.toolStripStatusInvalidServerInstance.Visible = false;
			// 
			// statusLabelServerReplicationActive
			// 
			this.statusLabelServerReplicationActive.Name = "statusLabelServerReplicationActive";
			this.statusLabelServerReplicationActive.Size = new System.Drawing.Size(150, 17);
			this.statusLabelServerReplicationActive.Text = "Server Replication Active";
			this.statusLabelServerReplicationActive.Visible = false;
			// 
			// toolStripStatusUDPWarning
			// 
			this.toolStripStatusUDPWarning.ForeColor = System.Drawing.Color.Red;
			this.toolStripStatusUDPWarning.Name = "toolStripStatusUDPWarning";
			this.toolStripStatusUDPWarning.Size = new System.Drawing.Size(250, 17);
			this.toolStripStatusUDPWarning.Text = "UDP port in use: servers cannot be found";
			this.toolStripStatusUDPWarning.Visible = false;
			// 
			// toolStripStatusLabelClientServerVersionMissmatch
			// 
			this.toolStripStatusLabelClientServerVersionMissmatch.Image = global::StreamingServerServiceConfigurationToolWCF.Properties.Resources.warning;
			this.toolStripStatusLabelClientServerVersionMissmatch.Name = "toolStripStatusLabelClientServerVersionMissmatch";
			this.toolStripStatusLabelClientServerVersionMissmatch.Size = new System.Drawing.Size(110, 17);
			this.toolStripStatusLabelClientServerVersionMissmatch.Text = "Version Mismatch";
			this.toolStripStatusLabelClientServerVersionMissmatch.Visible = false;
			// 
			// contextMenuStreams
			// 
			this.contextMenuStreams.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.editStreamToolStripMenuItem,
			this.deleteStreamToolStripMenuItem,
			this.toolStripSeparator1,
			this.editUsersStripMenuItem,
			this.contextMenuStreamsSep1,
			this.disconnectToolStripMenuItem});
			this.contextMenuStreams.Name = "contextMenuStreams";
			this.contextMenuStreams.Size = new System.Drawing.Size(170, 104);
			this.contextMenuStreams.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStreams_Opening);
			// 
			// editStreamToolStripMenuItem
			// 
			this.editStreamToolStripMenuItem.Name = "editStreamToolStripMenuItem";
			this.editStreamToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
			this.editStreamToolStripMenuItem.Text = "Edit Stream";
			this.editStreamToolStripMenuItem.Click += new System.EventHandler(this.editStreamToolStripMenuItem_Click);
			// 
			// deleteStreamToolStripMenuItem
			// 
			this.deleteStreamToolStripMenuItem.Name = "deleteStreamToolStripMenuItem";
			this.deleteStreamToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
			this.deleteStreamToolStripMenuItem.Text = "Delete Stream";
			this.deleteStreamToolStripMenuItem.Click += new System.EventHandler(this.deleteStreamToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(166, 6);
			// 
			// editUsersStripMenuItem
			// 
			this.editUsersStripMenuItem.Name = "editUsersStripMenuItem";
			this.editUsersStripMenuItem.Size = new System.Drawing.Size(169, 22);
			this.editUsersStripMenuItem.Text = "Edit Users";
			this.editUsersStripMenuItem.Click += new System.EventHandler(this.editUsersStripMenuItem_Click);
			// 
			// contextMenuStreamsSep1
			// 
			this.contextMenuStreamsSep1.Name = "contextMenuStreamsSep1";
			this.contextMenuStreamsSep1.Size = new System.Drawing.Size(166, 6);
			// 
			// disconnectToolStripMenuItem
			// 
			this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
			this.disconnectToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
			this.disconnectToolStripMenuItem.Text = "Disconnect Encoder";
			this.disconnectToolStripMenuItem.Click += new System.EventHandler(this.disconnectToolStripMenuItem_Click);
			// 
			// contextMenuConnections
			// 
			this.contextMenuConnections.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.disconnectToolStripMenuItem1});
			this.contextMenuConnections.Name = "contextMenuConnections";
			this.contextMenuConnections.Size = new System.Drawing.Size(160, 26);
			this.contextMenuConnections.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuConnections_Opening);
			// 
			// disconnectToolStripMenuItem1
			// 
			this.disconnectToolStripMenuItem1.Name = "disconnectToolStripMenuItem1";
			this.disconnectToolStripMenuItem1.Size = new System.Drawing.Size(159, 22);
			this.disconnectToolStripMenuItem1.Text = "Disconnect Player";
			this.disconnectToolStripMenuItem1.Click += new System.EventHandler(this.disconnectPlayerToolStripMenuItem_Click);
			// 
			// bindingSourceStreams
			// 
			this.bindingSourceStreams.CurrentItemChanged += new System.EventHandler(this.bindingSourceStreams_CurrentItemChanged);
			// 
			// panelReplication
			// 
			this.panelReplication.Controls.Add(this.label3);
			this.panelReplication.Controls.Add(this.serversComboBox);
			this.panelReplication.Controls.Add(this.label4);
			this.panelReplication.Controls.Add(this.panelConnectionStatus);
			this.panelReplication.Controls.Add(this.txtServerConnectionStatus);
			this.panelReplication.Controls.Add(this.linkConnectedAdminTools);
			this.panelReplication.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelReplication.Location = new System.Drawing.Point(0, 25);
			this.panelReplication.Name = "panelReplication";
			this.panelReplication.Size = new System.Drawing.Size(1000, 56);
			this.panelReplication.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(9, 9);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(41, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "Server:";
			// 
			// serversComboBox
			// 
			this.serversComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.serversComboBox.FormattingEnabled = true;
			this.serversComboBox.Location = new System.Drawing.Point(56, 5);
			this.serversComboBox.Name = "serversComboBox";
			this.serversComboBox.Size = new System.Drawing.Size(220, 21);
			this.serversComboBox.TabIndex = 1;
			this.serversComboBox.SelectionChangeCommitted += new System.EventHandler(this.serversComboBox_SelectionChangeCommitted);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(9, 35);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 13);
			this.label4.TabIndex = 2;
			this.label4.Text = "Status:";
			// 
			// panelConnectionStatus
			// 
			this.panelConnectionStatus.BackgroundImage = global::StreamingServerServiceConfigurationToolWCF.Properties.Resources.cross;
			this.panelConnectionStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.panelConnectionStatus.Location = new System.Drawing.Point(56, 33);
			this.panelConnectionStatus.Name = "panelConnectionStatus";
			this.panelConnectionStatus.Size = new System.Drawing.Size(18, 18);
			this.panelConnectionStatus.TabIndex = 3;
			// 
			// txtServerConnectionStatus
			// 
			this.txtServerConnectionStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtServerConnectionStatus.AutoEllipsis = true;
			this.txtServerConnectionStatus.Location = new System.Drawing.Point(78, 35);
			this.txtServerConnectionStatus.Name = "txtServerConnectionStatus";
			this.txtServerConnectionStatus.Size = new System.Drawing.Size(900, 13);
			this.txtServerConnectionStatus.TabIndex = 4;
			this.txtServerConnectionStatus.Text = "No Server Selected";
			// 
			// linkConnectedAdminTools
			// 
			this.linkConnectedAdminTools.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.linkConnectedAdminTools.AutoSize = true;
			this.linkConnectedAdminTools.Location = new System.Drawing.Point(850, 9);
			this.linkConnectedAdminTools.Name = "linkConnectedAdminTools";
			this.linkConnectedAdminTools.Size = new System.Drawing.Size(128, 13);
			this.linkConnectedAdminTools.TabIndex = 5;
			this.linkConnectedAdminTools.TabStop = true;
			this.linkConnectedAdminTools.Text = "Connected Admin Tools: 0";
			this.linkConnectedAdminTools.Visible = false;
			this.linkConnectedAdminTools.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkConnectedAdminTools_LinkClicked);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 81);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel2);
			this.splitContainer1.Size = new System.Drawing.Size(1000, 497);
			this.splitContainer1.SplitterDistance = 540;
			this.splitContainer1.TabIndex = 2;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 4;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 230F));
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.labelStreamCount, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.labelStreamPorts, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.panel1, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.dataGridViewStreams, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.labelStreamConnectedInfo, 0, 2);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(540, 521);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(3, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Encoders";
			// 
			// labelStreamCount
			// 
			this.labelStreamCount.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelStreamCount.AutoSize = true;
			this.labelStreamCount.Location = new System.Drawing.Point(69, 7);
			this.labelStreamCount.Name = "labelStreamCount";
			this.labelStreamCount.Size = new System.Drawing.Size(30, 13);
			this.labelStreamCount.TabIndex = 1;
			this.labelStreamCount.Text = "(0/0)";
			// 
			// labelStreamPorts
			// 
			this.labelStreamPorts.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelStreamPorts.AutoSize = true;
			this.labelStreamPorts.Location = new System.Drawing.Point(105, 7);
			this.labelStreamPorts.Name = "labelStreamPorts";
			this.labelStreamPorts.Size = new System.Drawing.Size(0, 13);
			this.labelStreamPorts.TabIndex = 2;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnCancelEncoderSearch);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Controls.Add(this.txbQuickFindEncoder);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(310, 0);
			this.panel1.Margin = new System.Windows.Forms.Padding(0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(230, 28);
			this.panel1.TabIndex = 3;
			// 
			// btnCancelEncoderSearch
			// 
			this.btnCancelEncoderSearch.Image = global::StreamingServerServiceConfigurationToolWCF.Properties.Resources.cross;
			this.btnCancelEncoderSearch.Location = new System.Drawing.Point(32, 1);
			this.btnCancelEncoderSearch.Name = "btnCancelEncoderSearch";
			this.btnCancelEncoderSearch.Size = new System.Drawing.Size(22, 22);
			this.btnCancelEncoderSearch.TabIndex = 1;
			this.toolTip1.SetToolTip(this.btnCancelEncoderSearch, "Clear the search");
			this.btnCancelEncoderSearch.UseVisualStyleBackColor = true;
			this.btnCancelEncoderSearch.Visible = false;
			this.btnCancelEncoderSearch.Click += new System.EventHandler(this.btnCancelEncoderSearch_Click);
			// 
			// panel2
			// 
			this.panel2.BackgroundImage = global::StreamingServerServiceConfigurationToolWCF.Properties.Resources.blank;
			this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.panel2.Location = new System.Drawing.Point(34, 2);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(20, 20);
			this.panel2.TabIndex = 2;
			// 
			// txbQuickFindEncoder
			// 
			this.txbQuickFindEncoder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txbQuickFindEncoder.Location = new System.Drawing.Point(57, 2);
			this.txbQuickFindEncoder.Name = "txbQuickFindEncoder";
			this.txbQuickFindEncoder.Size = new System.Drawing.Size(170, 20);
			this.txbQuickFindEncoder.TabIndex = 0;
			this.toolTip1.SetToolTip(this.txbQuickFindEncoder, "Find encoders");
			this.txbQuickFindEncoder.TextChanged += new System.EventHandler(this.txbQuickFindEncoder_TextChanged);
			// 
			// dataGridViewStreams
			// 
			this.dataGridViewStreams.AllowUserToAddRows = false;
			this.dataGridViewStreams.AllowUserToDeleteRows = false;
			this.dataGridViewStreams.AllowUserToResizeRows = false;
			this.dataGridViewStreams.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dataGridViewStreams.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewStreams.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.ColumnStatus,
			this.ColumnName,
			this.ColumnStreamId,
			this.ColumnRecording,
			this.ColumnLastConnected,
			this.EncoderIPAddress,
			this.ColumnEncoderEncryption,
			this.ColumnLicenceType,
			this.LUI_Licenced,
			this.IsPool,
			this.ColumnClients});
			this.tableLayoutPanel1.SetColumnSpan(this.dataGridViewStreams, 4);
			this.dataGridViewStreams.ContextMenuStrip = this.contextMenuStreams;
			this.dataGridViewStreams.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewStreams.Location = new System.Drawing.Point(3, 31);
			this.dataGridViewStreams.MultiSelect = false;
			this.dataGridViewStreams.Name = "dataGridViewStreams";
			this.dataGridViewStreams.ReadOnly = true;
			this.dataGridViewStreams.RowHeadersVisible = false;
			this.dataGridViewStreams.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewStreams.Size = new System.Drawing.Size(534, 467);
			this.dataGridViewStreams.TabIndex = 4;
			this.dataGridViewStreams.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewStreams_CellContentClick);
			this.dataGridViewStreams.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewStreams_CellFormatting);
			this.dataGridViewStreams.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewStreams_CellMouseClick);
			this.dataGridViewStreams.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewStreams_CellMouseDown);
			this.dataGridViewStreams.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewStreams_ColumnHeaderMouseClick);
			this.dataGridViewStreams.Sorted += new System.EventHandler(this.dataGridViewStreams_Sorted);
			this.dataGridViewStreams.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewStreams_KeyDown);
			this.dataGridViewStreams.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dataGridViewStreams_KeyUp);
			// 
			// ColumnStatus
			// 
			this.ColumnStatus.DataPropertyName = "StreamState";
			this.ColumnStatus.DefaultCellStyle.NullValue = null;
			this.ColumnStatus.HeaderText = "Status";
			this.ColumnStatus.Name = "ColumnStatus";
			this.ColumnStatus.ReadOnly = true;
			this.ColumnStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.ColumnStatus.Width = 45;
			// 
			// ColumnName
			// 
			this.ColumnName.DataPropertyName = "Name";
			this.ColumnName.HeaderText = "Name";
			this.ColumnName.Name = "ColumnName";
			this.ColumnName.ReadOnly = true;
			this.ColumnName.Width = 150;
			// 
			// ColumnStreamId
			// 
			this.ColumnStreamId.DataPropertyName = "Guid";
			this.ColumnStreamId.HeaderText = "Stream Id";
			this.ColumnStreamId.Name = "ColumnStreamId";
			this.ColumnStreamId.ReadOnly = true;
			this.ColumnStreamId.Width = 120;
			// 
			// ColumnRecording
			// 
			this.ColumnRecording.HeaderText = "Rec";
			this.ColumnRecording.Name = "ColumnRecording";
			this.ColumnRecording.ReadOnly = true;
			this.ColumnRecording.Width = 30;
			// 
			// ColumnLastConnected
			// 
			this.ColumnLastConnected.DataPropertyName = "LastConnected";
			this.ColumnLastConnected.HeaderText = "Last Connected";
			this.ColumnLastConnected.Name = "ColumnLastConnected";
			this.ColumnLastConnected.ReadOnly = true;
			this.ColumnLastConnected.Width = 120;
			// 
			// EncoderIPAddress
			// 
			this.EncoderIPAddress.DataPropertyName = "EncoderIPAddress";
			this.EncoderIPAddress.HeaderText = "Encoder Address";
			this.EncoderIPAddress.Name = "EncoderIPAddress";
			this.EncoderIPAddress.ReadOnly = true;
			this.EncoderIPAddress.Width = 110;
			// 
			// ColumnEncoderEncryption
			// 
			this.ColumnEncoderEncryption.DataPropertyName = "Encryption";
			this.ColumnEncoderEncryption.HeaderText = "SSL";
			this.ColumnEncoderEncryption.Name = "ColumnEncoderEncryption";
			this.ColumnEncoderEncryption.ReadOnly = true;
			this.ColumnEncoderEncryption.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.ColumnEncoderEncryption.Width = 35;
			// 
			// ColumnLicenceType
			// 
			this.ColumnLicenceType.DataPropertyName = "EncoderLicenceType";
			this.ColumnLicenceType.HeaderText = "Licence Type";
			this.ColumnLicenceType.Name = "ColumnLicenceType";
			this.ColumnLicenceType.ReadOnly = true;
			this.ColumnLicenceType.Width = 90;
			// 
			// LUI_Licenced
			// 
			this.LUI_Licenced.DataPropertyName = "LUI_Licenced";
			this.LUI_Licenced.DefaultCellStyle.NullValue = null;
			this.LUI_Licenced.HeaderText = "LUI";
			this.LUI_Licenced.Name = "LUI_Licenced";
			this.LUI_Licenced.ReadOnly = true;
			this.LUI_Licenced.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.LUI_Licenced.Width = 35;
			// 
			// IsPool
			// 
			this.IsPool.DataPropertyName = "IsPoolLicence";
			this.IsPool.DefaultCellStyle.NullValue = null;
			this.IsPool.HeaderText = "Pool";
			this.IsPool.Name = "IsPool";
			this.IsPool.ReadOnly = true;
			this.IsPool.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.IsPool.Width = 35;
			// 
			// ColumnClients
			// 
			this.ColumnClients.DataPropertyName = "Connections";
			this.ColumnClients.HeaderText = "Clients";
			this.ColumnClients.Name = "ColumnClients";
			this.ColumnClients.ReadOnly = true;
			this.ColumnClients.Width = 50;
			// 
			// labelStreamConnectedInfo
			// 
			this.labelStreamConnectedInfo.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelStreamConnectedInfo.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.labelStreamConnectedInfo, 4);
			this.labelStreamConnectedInfo.Location = new System.Drawing.Point(3, 504);
			this.labelStreamConnectedInfo.Name = "labelStreamConnectedInfo";
			this.labelStreamConnectedInfo.Size = new System.Drawing.Size(0, 13);
			this.labelStreamConnectedInfo.TabIndex = 5;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 3;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 230F));
			this.tableLayoutPanel2.Controls.Add(this.label2, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.labelPlayerPorts, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.panel3, 2, 0);
			this.tableLayoutPanel2.Controls.Add(this.dataGridViewConnectedClients, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel1, 0, 2);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 3;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(456, 521);
			this.tableLayoutPanel2.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(3, 7);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(50, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "Players";
			// 
			// labelPlayerPorts
			// 
			this.labelPlayerPorts.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelPlayerPorts.AutoSize = true;
			this.labelPlayerPorts.Location = new System.Drawing.Point(59, 7);
			this.labelPlayerPorts.Name = "labelPlayerPorts";
			this.labelPlayerPorts.Size = new System.Drawing.Size(0, 13);
			this.labelPlayerPorts.TabIndex = 1;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.btnCancelClientSearch);
			this.panel3.Controls.Add(this.panel4);
			this.panel3.Controls.Add(this.txbQuickFindClient);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(226, 0);
			this.panel3.Margin = new System.Windows.Forms.Padding(0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(230, 28);
			this.panel3.TabIndex = 2;
			// 
			// btnCancelClientSearch
			// 
			this.btnCancelClientSearch.Image = global::StreamingServerServiceConfigurationToolWCF.Properties.Resources.cross;
			this.btnCancelClientSearch.Location = new System.Drawing.Point(32, 1);
			this.btnCancelClientSearch.Name = "btnCancelClientSearch";
			this.btnCancelClientSearch.Size = new System.Drawing.Size(22, 22);
			this.btnCancelClientSearch.TabIndex = 1;
			this.toolTip1.SetToolTip(this.btnCancelClientSearch, "Clear the search");
			this.btnCancelClientSearch.UseVisualStyleBackColor = true;
			this.btnCancelClientSearch.Visible = false;
			this.btnCancelClientSearch.Click += new System.EventHandler(this.btnCancelClientSearch_Click);
			// 
			// panel4
			// 
			this.panel4.BackgroundImage = global::StreamingServerServiceConfigurationToolWCF.Properties.Resources.blank;
			this.panel4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.panel4.Location = new System.Drawing.Point(34, 2);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(20, 20);
			this.panel4.TabIndex = 2;
			// 
			// txbQuickFindClient
			// 
			this.txbQuickFindClient.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txbQuickFindClient.Location = new System.Drawing.Point(57, 2);
			this.txbQuickFindClient.Name = "txbQuickFindClient";
			this.txbQuickFindClient.Size = new System.Drawing.Size(170, 20);
			this.txbQuickFindClient.TabIndex = 0;
			this.toolTip1.SetToolTip(this.txbQuickFindClient, "Find players");
			this.txbQuickFindClient.TextChanged += new System.EventHandler(this.txbQuickFindClient_TextChanged);
			// 
			// dataGridViewConnectedClients
			// 
			this.dataGridViewConnectedClients.AllowUserToAddRows = false;
			this.dataGridViewConnectedClients.AllowUserToDeleteRows = false;
			this.dataGridViewConnectedClients.AllowUserToResizeRows = false;
			this.dataGridViewConnectedClients.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dataGridViewConnectedClients.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewConnectedClients.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.ColumnId,
			this.ColumnConnected,
			this.ColumnStream,
			this.ColumnUser,
			this.ConnectionType,
			this.ColumnAddress,
			this.ColumnEncryption});
			this.tableLayoutPanel2.SetColumnSpan(this.dataGridViewConnectedClients, 3);
			this.dataGridViewConnectedClients.ContextMenuStrip = this.contextMenuConnections;
			this.dataGridViewConnectedClients.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewConnectedClients.Location = new System.Drawing.Point(3, 31);
			this.dataGridViewConnectedClients.MultiSelect = false;
			this.dataGridViewConnectedClients.Name = "dataGridViewConnectedClients";
			this.dataGridViewConnectedClients.ReadOnly = true;
			this.dataGridViewConnectedClients.RowHeadersVisible = false;
			this.dataGridViewConnectedClients.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewConnectedClients.Size = new System.Drawing.Size(450, 467);
			this.dataGridViewConnectedClients.TabIndex = 3;
			this.dataGridViewConnectedClients.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewConnectedClients_CellFormatting);
			this.dataGridViewConnectedClients.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewConnectedClients_CellMouseDown);
			this.dataGridViewConnectedClients.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewConnectedClients_ColumnHeaderMouseClick);
			this.dataGridViewConnectedClients.Sorted += new System.EventHandler(this.dataGridViewConnectedClients_Sorted);
			// 
			// ColumnId
			// 
			this.ColumnId.DataPropertyName = "Id";
			this.ColumnId.HeaderText = "Id";
			this.ColumnId.Name = "ColumnId";
			this.ColumnId.ReadOnly = true;
			this.ColumnId.Width = 40;
			// 
			// ColumnConnected
			// 
			this.ColumnConnected.DataPropertyName = "ConnectionTimeDisplay";
			this.ColumnConnected.HeaderText = "Connected";
			this.ColumnConnected.Name = "ColumnConnected";
			this.ColumnConnected.ReadOnly = true;
			this.ColumnConnected.Width = 80;
			// 
			// ColumnStream
			// 
			this.ColumnStream.DataPropertyName = "StreamName";
			this.ColumnStream.HeaderText = "Stream";
			this.ColumnStream.Name = "ColumnStream";
			this.ColumnStream.ReadOnly = true;
			this.ColumnStream.Width = 110;
			// 
			// ColumnUser
			// 
			this.ColumnUser.DataPropertyName = "User";
			this.ColumnUser.HeaderText = "User";
			this.ColumnUser.Name = "ColumnUser";
			this.ColumnUser.ReadOnly = true;
			this.ColumnUser.Width = 80;
			// 
			// ConnectionType
			// 
			this.ConnectionType.DataPropertyName = "ConnectionType";
			this.ConnectionType.HeaderText = "Type";
			this.ConnectionType.Name = "ConnectionType";
			this.ConnectionType.ReadOnly = true;
			this.ConnectionType.Width = 70;
			// 
			// ColumnAddress
			// 
			this.ColumnAddress.DataPropertyName = "RemoteEndPoint";
			this.ColumnAddress.HeaderText = "Address";
			this.ColumnAddress.Name = "ColumnAddress";
			this.ColumnAddress.ReadOnly = true;
			this.ColumnAddress.Width = 110;
			// 
			// ColumnEncryption
			// 
			this.ColumnEncryption.DataPropertyName = "CipherText";
			this.ColumnEncryption.HeaderText = "SSL";
			this.ColumnEncryption.Name = "ColumnEncryption";
			this.ColumnEncryption.ReadOnly = true;
			this.ColumnEncryption.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.ColumnEncryption.Width = 35;
			// 
			// flowLayoutPanel1
			// 
			this.tableLayoutPanel2.SetColumnSpan(this.flowLayoutPanel1, 3);
			this.flowLayoutPanel1.Controls.Add(this.labelPlayerConnectedInfoStreams);
			this.flowLayoutPanel1.Controls.Add(this.labelPlayerConnectedInfo);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 501);
			this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(456, 20);
			this.flowLayoutPanel1.TabIndex = 4;
			this.flowLayoutPanel1.WrapContents = false;
			// 
			// labelPlayerConnectedInfoStreams
			// 
			this.labelPlayerConnectedInfoStreams.AutoSize = true;
			this.labelPlayerConnectedInfoStreams.Location = new System.Drawing.Point(3, 3);
			this.labelPlayerConnectedInfoStreams.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.labelPlayerConnectedInfoStreams.Name = "labelPlayerConnectedInfoStreams";
			this.labelPlayerConnectedInfoStreams.Size = new System.Drawing.Size(0, 13);
			this.labelPlayerConnectedInfoStreams.TabIndex = 0;
			// 
			// labelPlayerConnectedInfo
			// 
			this.labelPlayerConnectedInfo.AutoSize = true;
			this.labelPlayerConnectedInfo.Location = new System.Drawing.Point(9, 3);
			this.labelPlayerConnectedInfo.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.labelPlayerConnectedInfo.Name = "labelPlayerConnectedInfo";
			this.labelPlayerConnectedInfo.Size = new System.Drawing.Size(0, 13);
			this.labelPlayerConnectedInfo.TabIndex = 1;
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1000, 600);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.panelReplication);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip);
			this.MinimumSize = new System.Drawing.Size(640, 400);
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "VSSAdmin";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
			this.Shown += new System.EventHandler(this.FormMain_Shown);
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.contextMenuStreams.ResumeLayout(false);
			this.contextMenuConnections.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceStreams)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceConnectedClients)).EndInit();
			this.panelReplication.ResumeLayout(false);
			this.panelReplication.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewStreams)).EndInit();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewConnectedClients)).EndInit();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
