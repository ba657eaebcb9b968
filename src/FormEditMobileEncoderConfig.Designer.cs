namespace StreamingServerServiceConfigurationToolWCF
{
    partial class FormEditMobileEncoderConfig
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabControlSettings = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label17 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbLayout = new System.Windows.Forms.ComboBox();
            this.panelThemeSwatch = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.labelLayout = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.chkH265 = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.chkDefaultTorch = new System.Windows.Forms.CheckBox();
            this.chkLiveVideo = new System.Windows.Forms.CheckBox();
            this.chkDefaultAutoFocus = new System.Windows.Forms.CheckBox();
            this.chkBTMicPermission = new System.Windows.Forms.CheckBox();
            this.chkLiveAudio = new System.Windows.Forms.CheckBox();
            this.chkDefaultMacro = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.chkPTTAudioPermission = new System.Windows.Forms.CheckBox();
            this.cmbDefaultVideoSource = new System.Windows.Forms.ComboBox();
            this.chkDefaultFocus = new System.Windows.Forms.CheckBox();
            this.chkLiveVideoPermission = new System.Windows.Forms.CheckBox();
            this.chkSendLocation = new System.Windows.Forms.CheckBox();
            this.chkBackgroundMode = new System.Windows.Forms.CheckBox();
            this.chkLiveAudioPermission = new System.Windows.Forms.CheckBox();
            this.chkSendLocationPermission = new System.Windows.Forms.CheckBox();
            this.chkAutoConnectPermission = new System.Windows.Forms.CheckBox();
            this.chkTimeDateOverlayPermission = new System.Windows.Forms.CheckBox();
            this.chkDateTimeOverlay = new System.Windows.Forms.CheckBox();
            this.chkAutoConnect = new System.Windows.Forms.CheckBox();
            this.chkPTTAudio = new System.Windows.Forms.CheckBox();
            this.chkBTMic = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label20 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.chkProfileEditingPermission = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numericArchiveMaxSizeMB = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.dataProfiles = new System.Windows.Forms.DataGridView();
            this.Default = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Profile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkArchiveAudio = new System.Windows.Forms.CheckBox();
            this.cmbRecordingSelection = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.chkAutoChangeProfilePermission = new System.Windows.Forms.CheckBox();
            this.chkAutoIncrementProfilePermission = new System.Windows.Forms.CheckBox();
            this.chkRecordingPermission = new System.Windows.Forms.CheckBox();
            this.chkResetProfilesPermission = new System.Windows.Forms.CheckBox();
            this.chkPreEventBuffer = new System.Windows.Forms.CheckBox();
            this.btnDeleteProfile = new System.Windows.Forms.Button();
            this.btnEditProfile = new System.Windows.Forms.Button();
            this.numericProfileDecreaseTime = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnAddProfile = new System.Windows.Forms.Button();
            this.numericProfileAutoChangeTime = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.numericPreEventBufferDuration = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.dataServers = new System.Windows.Forms.DataGridView();
            this.Host = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Streamid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Port = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Encryption = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDeleteServer = new System.Windows.Forms.Button();
            this.btnEditServer = new System.Windows.Forms.Button();
            this.btnAddServer = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.chkRTSPSourcesPermission = new System.Windows.Forms.CheckBox();
            this.listRTSPSources = new System.Windows.Forms.ListBox();
            this.buttonEditRTSPSource = new System.Windows.Forms.Button();
            this.buttonAddRTSPSource = new System.Windows.Forms.Button();
            this.buttonDeleteRTSPSource = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.btnCopyToAllEncoders = new System.Windows.Forms.Button();
            this.btnResetAllEncoders = new System.Windows.Forms.Button();
            this.btnResetEncoder = new System.Windows.Forms.Button();
            this.chkDeprecated = new System.Windows.Forms.CheckBox();
            this.contextMenuProfiles = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemMoveUp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuMoveDown = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tabControlSettings.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericArchiveMaxSizeMB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataProfiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericProfileDecreaseTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericProfileAutoChangeTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPreEventBufferDuration)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataServers)).BeginInit();
            this.contextMenuProfiles.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(385, 534);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(466, 534);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tabControlSettings
            // 
            this.tabControlSettings.Controls.Add(this.tabPage1);
            this.tabControlSettings.Controls.Add(this.tabPage2);
            this.tabControlSettings.Controls.Add(this.tabPage3);
            this.tabControlSettings.Location = new System.Drawing.Point(12, 12);
            this.tabControlSettings.Name = "tabControlSettings";
            this.tabControlSettings.SelectedIndex = 0;
            this.tabControlSettings.Size = new System.Drawing.Size(367, 545);
            this.tabControlSettings.TabIndex = 35;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.label17);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.label19);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.cmbLayout);
            this.tabPage1.Controls.Add(this.panelThemeSwatch);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.labelLayout);
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.chkH265);
            this.tabPage1.Controls.Add(this.label14);
            this.tabPage1.Controls.Add(this.chkDefaultTorch);
            this.tabPage1.Controls.Add(this.chkLiveVideo);
            this.tabPage1.Controls.Add(this.chkDefaultAutoFocus);
            this.tabPage1.Controls.Add(this.chkBTMicPermission);
            this.tabPage1.Controls.Add(this.chkLiveAudio);
            this.tabPage1.Controls.Add(this.chkDefaultMacro);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.chkPTTAudioPermission);
            this.tabPage1.Controls.Add(this.cmbDefaultVideoSource);
            this.tabPage1.Controls.Add(this.chkDefaultFocus);
            this.tabPage1.Controls.Add(this.chkLiveVideoPermission);
            this.tabPage1.Controls.Add(this.chkSendLocation);
            this.tabPage1.Controls.Add(this.chkBackgroundMode);
            this.tabPage1.Controls.Add(this.chkLiveAudioPermission);
            this.tabPage1.Controls.Add(this.chkSendLocationPermission);
            this.tabPage1.Controls.Add(this.chkAutoConnectPermission);
            this.tabPage1.Controls.Add(this.chkTimeDateOverlayPermission);
            this.tabPage1.Controls.Add(this.chkDateTimeOverlay);
            this.tabPage1.Controls.Add(this.chkAutoConnect);
            this.tabPage1.Controls.Add(this.chkPTTAudio);
            this.tabPage1.Controls.Add(this.chkBTMic);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(359, 519);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "General";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(185, 269);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(53, 13);
            this.label17.TabIndex = 85;
            this.label17.Text = "Editable";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(8, 385);
            this.label2.Name = "label2";
            this.label2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label2.Size = new System.Drawing.Size(124, 13);
            this.label2.TabIndex = 77;
            this.label2.Text = "Legacy Functionality";
            this.label2.Visible = false;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(139, 269);
            this.label19.Name = "label19";
            this.label19.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label19.Size = new System.Drawing.Size(37, 13);
            this.label19.TabIndex = 84;
            this.label19.Text = "State";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(70, 178);
            this.label8.Name = "label8";
            this.label8.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label8.Size = new System.Drawing.Size(73, 13);
            this.label8.TabIndex = 43;
            this.label8.Text = "Theme Colour";
            // 
            // cmbLayout
            // 
            this.cmbLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLayout.FormattingEnabled = true;
            this.cmbLayout.Location = new System.Drawing.Point(136, 477);
            this.cmbLayout.Name = "cmbLayout";
            this.cmbLayout.Size = new System.Drawing.Size(160, 21);
            this.cmbLayout.TabIndex = 36;
            this.cmbLayout.Visible = false;
            // 
            // panelThemeSwatch
            // 
            this.panelThemeSwatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelThemeSwatch.Location = new System.Drawing.Point(146, 173);
            this.panelThemeSwatch.Name = "panelThemeSwatch";
            this.panelThemeSwatch.Size = new System.Drawing.Size(23, 23);
            this.panelThemeSwatch.TabIndex = 45;
            this.panelThemeSwatch.DoubleClick += new System.EventHandler(this.panelThemeSwatch_DoubleClick);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(6, 223);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(80, 13);
            this.label12.TabIndex = 83;
            this.label12.Text = "Transmission";
            // 
            // labelLayout
            // 
            this.labelLayout.AutoSize = true;
            this.labelLayout.Location = new System.Drawing.Point(88, 480);
            this.labelLayout.Name = "labelLayout";
            this.labelLayout.Size = new System.Drawing.Size(42, 13);
            this.labelLayout.TabIndex = 35;
            this.labelLayout.Text = "Layout:";
            this.labelLayout.Visible = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(185, 22);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 13);
            this.label15.TabIndex = 57;
            this.label15.Text = "Editable";
            // 
            // chkH265
            // 
            this.chkH265.AutoSize = true;
            this.chkH265.Location = new System.Drawing.Point(40, 349);
            this.chkH265.Name = "chkH265";
            this.chkH265.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkH265.Size = new System.Drawing.Size(120, 17);
            this.chkH265.TabIndex = 37;
            this.chkH265.Text = "Encode using H265";
            this.chkH265.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(139, 22);
            this.label14.Name = "label14";
            this.label14.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label14.Size = new System.Drawing.Size(37, 13);
            this.label14.TabIndex = 56;
            this.label14.Text = "State";
            // 
            // chkDefaultTorch
            // 
            this.chkDefaultTorch.AutoSize = true;
            this.chkDefaultTorch.Location = new System.Drawing.Point(106, 150);
            this.chkDefaultTorch.Name = "chkDefaultTorch";
            this.chkDefaultTorch.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkDefaultTorch.Size = new System.Drawing.Size(54, 17);
            this.chkDefaultTorch.TabIndex = 55;
            this.chkDefaultTorch.Text = "Torch";
            this.chkDefaultTorch.UseVisualStyleBackColor = true;
            // 
            // chkLiveVideo
            // 
            this.chkLiveVideo.AutoSize = true;
            this.chkLiveVideo.Location = new System.Drawing.Point(84, 285);
            this.chkLiveVideo.Name = "chkLiveVideo";
            this.chkLiveVideo.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkLiveVideo.Size = new System.Drawing.Size(76, 17);
            this.chkLiveVideo.TabIndex = 39;
            this.chkLiveVideo.Text = "Live Video";
            this.chkLiveVideo.UseVisualStyleBackColor = true;
            // 
            // chkDefaultAutoFocus
            // 
            this.chkDefaultAutoFocus.AutoSize = true;
            this.chkDefaultAutoFocus.Location = new System.Drawing.Point(77, 404);
            this.chkDefaultAutoFocus.Name = "chkDefaultAutoFocus";
            this.chkDefaultAutoFocus.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkDefaultAutoFocus.Size = new System.Drawing.Size(80, 17);
            this.chkDefaultAutoFocus.TabIndex = 54;
            this.chkDefaultAutoFocus.Text = "Auto Focus";
            this.chkDefaultAutoFocus.UseVisualStyleBackColor = true;
            this.chkDefaultAutoFocus.Visible = false;
            this.chkDefaultAutoFocus.CheckedChanged += new System.EventHandler(this.chkDefaultAutoFocus_CheckedChanged);
            // 
            // chkBTMicPermission
            // 
            this.chkBTMicPermission.AutoSize = true;
            this.chkBTMicPermission.Location = new System.Drawing.Point(195, 108);
            this.chkBTMicPermission.Name = "chkBTMicPermission";
            this.chkBTMicPermission.Size = new System.Drawing.Size(15, 14);
            this.chkBTMicPermission.TabIndex = 8;
            this.chkBTMicPermission.UseVisualStyleBackColor = true;
            // 
            // chkLiveAudio
            // 
            this.chkLiveAudio.AutoSize = true;
            this.chkLiveAudio.Location = new System.Drawing.Point(84, 305);
            this.chkLiveAudio.Name = "chkLiveAudio";
            this.chkLiveAudio.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkLiveAudio.Size = new System.Drawing.Size(76, 17);
            this.chkLiveAudio.TabIndex = 38;
            this.chkLiveAudio.Text = "Live Audio";
            this.chkLiveAudio.UseVisualStyleBackColor = true;
            // 
            // chkDefaultMacro
            // 
            this.chkDefaultMacro.AutoSize = true;
            this.chkDefaultMacro.Location = new System.Drawing.Point(101, 450);
            this.chkDefaultMacro.Name = "chkDefaultMacro";
            this.chkDefaultMacro.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkDefaultMacro.Size = new System.Drawing.Size(56, 17);
            this.chkDefaultMacro.TabIndex = 53;
            this.chkDefaultMacro.Text = "Macro";
            this.chkDefaultMacro.UseVisualStyleBackColor = true;
            this.chkDefaultMacro.Visible = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(35, 244);
            this.label9.Name = "label9";
            this.label9.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label9.Size = new System.Drawing.Size(108, 13);
            this.label9.TabIndex = 46;
            this.label9.Text = "Default Video Source";
            // 
            // chkPTTAudioPermission
            // 
            this.chkPTTAudioPermission.AutoSize = true;
            this.chkPTTAudioPermission.Location = new System.Drawing.Point(195, 88);
            this.chkPTTAudioPermission.Name = "chkPTTAudioPermission";
            this.chkPTTAudioPermission.Size = new System.Drawing.Size(15, 14);
            this.chkPTTAudioPermission.TabIndex = 7;
            this.chkPTTAudioPermission.UseVisualStyleBackColor = true;
            // 
            // cmbDefaultVideoSource
            // 
            this.cmbDefaultVideoSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDefaultVideoSource.FormattingEnabled = true;
            this.cmbDefaultVideoSource.Location = new System.Drawing.Point(146, 241);
            this.cmbDefaultVideoSource.Name = "cmbDefaultVideoSource";
            this.cmbDefaultVideoSource.Size = new System.Drawing.Size(64, 21);
            this.cmbDefaultVideoSource.TabIndex = 47;
            // 
            // chkDefaultFocus
            // 
            this.chkDefaultFocus.AutoSize = true;
            this.chkDefaultFocus.Location = new System.Drawing.Point(102, 427);
            this.chkDefaultFocus.Name = "chkDefaultFocus";
            this.chkDefaultFocus.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkDefaultFocus.Size = new System.Drawing.Size(55, 17);
            this.chkDefaultFocus.TabIndex = 52;
            this.chkDefaultFocus.Text = "Focus";
            this.chkDefaultFocus.UseVisualStyleBackColor = true;
            this.chkDefaultFocus.Visible = false;
            this.chkDefaultFocus.CheckedChanged += new System.EventHandler(this.chkDefaultFocus_CheckedChanged);
            // 
            // chkLiveVideoPermission
            // 
            this.chkLiveVideoPermission.AutoSize = true;
            this.chkLiveVideoPermission.Location = new System.Drawing.Point(195, 288);
            this.chkLiveVideoPermission.Name = "chkLiveVideoPermission";
            this.chkLiveVideoPermission.Size = new System.Drawing.Size(15, 14);
            this.chkLiveVideoPermission.TabIndex = 5;
            this.chkLiveVideoPermission.UseVisualStyleBackColor = true;
            // 
            // chkSendLocation
            // 
            this.chkSendLocation.AutoSize = true;
            this.chkSendLocation.Location = new System.Drawing.Point(65, 326);
            this.chkSendLocation.Name = "chkSendLocation";
            this.chkSendLocation.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkSendLocation.Size = new System.Drawing.Size(95, 17);
            this.chkSendLocation.TabIndex = 43;
            this.chkSendLocation.Text = "Send Location";
            this.chkSendLocation.UseVisualStyleBackColor = true;
            // 
            // chkBackgroundMode
            // 
            this.chkBackgroundMode.AutoSize = true;
            this.chkBackgroundMode.Location = new System.Drawing.Point(46, 127);
            this.chkBackgroundMode.Name = "chkBackgroundMode";
            this.chkBackgroundMode.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkBackgroundMode.Size = new System.Drawing.Size(114, 17);
            this.chkBackgroundMode.TabIndex = 41;
            this.chkBackgroundMode.Text = "Background Mode";
            this.chkBackgroundMode.UseVisualStyleBackColor = true;
            // 
            // chkLiveAudioPermission
            // 
            this.chkLiveAudioPermission.AutoSize = true;
            this.chkLiveAudioPermission.Location = new System.Drawing.Point(195, 310);
            this.chkLiveAudioPermission.Name = "chkLiveAudioPermission";
            this.chkLiveAudioPermission.Size = new System.Drawing.Size(15, 14);
            this.chkLiveAudioPermission.TabIndex = 6;
            this.chkLiveAudioPermission.UseVisualStyleBackColor = true;
            // 
            // chkSendLocationPermission
            // 
            this.chkSendLocationPermission.AutoSize = true;
            this.chkSendLocationPermission.Location = new System.Drawing.Point(195, 329);
            this.chkSendLocationPermission.Name = "chkSendLocationPermission";
            this.chkSendLocationPermission.Size = new System.Drawing.Size(15, 14);
            this.chkSendLocationPermission.TabIndex = 10;
            this.chkSendLocationPermission.UseVisualStyleBackColor = true;
            // 
            // chkAutoConnectPermission
            // 
            this.chkAutoConnectPermission.AutoSize = true;
            this.chkAutoConnectPermission.Location = new System.Drawing.Point(195, 37);
            this.chkAutoConnectPermission.Name = "chkAutoConnectPermission";
            this.chkAutoConnectPermission.Size = new System.Drawing.Size(15, 14);
            this.chkAutoConnectPermission.TabIndex = 4;
            this.chkAutoConnectPermission.UseVisualStyleBackColor = true;
            // 
            // chkTimeDateOverlayPermission
            // 
            this.chkTimeDateOverlayPermission.AutoSize = true;
            this.chkTimeDateOverlayPermission.Location = new System.Drawing.Point(195, 64);
            this.chkTimeDateOverlayPermission.Name = "chkTimeDateOverlayPermission";
            this.chkTimeDateOverlayPermission.Size = new System.Drawing.Size(15, 14);
            this.chkTimeDateOverlayPermission.TabIndex = 3;
            this.chkTimeDateOverlayPermission.UseVisualStyleBackColor = true;
            // 
            // chkDateTimeOverlay
            // 
            this.chkDateTimeOverlay.AutoSize = true;
            this.chkDateTimeOverlay.Location = new System.Drawing.Point(46, 61);
            this.chkDateTimeOverlay.Name = "chkDateTimeOverlay";
            this.chkDateTimeOverlay.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkDateTimeOverlay.Size = new System.Drawing.Size(114, 17);
            this.chkDateTimeOverlay.TabIndex = 36;
            this.chkDateTimeOverlay.Text = "Date Time Overlay";
            this.chkDateTimeOverlay.UseVisualStyleBackColor = true;
            // 
            // chkAutoConnect
            // 
            this.chkAutoConnect.AutoSize = true;
            this.chkAutoConnect.Location = new System.Drawing.Point(69, 38);
            this.chkAutoConnect.Name = "chkAutoConnect";
            this.chkAutoConnect.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkAutoConnect.Size = new System.Drawing.Size(91, 17);
            this.chkAutoConnect.TabIndex = 35;
            this.chkAutoConnect.Text = "Auto Connect";
            this.chkAutoConnect.UseVisualStyleBackColor = true;
            // 
            // chkPTTAudio
            // 
            this.chkPTTAudio.AutoSize = true;
            this.chkPTTAudio.Location = new System.Drawing.Point(40, 84);
            this.chkPTTAudio.Name = "chkPTTAudio";
            this.chkPTTAudio.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkPTTAudio.Size = new System.Drawing.Size(120, 17);
            this.chkPTTAudio.TabIndex = 23;
            this.chkPTTAudio.Text = "Push To Talk Audio";
            this.chkPTTAudio.UseVisualStyleBackColor = true;
            // 
            // chkBTMic
            // 
            this.chkBTMic.AutoSize = true;
            this.chkBTMic.Location = new System.Drawing.Point(30, 107);
            this.chkBTMic.Name = "chkBTMic";
            this.chkBTMic.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkBTMic.Size = new System.Drawing.Size(130, 17);
            this.chkBTMic.TabIndex = 22;
            this.chkBTMic.Text = "Bluetooth Microphone";
            this.chkBTMic.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.label20);
            this.tabPage2.Controls.Add(this.label16);
            this.tabPage2.Controls.Add(this.label18);
            this.tabPage2.Controls.Add(this.chkProfileEditingPermission);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.numericArchiveMaxSizeMB);
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.dataProfiles);
            this.tabPage2.Controls.Add(this.chkArchiveAudio);
            this.tabPage2.Controls.Add(this.cmbRecordingSelection);
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Controls.Add(this.chkAutoChangeProfilePermission);
            this.tabPage2.Controls.Add(this.chkAutoIncrementProfilePermission);
            this.tabPage2.Controls.Add(this.chkRecordingPermission);
            this.tabPage2.Controls.Add(this.chkResetProfilesPermission);
            this.tabPage2.Controls.Add(this.chkPreEventBuffer);
            this.tabPage2.Controls.Add(this.btnDeleteProfile);
            this.tabPage2.Controls.Add(this.btnEditProfile);
            this.tabPage2.Controls.Add(this.numericProfileDecreaseTime);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.btnAddProfile);
            this.tabPage2.Controls.Add(this.numericProfileAutoChangeTime);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.numericPreEventBufferDuration);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(359, 519);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Profiles and Recording";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(205, 445);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(41, 13);
            this.label20.TabIndex = 84;
            this.label20.Text = "GBytes";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(205, 419);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(49, 13);
            this.label16.TabIndex = 83;
            this.label16.Text = "Seconds";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(145, 217);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 13);
            this.label18.TabIndex = 82;
            this.label18.Text = "Editable";
            // 
            // chkProfileEditingPermission
            // 
            this.chkProfileEditingPermission.AutoSize = true;
            this.chkProfileEditingPermission.Location = new System.Drawing.Point(222, 14);
            this.chkProfileEditingPermission.Name = "chkProfileEditingPermission";
            this.chkProfileEditingPermission.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkProfileEditingPermission.Size = new System.Drawing.Size(64, 17);
            this.chkProfileEditingPermission.TabIndex = 14;
            this.chkProfileEditingPermission.Text = "Editable";
            this.chkProfileEditingPermission.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(16, 371);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 13);
            this.label4.TabIndex = 66;
            this.label4.Text = "Recording";
            // 
            // numericArchiveMaxSizeMB
            // 
            this.numericArchiveMaxSizeMB.Location = new System.Drawing.Point(148, 443);
            this.numericArchiveMaxSizeMB.Name = "numericArchiveMaxSizeMB";
            this.numericArchiveMaxSizeMB.Size = new System.Drawing.Size(51, 20);
            this.numericArchiveMaxSizeMB.TabIndex = 63;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(55, 445);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label1.Size = new System.Drawing.Size(89, 13);
            this.label1.TabIndex = 62;
            this.label1.Text = "Archive Max Size";
            // 
            // dataProfiles
            // 
            this.dataProfiles.AllowDrop = true;
            this.dataProfiles.AllowUserToAddRows = false;
            this.dataProfiles.AllowUserToDeleteRows = false;
            this.dataProfiles.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataProfiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataProfiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Default,
            this.Profile});
            this.dataProfiles.Location = new System.Drawing.Point(17, 31);
            this.dataProfiles.MultiSelect = false;
            this.dataProfiles.Name = "dataProfiles";
            this.dataProfiles.RowHeadersVisible = false;
            this.dataProfiles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataProfiles.Size = new System.Drawing.Size(269, 182);
            this.dataProfiles.TabIndex = 81;
            this.dataProfiles.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataProfiles_CellMouseClick);
            this.dataProfiles.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataProfiles_CellMouseDoubleClick);
            this.dataProfiles.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataProfiles_CellMouseDown);
            this.dataProfiles.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataProfiles_CellMouseMove);
            this.dataProfiles.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataProfiles_CellMouseUp);
            this.dataProfiles.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataProfiles_DragDrop);
            this.dataProfiles.DragEnter += new System.Windows.Forms.DragEventHandler(this.dataProfiles_DragEnter);
            this.dataProfiles.MouseEnter += new System.EventHandler(this.dataProfiles_MouseEnter);
            this.dataProfiles.MouseLeave += new System.EventHandler(this.dataProfiles_MouseLeave);
            // 
            // Default
            // 
            this.Default.DataPropertyName = "Default";
            this.Default.HeaderText = "Default";
            this.Default.Name = "Default";
            this.Default.ReadOnly = true;
            this.Default.Width = 50;
            // 
            // Profile
            // 
            this.Profile.DataPropertyName = "Profile";
            this.Profile.HeaderText = "Profile";
            this.Profile.Name = "Profile";
            this.Profile.ReadOnly = true;
            this.Profile.Width = 210;
            // 
            // chkArchiveAudio
            // 
            this.chkArchiveAudio.AutoSize = true;
            this.chkArchiveAudio.Location = new System.Drawing.Point(71, 492);
            this.chkArchiveAudio.Name = "chkArchiveAudio";
            this.chkArchiveAudio.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkArchiveAudio.Size = new System.Drawing.Size(91, 17);
            this.chkArchiveAudio.TabIndex = 25;
            this.chkArchiveAudio.Text = "Include Audio";
            this.chkArchiveAudio.UseVisualStyleBackColor = true;
            // 
            // cmbRecordingSelection
            // 
            this.cmbRecordingSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRecordingSelection.FormattingEnabled = true;
            this.cmbRecordingSelection.Location = new System.Drawing.Point(148, 392);
            this.cmbRecordingSelection.Name = "cmbRecordingSelection";
            this.cmbRecordingSelection.Size = new System.Drawing.Size(138, 21);
            this.cmbRecordingSelection.TabIndex = 53;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(90, 395);
            this.label10.Name = "label10";
            this.label10.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label10.Size = new System.Drawing.Size(54, 13);
            this.label10.TabIndex = 52;
            this.label10.Text = "Activation";
            // 
            // chkAutoChangeProfilePermission
            // 
            this.chkAutoChangeProfilePermission.AutoSize = true;
            this.chkAutoChangeProfilePermission.Location = new System.Drawing.Point(42, 252);
            this.chkAutoChangeProfilePermission.Name = "chkAutoChangeProfilePermission";
            this.chkAutoChangeProfilePermission.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkAutoChangeProfilePermission.Size = new System.Drawing.Size(120, 17);
            this.chkAutoChangeProfilePermission.TabIndex = 12;
            this.chkAutoChangeProfilePermission.Text = "Auto Change Profile";
            this.chkAutoChangeProfilePermission.UseVisualStyleBackColor = true;
            // 
            // chkAutoIncrementProfilePermission
            // 
            this.chkAutoIncrementProfilePermission.AutoSize = true;
            this.chkAutoIncrementProfilePermission.Location = new System.Drawing.Point(32, 233);
            this.chkAutoIncrementProfilePermission.Name = "chkAutoIncrementProfilePermission";
            this.chkAutoIncrementProfilePermission.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkAutoIncrementProfilePermission.Size = new System.Drawing.Size(130, 17);
            this.chkAutoIncrementProfilePermission.TabIndex = 11;
            this.chkAutoIncrementProfilePermission.Text = "Auto Increment Profile";
            this.chkAutoIncrementProfilePermission.UseVisualStyleBackColor = true;
            // 
            // chkRecordingPermission
            // 
            this.chkRecordingPermission.AutoSize = true;
            this.chkRecordingPermission.Location = new System.Drawing.Point(222, 371);
            this.chkRecordingPermission.Name = "chkRecordingPermission";
            this.chkRecordingPermission.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkRecordingPermission.Size = new System.Drawing.Size(64, 17);
            this.chkRecordingPermission.TabIndex = 9;
            this.chkRecordingPermission.Text = "Editable";
            this.chkRecordingPermission.UseVisualStyleBackColor = true;
            // 
            // chkResetProfilesPermission
            // 
            this.chkResetProfilesPermission.AutoSize = true;
            this.chkResetProfilesPermission.Location = new System.Drawing.Point(71, 327);
            this.chkResetProfilesPermission.Name = "chkResetProfilesPermission";
            this.chkResetProfilesPermission.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkResetProfilesPermission.Size = new System.Drawing.Size(91, 17);
            this.chkResetProfilesPermission.TabIndex = 13;
            this.chkResetProfilesPermission.Text = "Reset Profiles";
            this.chkResetProfilesPermission.UseVisualStyleBackColor = true;
            this.chkResetProfilesPermission.Visible = false;
            // 
            // chkPreEventBuffer
            // 
            this.chkPreEventBuffer.AutoSize = true;
            this.chkPreEventBuffer.Location = new System.Drawing.Point(59, 469);
            this.chkPreEventBuffer.Name = "chkPreEventBuffer";
            this.chkPreEventBuffer.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkPreEventBuffer.Size = new System.Drawing.Size(103, 17);
            this.chkPreEventBuffer.TabIndex = 24;
            this.chkPreEventBuffer.Text = "Pre-event Buffer";
            this.chkPreEventBuffer.UseVisualStyleBackColor = true;
            // 
            // btnDeleteProfile
            // 
            this.btnDeleteProfile.Location = new System.Drawing.Point(292, 90);
            this.btnDeleteProfile.Name = "btnDeleteProfile";
            this.btnDeleteProfile.Size = new System.Drawing.Size(54, 23);
            this.btnDeleteProfile.TabIndex = 72;
            this.btnDeleteProfile.Text = "Delete";
            this.btnDeleteProfile.UseVisualStyleBackColor = true;
            this.btnDeleteProfile.Click += new System.EventHandler(this.btnDeleteProfile_Click);
            // 
            // btnEditProfile
            // 
            this.btnEditProfile.Location = new System.Drawing.Point(292, 61);
            this.btnEditProfile.Name = "btnEditProfile";
            this.btnEditProfile.Size = new System.Drawing.Size(54, 23);
            this.btnEditProfile.TabIndex = 71;
            this.btnEditProfile.Text = "Edit";
            this.btnEditProfile.UseVisualStyleBackColor = true;
            this.btnEditProfile.Click += new System.EventHandler(this.btnEditProfile_Click);
            // 
            // numericProfileDecreaseTime
            // 
            this.numericProfileDecreaseTime.Location = new System.Drawing.Point(148, 301);
            this.numericProfileDecreaseTime.Name = "numericProfileDecreaseTime";
            this.numericProfileDecreaseTime.Size = new System.Drawing.Size(55, 20);
            this.numericProfileDecreaseTime.TabIndex = 42;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(14, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(49, 13);
            this.label3.TabIndex = 68;
            this.label3.Text = "Profiles";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(33, 303);
            this.label7.Name = "label7";
            this.label7.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label7.Size = new System.Drawing.Size(111, 13);
            this.label7.TabIndex = 41;
            this.label7.Text = "Profile Decrease Time";
            // 
            // btnAddProfile
            // 
            this.btnAddProfile.Location = new System.Drawing.Point(292, 31);
            this.btnAddProfile.Name = "btnAddProfile";
            this.btnAddProfile.Size = new System.Drawing.Size(54, 24);
            this.btnAddProfile.TabIndex = 70;
            this.btnAddProfile.Text = "Add";
            this.btnAddProfile.UseVisualStyleBackColor = true;
            this.btnAddProfile.Click += new System.EventHandler(this.btnAddProfile_Click);
            // 
            // numericProfileAutoChangeTime
            // 
            this.numericProfileAutoChangeTime.Location = new System.Drawing.Point(148, 275);
            this.numericProfileAutoChangeTime.Name = "numericProfileAutoChangeTime";
            this.numericProfileAutoChangeTime.Size = new System.Drawing.Size(55, 20);
            this.numericProfileAutoChangeTime.TabIndex = 40;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(17, 277);
            this.label6.Name = "label6";
            this.label6.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label6.Size = new System.Drawing.Size(127, 13);
            this.label6.TabIndex = 39;
            this.label6.Text = "Profile Auto Change Time";
            // 
            // numericPreEventBufferDuration
            // 
            this.numericPreEventBufferDuration.Location = new System.Drawing.Point(148, 417);
            this.numericPreEventBufferDuration.Name = "numericPreEventBufferDuration";
            this.numericPreEventBufferDuration.Size = new System.Drawing.Size(51, 20);
            this.numericPreEventBufferDuration.TabIndex = 38;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(60, 419);
            this.label5.Name = "label5";
            this.label5.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label5.Size = new System.Drawing.Size(84, 13);
            this.label5.TabIndex = 37;
            this.label5.Text = "Pre-event Buffer";
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(this.dataServers);
            this.tabPage3.Controls.Add(this.btnDeleteServer);
            this.tabPage3.Controls.Add(this.btnEditServer);
            this.tabPage3.Controls.Add(this.btnAddServer);
            this.tabPage3.Controls.Add(this.label11);
            this.tabPage3.Controls.Add(this.chkRTSPSourcesPermission);
            this.tabPage3.Controls.Add(this.listRTSPSources);
            this.tabPage3.Controls.Add(this.buttonEditRTSPSource);
            this.tabPage3.Controls.Add(this.buttonAddRTSPSource);
            this.tabPage3.Controls.Add(this.buttonDeleteRTSPSource);
            this.tabPage3.Controls.Add(this.label13);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(359, 519);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Servers and RTSP";
            // 
            // dataServers
            // 
            this.dataServers.AllowUserToAddRows = false;
            this.dataServers.AllowUserToDeleteRows = false;
            this.dataServers.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataServers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataServers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Host,
            this.Streamid,
            this.Port,
            this.Encryption});
            this.dataServers.Location = new System.Drawing.Point(4, 32);
            this.dataServers.MultiSelect = false;
            this.dataServers.Name = "dataServers";
            this.dataServers.RowHeadersVisible = false;
            this.dataServers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataServers.Size = new System.Drawing.Size(288, 111);
            this.dataServers.TabIndex = 79;
            this.dataServers.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataServers_CellMouseDoubleClick);
            // 
            // Host
            // 
            this.Host.DataPropertyName = "Host";
            this.Host.HeaderText = "Host";
            this.Host.Name = "Host";
            this.Host.ReadOnly = true;
            this.Host.Width = 180;
            // 
            // Streamid
            // 
            this.Streamid.DataPropertyName = "Streamid";
            this.Streamid.HeaderText = "Encoder ID";
            this.Streamid.Name = "Streamid";
            this.Streamid.ReadOnly = true;
            // 
            // Port
            // 
            this.Port.DataPropertyName = "Port";
            this.Port.HeaderText = "Port";
            this.Port.Name = "Port";
            this.Port.Visible = false;
            // 
            // Encryption
            // 
            this.Encryption.DataPropertyName = "Encryption";
            this.Encryption.HeaderText = "Encryption";
            this.Encryption.Name = "Encryption";
            this.Encryption.Visible = false;
            // 
            // btnDeleteServer
            // 
            this.btnDeleteServer.Location = new System.Drawing.Point(298, 91);
            this.btnDeleteServer.Name = "btnDeleteServer";
            this.btnDeleteServer.Size = new System.Drawing.Size(56, 23);
            this.btnDeleteServer.TabIndex = 78;
            this.btnDeleteServer.Text = "Delete";
            this.btnDeleteServer.UseVisualStyleBackColor = true;
            this.btnDeleteServer.Click += new System.EventHandler(this.btnDeleteServer_Click);
            // 
            // btnEditServer
            // 
            this.btnEditServer.Location = new System.Drawing.Point(298, 62);
            this.btnEditServer.Name = "btnEditServer";
            this.btnEditServer.Size = new System.Drawing.Size(56, 23);
            this.btnEditServer.TabIndex = 77;
            this.btnEditServer.Text = "Edit";
            this.btnEditServer.UseVisualStyleBackColor = true;
            this.btnEditServer.Click += new System.EventHandler(this.btnEditServer_Click);
            // 
            // btnAddServer
            // 
            this.btnAddServer.Location = new System.Drawing.Point(298, 33);
            this.btnAddServer.Name = "btnAddServer";
            this.btnAddServer.Size = new System.Drawing.Size(56, 23);
            this.btnAddServer.TabIndex = 76;
            this.btnAddServer.Text = "Add";
            this.btnAddServer.UseVisualStyleBackColor = true;
            this.btnAddServer.Click += new System.EventHandler(this.btnAddServer_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(7, 14);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(110, 13);
            this.label11.TabIndex = 75;
            this.label11.Text = "Additional Servers";
            // 
            // chkRTSPSourcesPermission
            // 
            this.chkRTSPSourcesPermission.AutoSize = true;
            this.chkRTSPSourcesPermission.Location = new System.Drawing.Point(225, 170);
            this.chkRTSPSourcesPermission.Name = "chkRTSPSourcesPermission";
            this.chkRTSPSourcesPermission.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkRTSPSourcesPermission.Size = new System.Drawing.Size(67, 17);
            this.chkRTSPSourcesPermission.TabIndex = 2;
            this.chkRTSPSourcesPermission.Text = "Editable ";
            this.chkRTSPSourcesPermission.UseVisualStyleBackColor = true;
            // 
            // listRTSPSources
            // 
            this.listRTSPSources.FormattingEnabled = true;
            this.listRTSPSources.Location = new System.Drawing.Point(5, 187);
            this.listRTSPSources.Name = "listRTSPSources";
            this.listRTSPSources.Size = new System.Drawing.Size(287, 82);
            this.listRTSPSources.TabIndex = 62;
            this.listRTSPSources.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listRTSPSources_MouseDoubleClick);
            // 
            // buttonEditRTSPSource
            // 
            this.buttonEditRTSPSource.Location = new System.Drawing.Point(301, 216);
            this.buttonEditRTSPSource.Name = "buttonEditRTSPSource";
            this.buttonEditRTSPSource.Size = new System.Drawing.Size(53, 23);
            this.buttonEditRTSPSource.TabIndex = 64;
            this.buttonEditRTSPSource.Text = "Edit";
            this.buttonEditRTSPSource.UseVisualStyleBackColor = true;
            this.buttonEditRTSPSource.Click += new System.EventHandler(this.buttonEditRTSPSource_Click);
            // 
            // buttonAddRTSPSource
            // 
            this.buttonAddRTSPSource.Location = new System.Drawing.Point(301, 187);
            this.buttonAddRTSPSource.Name = "buttonAddRTSPSource";
            this.buttonAddRTSPSource.Size = new System.Drawing.Size(53, 23);
            this.buttonAddRTSPSource.TabIndex = 63;
            this.buttonAddRTSPSource.Text = "Add";
            this.buttonAddRTSPSource.UseVisualStyleBackColor = true;
            this.buttonAddRTSPSource.Click += new System.EventHandler(this.buttonAddRTSPSource_Click);
            // 
            // buttonDeleteRTSPSource
            // 
            this.buttonDeleteRTSPSource.Location = new System.Drawing.Point(301, 246);
            this.buttonDeleteRTSPSource.Name = "buttonDeleteRTSPSource";
            this.buttonDeleteRTSPSource.Size = new System.Drawing.Size(53, 23);
            this.buttonDeleteRTSPSource.TabIndex = 65;
            this.buttonDeleteRTSPSource.Text = "Delete";
            this.buttonDeleteRTSPSource.UseVisualStyleBackColor = true;
            this.buttonDeleteRTSPSource.Click += new System.EventHandler(this.buttonDeleteRTSPSource_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(5, 171);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(90, 13);
            this.label13.TabIndex = 61;
            this.label13.Text = "RTSP Sources";
            // 
            // btnCopyToAllEncoders
            // 
            this.btnCopyToAllEncoders.Location = new System.Drawing.Point(15, 77);
            this.btnCopyToAllEncoders.Name = "btnCopyToAllEncoders";
            this.btnCopyToAllEncoders.Size = new System.Drawing.Size(135, 23);
            this.btnCopyToAllEncoders.TabIndex = 2;
            this.btnCopyToAllEncoders.Text = "Copy To All...";
            this.toolTip1.SetToolTip(this.btnCopyToAllEncoders, "Reset All Encoders");
            this.btnCopyToAllEncoders.UseVisualStyleBackColor = true;
            this.btnCopyToAllEncoders.Click += new System.EventHandler(this.btnCopyToAllEncoders_Click);
            // 
            // btnResetAllEncoders
            // 
            this.btnResetAllEncoders.Location = new System.Drawing.Point(15, 48);
            this.btnResetAllEncoders.Name = "btnResetAllEncoders";
            this.btnResetAllEncoders.Size = new System.Drawing.Size(135, 23);
            this.btnResetAllEncoders.TabIndex = 1;
            this.btnResetAllEncoders.Text = "Reset All...";
            this.toolTip1.SetToolTip(this.btnResetAllEncoders, "Reset All Encoders");
            this.btnResetAllEncoders.UseVisualStyleBackColor = true;
            this.btnResetAllEncoders.Click += new System.EventHandler(this.btnResetAllEncoders_Click);
            // 
            // btnResetEncoder
            // 
            this.btnResetEncoder.Location = new System.Drawing.Point(15, 19);
            this.btnResetEncoder.Name = "btnResetEncoder";
            this.btnResetEncoder.Size = new System.Drawing.Size(135, 23);
            this.btnResetEncoder.TabIndex = 0;
            this.btnResetEncoder.Text = "Reset";
            this.toolTip1.SetToolTip(this.btnResetEncoder, "Reset");
            this.btnResetEncoder.UseVisualStyleBackColor = true;
            this.btnResetEncoder.Click += new System.EventHandler(this.btnResetEncoder_Click);
            // 
            // chkDeprecated
            // 
            this.chkDeprecated.AutoSize = true;
            this.chkDeprecated.Enabled = false;
            this.chkDeprecated.Location = new System.Drawing.Point(385, 153);
            this.chkDeprecated.Name = "chkDeprecated";
            this.chkDeprecated.Size = new System.Drawing.Size(123, 17);
            this.chkDeprecated.TabIndex = 8;
            this.chkDeprecated.Text = "Legacy Functionality";
            this.chkDeprecated.UseVisualStyleBackColor = true;
            this.chkDeprecated.CheckedChanged += new System.EventHandler(this.chkDeprecated_CheckedChanged);
            // 
            // contextMenuProfiles
            // 
            this.contextMenuProfiles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemMoveUp,
            this.toolStripMenuMoveDown,
            this.editToolStripMenuItem});
            this.contextMenuProfiles.Name = "contextMenuProfiles";
            this.contextMenuProfiles.Size = new System.Drawing.Size(139, 70);
            this.contextMenuProfiles.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuProfiles_ItemClicked);
            // 
            // toolStripMenuItemMoveUp
            // 
            this.toolStripMenuItemMoveUp.Name = "toolStripMenuItemMoveUp";
            this.toolStripMenuItemMoveUp.Size = new System.Drawing.Size(138, 22);
            this.toolStripMenuItemMoveUp.Text = "Move Up";
            // 
            // toolStripMenuMoveDown
            // 
            this.toolStripMenuMoveDown.Name = "toolStripMenuMoveDown";
            this.toolStripMenuMoveDown.Size = new System.Drawing.Size(138, 22);
            this.toolStripMenuMoveDown.Text = "Move Down";
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.editToolStripMenuItem.Text = "Edit";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnResetEncoder);
            this.groupBox1.Controls.Add(this.btnCopyToAllEncoders);
            this.groupBox1.Controls.Add(this.btnResetAllEncoders);
            this.groupBox1.Location = new System.Drawing.Point(385, 34);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(156, 113);
            this.groupBox1.TabIndex = 36;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Reset and Copy";
            // 
            // FormEditMobileEncoderConfig
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(547, 566);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tabControlSettings);
            this.Controls.Add(this.chkDeprecated);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditMobileEncoderConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Mobile Encoder Configuration";
            this.tabControlSettings.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericArchiveMaxSizeMB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataProfiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericProfileDecreaseTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericProfileAutoChangeTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPreEventBufferDuration)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataServers)).EndInit();
            this.contextMenuProfiles.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TabControl tabControlSettings;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.CheckBox chkSendLocation;
        private System.Windows.Forms.CheckBox chkBackgroundMode;
        private System.Windows.Forms.CheckBox chkLiveVideo;
        private System.Windows.Forms.CheckBox chkLiveAudio;
        private System.Windows.Forms.CheckBox chkH265;
        private System.Windows.Forms.CheckBox chkDateTimeOverlay;
        private System.Windows.Forms.CheckBox chkAutoConnect;
        private System.Windows.Forms.CheckBox chkArchiveAudio;
        private System.Windows.Forms.CheckBox chkPreEventBuffer;
        private System.Windows.Forms.CheckBox chkPTTAudio;
        private System.Windows.Forms.CheckBox chkBTMic;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ComboBox cmbDefaultVideoSource;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panelThemeSwatch;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numericProfileDecreaseTime;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numericProfileAutoChangeTime;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericPreEventBufferDuration;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbLayout;
        private System.Windows.Forms.Label labelLayout;
        private System.Windows.Forms.ComboBox cmbRecordingSelection;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button buttonDeleteRTSPSource;
        private System.Windows.Forms.Button buttonEditRTSPSource;
        private System.Windows.Forms.Button buttonAddRTSPSource;
        private System.Windows.Forms.ListBox listRTSPSources;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.CheckBox chkRTSPSourcesPermission;
        private System.Windows.Forms.CheckBox chkTimeDateOverlayPermission;
        private System.Windows.Forms.CheckBox chkAutoConnectPermission;
        private System.Windows.Forms.CheckBox chkLiveVideoPermission;
        private System.Windows.Forms.CheckBox chkLiveAudioPermission;
        private System.Windows.Forms.CheckBox chkPTTAudioPermission;
        private System.Windows.Forms.CheckBox chkBTMicPermission;
        private System.Windows.Forms.CheckBox chkRecordingPermission;
        private System.Windows.Forms.CheckBox chkSendLocationPermission;
        private System.Windows.Forms.CheckBox chkAutoIncrementProfilePermission;
        private System.Windows.Forms.CheckBox chkAutoChangeProfilePermission;
        private System.Windows.Forms.CheckBox chkResetProfilesPermission;
        private System.Windows.Forms.CheckBox chkProfileEditingPermission;
        private System.Windows.Forms.Button btnCopyToAllEncoders;
        private System.Windows.Forms.Button btnResetAllEncoders;
        private System.Windows.Forms.Button btnResetEncoder;
        private System.Windows.Forms.Button btnDeleteProfile;
        private System.Windows.Forms.Button btnEditProfile;
        private System.Windows.Forms.Button btnAddProfile;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkDefaultTorch;
        private System.Windows.Forms.CheckBox chkDefaultAutoFocus;
        private System.Windows.Forms.CheckBox chkDefaultMacro;
        private System.Windows.Forms.CheckBox chkDefaultFocus;
        private System.Windows.Forms.NumericUpDown numericArchiveMaxSizeMB;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dataServers;
        private System.Windows.Forms.Button btnDeleteServer;
        private System.Windows.Forms.Button btnEditServer;
        private System.Windows.Forms.Button btnAddServer;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.CheckBox chkDeprecated;
        private System.Windows.Forms.ContextMenuStrip contextMenuProfiles;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMoveUp;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuMoveDown;
        private System.Windows.Forms.DataGridView dataProfiles;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Default;
        private System.Windows.Forms.DataGridViewTextBoxColumn Profile;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn Host;
        private System.Windows.Forms.DataGridViewTextBoxColumn Streamid;
        private System.Windows.Forms.DataGridViewTextBoxColumn Port;
        private System.Windows.Forms.DataGridViewTextBoxColumn Encryption;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
