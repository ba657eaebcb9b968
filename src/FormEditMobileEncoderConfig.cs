/*
 * Edits one mobile encoder's configuration XML in a modal dialog. UpdateUIFromData parses the XML
 * through a fresh config helper into the controls and two binding lists. UpdateFromUIToXmlString
 * goes the other way: it re-imports the current XML, overwrites it with the control values and
 * regenerates the string that MobileApplictionConfigXml exposes. Profiles, extra servers and RTSP
 * sources are edited through sub-dialogs that check for duplicates and limits, and profiles can be
 * reordered by context menu or by drag-and-drop. The reset-all and copy buttons fetch the encoder
 * list over the service client and push XML to the chosen mobile-licence encoders, one call per
 * encoder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Melledor.StreamingServer.Comms.WCF;
using StreamingServerServiceWCFInterface;

namespace StreamingServerServiceConfigurationToolWCF
{
    public partial class FormEditMobileEncoderConfig : Form
    {
        /// <summary>
        /// The encoder being edited. In this form it is used only to leave that encoder out of the
        /// copy targets, matched by Guid; when it is null, no encoder is left out.
        /// </summary>
        private Stream _stream = null;
        /// <summary>
        /// Read by the caller after the dialog closes. Reset, Reset All and Copy To All replace the
        /// backing field straight away, so their changes remain here even if the dialog is then
        /// cancelled.
        /// </summary>
        public string MobileApplictionConfigXml
        { get { return _mobileApplictionConfigXml; } }
        /// <summary>
        /// Starts as the XML passed to the constructor and is replaced only by
        /// UpdateFromUIToXmlString and the two reset handlers.
        /// </summary>
        private string _mobileApplictionConfigXml = "";

        /// <summary>
        /// Service channel for the GetEncoders and UpdateEncoder calls made by the reset-all and
        /// copy buttons.
        /// </summary>
        private StreamingServerServiceWCFInterface.IStreamingServerServiceWCFInterface _wcfServiceClient = null;

        /// <summary>
        /// Data source of the servers grid. Its order becomes the saved server order, and edits
        /// replace whole elements rather than changing them in place.
        /// </summary>
        private BindingList<Melledor.StreamingServer.Common.EncoderServer> _encoderServers = new BindingList<Melledor.StreamingServer.Common.EncoderServer>();
        /// <summary>
        /// Data source of the profiles grid. List order is the saved profile order, and each item
        /// carries the Default flag that picks the default profile by name on save.
        /// </summary>
        private BindingList<UIProfileDefinition> _encoderProfiles = new BindingList<UIProfileDefinition>();

        /// <summary>
        /// Drag state: the row pressed at the start of a drag, or -1 when no drag is armed.
        /// DragDrop uses it as the source position in _encoderProfiles.
        /// </summary>
        private int _rowIndexFromMouseDown = -1;
        /// <summary>
        /// The grid row handed to DoDragDrop as the drag data.
        /// </summary>
        private DataGridViewRow _selectedProfileRow = null;
        /// <summary>
        /// Where the press happened, in cell coordinates; CellMouseMove measures the drag threshold
        /// from this point.
        /// </summary>
        private Point _cellPressedPoint = new Point(-1, -1);
        /// <summary>
        /// Set only by a valid left press in CellMouseDown and cleared on release or once a drag
        /// starts, so each press starts at most one drag.
        /// </summary>
        private bool _cellIsPressed = false;

        /// <summary>
        /// The caller supplies the XML to edit, the encoder it belongs to and a connected service
        /// client.
        /// </summary>
        internal FormEditMobileEncoderConfig(string mobileApplictionConfigXml, Stream stream, StreamingServerServiceWCFInterface.IStreamingServerServiceWCFInterface wcfServiceClient)
        {
            // Must run first, because every line below uses controls that it creates.
            InitializeComponent();
            // Stored before UpdateUIFromData runs at the end, which reads this field.
            _mobileApplictionConfigXml = mobileApplictionConfigXml;
            _stream = stream;
            _wcfServiceClient = wcfServiceClient;
            // A NumericUpDown throws if Value is set above its Maximum, which defaults to 100.
            // Raising the four maximums lets any stored number load, for example a profile change
            // time of 300.
            this.numericArchiveMaxSizeMB.Maximum = decimal.MaxValue;
            this.numericPreEventBufferDuration.Maximum = decimal.MaxValue;
            this.numericProfileAutoChangeTime.Maximum = decimal.MaxValue;
            this.numericProfileDecreaseTime.Maximum = decimal.MaxValue;

            // Binding before the lists are filled lets the grids pick up rows as UpdateUIFromData
            // adds them.
            dataServers.DataSource = _encoderServers;            
            dataProfiles.DataSource = _encoderProfiles;

            // Sets the first Enabled state of the legacy controls. The handler ignores its
            // arguments, so nulls are fine here.
            chkDeprecated_CheckedChanged(null, null);
            // Fills every control from the XML passed in.
            UpdateUIFromData();
        }

        /// <summary>
        /// Rebuilds all controls and lists from _mobileApplictionConfigXml, discarding anything
        /// typed into the form since. It is called from the constructor, from Reset and from Reset
        /// All.
        /// </summary>
        public void UpdateUIFromData()
        {
            Melledor.StreamingServer.Common.MobileEncoderConfigHelper configData = new Melledor.StreamingServer.Common.MobileEncoderConfigHelper();
            // A new helper each time, so nothing carries over between loads.
            configData.ImportConfigFromXml(_mobileApplictionConfigXml);

            chkBTMic.Checked = configData.BTMic;
            chkPTTAudio.Checked = configData.PTTAudio;
            chkPreEventBuffer.Checked = configData.PreeventBuffer;
            chkArchiveAudio.Checked = configData.ArchiveAudio;
            // The stored value is divided by 1000 for display and multiplied back on save. For
            // example, 5000 shows as 5.
            numericArchiveMaxSizeMB.Value = (decimal)configData.Archivemaxsize / 1000;
            // An exact zero shows as 1, so saving without touching the control writes 1000 rather
            // than 0.
            if (numericArchiveMaxSizeMB.Value == 0)
                numericArchiveMaxSizeMB.Value = 1;

            // Both lists are emptied first so a reload replaces the rows instead of adding to
            // them.
            _encoderServers.Clear();
            _encoderProfiles.Clear();
            bool foundDefault = false;
            // Each stored profile becomes a ProfileDefinition wrapped with a Default flag. A
            // profile is marked default when its name equals DefaultProfile exactly; the string
            // comparison is case-sensitive.
            for (int profileItem = 0; profileItem < configData.Profiles.ProfileList.Count; profileItem++)
            {
                Melledor.StreamingServer.Common.Profile dataProfile = configData.Profiles.ProfileList[profileItem];
                ProfileDefinition def = new ProfileDefinition(dataProfile.Name, dataProfile.Frames, dataProfile.Bitrate, dataProfile.Resolution);
                UIProfileDefinition uiDef = new UIProfileDefinition();
                uiDef.Profile = def;
                if (def.Name == configData.DefaultProfile)
                {
                    uiDef.Default = true;
                    foundDefault = true;
                }
                _encoderProfiles.Add(uiDef);
            }
            //If no default then make top one default
            if (!foundDefault && _encoderProfiles.Count > 0)
            {
                // Covers, for example, a DefaultProfile naming a profile that is no longer in the
                // list. With an empty list, no profile is marked.
                _encoderProfiles[0].Default = true;
            }
            // Repaints the grid so the Default ticks set above are drawn.
            dataProfiles.Refresh();

            chkAutoConnect.Checked = configData.AutoConnect;
            chkDateTimeOverlay.Checked = configData.DateTimeOverlay;
            chkH265.Checked = configData.H265;
            chkLiveAudio.Checked = configData.LiveAudio;
            chkLiveVideo.Checked = configData.LiveVideo;
            chkBackgroundMode.Checked = configData.Backgroundmode;
            chkSendLocation.Checked = configData.Sendlocation;
            // Item order must match the stored numbers, because SelectedIndex is both what is
            // loaded here and what is saved.
            cmbLayout.Items.Clear();
            cmbLayout.Items.Add(new UIComboItem(0, "Landscape"));
            cmbLayout.Items.Add(new UIComboItem(1, "Landscape - Left Handed"));
            cmbLayout.Items.Add(new UIComboItem(2, "Portrait"));
            // Out-of-range values fall back to the first item. For example, a stored Layout of 5
            // or -1 selects Landscape.
            if (configData.Layout > -1 && configData.Layout < cmbLayout.Items.Count)
                cmbLayout.SelectedIndex = configData.Layout;
            else
                cmbLayout.SelectedIndex = 0;
            // Copied across with no scaling, unlike the archive size. The raised maximums from the
            // constructor allow large values.
            numericPreEventBufferDuration.Value = configData.PreeventBufferDuration;
            numericProfileAutoChangeTime.Value = configData.ProfileAutoChangeTime;
            numericProfileDecreaseTime.Value = configData.ProfileDecreaseTime;

            // Rebuilt from the four channels held by the helper, including alpha.
            // UpdateFromUIToXmlString writes them back one channel at a time.
            Color color = Color.FromArgb(configData.Themecolour.A, configData.Themecolour.R, configData.Themecolour.G, configData.Themecolour.B);

            panelThemeSwatch.BackColor = color;
            // Indices 0 to 3 are the stored Videosource values; for example, a stored 3 selects
            // USB and anything outside 0 to 3 selects Back.
            cmbDefaultVideoSource.Items.Clear();
            cmbDefaultVideoSource.Items.Add(new UIComboItem(0, "Back"));
            cmbDefaultVideoSource.Items.Add(new UIComboItem(1, "Front"));
            cmbDefaultVideoSource.Items.Add(new UIComboItem(2, "RTSP"));
            cmbDefaultVideoSource.Items.Add(new UIComboItem(3, "USB"));
            if (configData.Videosource > -1 && configData.Videosource < cmbDefaultVideoSource.Items.Count)
                cmbDefaultVideoSource.SelectedIndex = configData.Videosource;
            else
                cmbDefaultVideoSource.SelectedIndex = 0;

            chkDefaultFocus.Checked = configData.Defaultfocus;
            chkDefaultMacro.Checked = configData.Defaultmacro;
            chkDefaultAutoFocus.Checked = configData.Defaultautofocus;
            chkDefaultTorch.Checked = configData.Defaulttorch;

            // Same rule as the other combos: the position is the stored number, and an unknown
            // value selects Not Allowed.
            cmbRecordingSelection.Items.Clear();
            cmbRecordingSelection.Items.Add(new UIComboItem(0, "Not Allowed"));
            cmbRecordingSelection.Items.Add(new UIComboItem(1, "User / Client Controlled"));
            cmbRecordingSelection.Items.Add(new UIComboItem(2, "Always On"));
            if (configData.RecordingSelection > -1 && configData.RecordingSelection < cmbRecordingSelection.Items.Count)
                cmbRecordingSelection.SelectedIndex = configData.RecordingSelection;
            else
                cmbRecordingSelection.SelectedIndex = 0;

            // The server objects from the helper are added to the grid list as they are.
            _encoderServers.Clear();
            for (int appServerItem = 0; appServerItem < configData.Servers.ServerList.Count; appServerItem++)
            {
                Melledor.StreamingServer.Common.EncoderServer dataEncoderServer = configData.Servers.ServerList[appServerItem];
                _encoderServers.Add(dataEncoderServer);
            }      
            dataServers.Refresh();

            // Each source is added as an item, and the ListBox draws it using the object's
            // ToString text.
            listRTSPSources.Items.Clear();
            for (int rtspSourceItem = 0; rtspSourceItem < configData.Rtspsources.Sources.Count; rtspSourceItem++)
            {
                Melledor.StreamingServer.Common.RTSPSource rtspSource = configData.Rtspsources.Sources[rtspSourceItem];
                listRTSPSources.Items.Add(rtspSource); 
            }

            // The permission boxes are the ticks in the Editable columns of the first two tabs and
            // beside the RTSP list.
            chkRTSPSourcesPermission.Checked = configData.RtspSourcesPermission;
            chkTimeDateOverlayPermission.Checked = configData.TimeDateOverlayPermission;
            chkAutoConnectPermission.Checked = configData.AutoConnectPermission;
            chkLiveVideoPermission.Checked = configData.LiveVideoPermission;
            chkLiveAudioPermission.Checked = configData.LiveAudioPermission;
            chkPTTAudioPermission.Checked = configData.PTTAudioPermission;
            chkBTMicPermission.Checked = configData.BluetoothMicPermission;
            chkRecordingPermission.Checked = configData.RecordingPermission;
            chkSendLocationPermission.Checked = configData.SendLocationPermission;
            chkAutoIncrementProfilePermission.Checked = configData.AutoIncrementProfilePermission;
            chkAutoChangeProfilePermission.Checked = configData.AutoChangeProfilePermission;
            chkResetProfilesPermission.Checked = configData.ResetProfilesPermission;
            chkProfileEditingPermission.Checked = configData.ProfileEditingPermission;
        }

        /// <summary>
        /// The designer gives this button DialogResult.Cancel, so a click closes the dialog without
        /// calling UpdateFromUIToXmlString.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Closes with OK only when the profile list is empty or one profile is marked default.
        /// Otherwise the form stays open with a prompt.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //Check we have a default profile 1st
            bool foundDefaultProfile = false;
            for (int i = 0; i < _encoderProfiles.Count; i++)
            {
                if (_encoderProfiles[i].Default)
                {
                    foundDefaultProfile = true;
                    break;
                }
            }
            if (!foundDefaultProfile && _encoderProfiles.Count > 0)
            {
                MessageBox.Show("Please select default profile", "Profiles", MessageBoxButtons.OK);
                // Returning before DialogResult is set leaves the dialog open so a default can be
                // chosen.
                return;
            }
            // The XML is written before DialogResult is set, so the caller reading
            // MobileApplictionConfigXml after ShowDialog returns sees the new value.
            UpdateFromUIToXmlString();
            // Setting DialogResult on a modal form closes it. This also handles Enter, since btnOK
            // is the AcceptButton and has no DialogResult of its own.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Builds the output from the current XML plus the control values. Used by OK and by Copy
        /// To All.
        /// </summary>
        private void UpdateFromUIToXmlString()
        {
            Melledor.StreamingServer.Common.MobileEncoderConfigHelper configData = new Melledor.StreamingServer.Common.MobileEncoderConfigHelper();
            // Starting from the imported XML keeps any helper value this method does not assign.
            configData.ImportConfigFromXml(_mobileApplictionConfigXml);

            configData.BTMic = chkBTMic.Checked;
            configData.PTTAudio = chkPTTAudio.Checked;
            configData.PreeventBuffer = chkPreEventBuffer.Checked;
            configData.ArchiveAudio = chkArchiveAudio.Checked;
            // The cast applies to Value before the multiplication, so any fraction is dropped
            // first; for example, 5 becomes 5000.
            configData.Archivemaxsize = (int)numericArchiveMaxSizeMB.Value * 1000; //no need to claim 1024 for legacy

            //Profiles - Note need to store off the default profile
            string defaultProfileName = "";
            // The list is cleared and rebuilt in grid order, so deletions, moves and drags all
            // take effect in the saved list.
            configData.Profiles.ProfileList.Clear();
            for (int i = 0; i < _encoderProfiles.Count; i++)
            {
                UIProfileDefinition uiProfile = _encoderProfiles[i];
                if (uiProfile != null)
                {
                    // CellMouseClick keeps at most one profile marked. If none is marked, which
                    // only Copy To All lets through, an empty name is saved.
                    if (uiProfile.Default)
                        defaultProfileName = uiProfile.Profile.Name;

                    // A new data profile is built from the UI copy, carrying over only name,
                    // bitrate, frames and resolution.
                    Melledor.StreamingServer.Common.Profile dataProfile = new Melledor.StreamingServer.Common.Profile();
                    dataProfile.Name = uiProfile.Profile.Name;
                    dataProfile.Bitrate = uiProfile.Profile.BitRate;
                    dataProfile.Frames = uiProfile.Profile.FramesPerSecond;
                    dataProfile.Resolution = uiProfile.Profile.Resolution;
                    configData.Profiles.ProfileList.Add(dataProfile);
                }
            }
            configData.DefaultProfile = defaultProfileName;


            configData.AutoConnect = chkAutoConnect.Checked;
            configData.DateTimeOverlay = chkDateTimeOverlay.Checked;
            configData.H265 = chkH265.Checked;
            configData.LiveAudio = chkLiveAudio.Checked;
            configData.LiveVideo = chkLiveVideo.Checked;
            configData.Backgroundmode = chkBackgroundMode.Checked;
            configData.Sendlocation = chkSendLocation.Checked;
            // Every combo had a selection set during load, so these indices stay in the range of
            // their item lists.
            configData.Layout = cmbLayout.SelectedIndex;
            configData.PreeventBufferDuration = (int)numericPreEventBufferDuration.Value;
            configData.ProfileAutoChangeTime = (int)numericProfileAutoChangeTime.Value;
            configData.ProfileDecreaseTime = (int)numericProfileDecreaseTime.Value;
            // The swatch's BackColor is the only store for the theme colour. The colour dialog on
            // double-click is what changes it.
            configData.Themecolour.R = panelThemeSwatch.BackColor.R;
            configData.Themecolour.G = panelThemeSwatch.BackColor.G;
            configData.Themecolour.B = panelThemeSwatch.BackColor.B;
            configData.Themecolour.A = panelThemeSwatch.BackColor.A;
            configData.Videosource = cmbDefaultVideoSource.SelectedIndex;
            configData.Defaultfocus = chkDefaultFocus.Checked;
            configData.Defaultmacro = chkDefaultMacro.Checked;
            configData.Defaultautofocus = chkDefaultAutoFocus.Checked;
            configData.Defaulttorch = chkDefaultTorch.Checked;

            configData.RecordingSelection = cmbRecordingSelection.SelectedIndex;

            // Each row becomes a new EncoderServer with only Host, Port, Streamid and Encryption
            // copied across.
            configData.Servers.ServerList.Clear();
            for (int i = 0; i < _encoderServers.Count; i++)
            {
                Melledor.StreamingServer.Common.EncoderServer encoderServer = _encoderServers[i];
                if (encoderServer != null)
                {
                    Melledor.StreamingServer.Common.EncoderServer dataEncoderServer = new Melledor.StreamingServer.Common.EncoderServer();
                    dataEncoderServer.Host = encoderServer.Host;
                    dataEncoderServer.Port = encoderServer.Port;
                    dataEncoderServer.Streamid = encoderServer.Streamid;
                    dataEncoderServer.Encryption = encoderServer.Encryption;
                    configData.Servers.ServerList.Add(dataEncoderServer);
                }
            }

            // The ListBox items themselves are placed in the config; items that are not RTSPSource
            // objects are skipped.
            configData.Rtspsources.Sources.Clear();
            for (int i = 0; i < listRTSPSources.Items.Count; i++)
            {
                Melledor.StreamingServer.Common.RTSPSource rtspSource = listRTSPSources.Items[i] as Melledor.StreamingServer.Common.RTSPSource;
                if (rtspSource != null)
                {
                    configData.Rtspsources.Sources.Add(rtspSource);
                }
            }


            configData.RtspSourcesPermission = chkRTSPSourcesPermission.Checked;
            configData.TimeDateOverlayPermission = chkTimeDateOverlayPermission.Checked;
            configData.AutoConnectPermission = chkAutoConnectPermission.Checked;
            configData.LiveVideoPermission = chkLiveVideoPermission.Checked;
            configData.LiveAudioPermission = chkLiveAudioPermission.Checked;
            configData.PTTAudioPermission = chkPTTAudioPermission.Checked;
            configData.BluetoothMicPermission = chkBTMicPermission.Checked;
            configData.RecordingPermission = chkRecordingPermission.Checked;
            configData.SendLocationPermission = chkSendLocationPermission.Checked;
            configData.AutoIncrementProfilePermission = chkAutoIncrementProfilePermission.Checked;
            configData.AutoChangeProfilePermission = chkAutoChangeProfilePermission.Checked;
            //miss out reset profiles as this is always false
            configData.ProfileEditingPermission = chkProfileEditingPermission.Checked;

            // The field changes only here. ResetProfilesPermission is never assigned above, so it
            // keeps the value from the imported XML.
            this._mobileApplictionConfigXml = configData.GenerateConfigXml();
        }

        /// <summary>
        /// Adds a profile through the profile dialog, with a limit of seven: the check refuses the
        /// add once seven exist.
        /// </summary>
        private void btnAddProfile_Click(object sender, EventArgs e)
        {
            if (_encoderProfiles.Count >= 7)
            {
                MessageBox.Show("Cannot add another profile as too many added already", "Profile", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The arguments are only the dialog's starting values, which the user edits before
            // confirming.
            FormMobileEncoderProfile frm = new FormMobileEncoderProfile("new profile", 6, 100, "325*288");
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The cancel path leaves the list untouched.
                ProfileDefinition profile = new ProfileDefinition(frm.ProfileName, frm.Frames, frm.Bitrate, frm.Resolution);
                //Check its unique name
                for (int i = 0; i < _encoderProfiles.Count; i++)
                {
                    UIProfileDefinition existing = _encoderProfiles[i];
                    // Names are compared with ==, which is case-sensitive, so for example "Low"
                    // and "low" can both exist.
                    if (existing != null && existing.Profile.Name == profile.Name)
                    {
                        MessageBox.Show("Cannot add profile as one with this name already exists", "Profile", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                // Default is not set here. Making the new profile the default is still a click in
                // the Default column.
                UIProfileDefinition uiProfile = new UIProfileDefinition();
                uiProfile.Profile = profile;
                _encoderProfiles.Add(uiProfile);
                dataProfiles.Refresh();
            }
        }

        /// <summary>
        /// Edits the selected row. Its bound item is found in _encoderProfiles by reference with
        /// IndexOf.
        /// </summary>
        private void btnEditProfile_Click(object sender, EventArgs e)
        {
            if (dataProfiles.SelectedRows.Count < 1)
            {
                MessageBox.Show("Please select a profile", "No profile selected", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // With FullRowSelect and MultiSelect off, at most one row is selected.
            UIProfileDefinition uiProfile = dataProfiles.SelectedRows[0].DataBoundItem as UIProfileDefinition;
            if (uiProfile == null)
                return;

            int index = this._encoderProfiles.IndexOf(uiProfile);
            // Shared with the double-click handler and the Edit item of the context menu.
            EditProfile(index);
        }

        /// <summary>
        /// Opens the profile dialog on the profile at index. On OK it builds a new
        /// UIProfileDefinition that keeps the old Default flag. The replacement is refused if
        /// another profile already uses the new name.
        /// </summary>
        private void EditProfile(int index)
        {
            UIProfileDefinition uiProfile = _encoderProfiles[index];
            if (uiProfile == null)
                return;

            FormMobileEncoderProfile frm = new FormMobileEncoderProfile(uiProfile.Profile.Name, uiProfile.Profile.FramesPerSecond, uiProfile.Profile.BitRate, uiProfile.Profile.DisplayResolution);
            // Owner ties the sub-dialog to this form.
            frm.Owner = this;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                ProfileDefinition profile = new ProfileDefinition(frm.ProfileName, frm.Frames, frm.Bitrate, frm.Resolution, true);

                UIProfileDefinition updateUiProfile = new UIProfileDefinition();
                // Keeps the default marker on the edited profile even if it was renamed, because
                // DefaultProfile is resolved by name only on save.
                updateUiProfile.Default = uiProfile.Default;
                updateUiProfile.Profile = profile;
              
                //Make sure no other profile has this name
                for (int i = 0; i < _encoderProfiles.Count; i++)
                {
                    UIProfileDefinition existing = _encoderProfiles[i];
                    // Skipping index itself lets a profile be saved with its name unchanged.
                    if (existing != null && i != index && existing.Profile.Name == updateUiProfile.Profile.Name)
                    {
                        MessageBox.Show("Cannot add profile as one with this name already exists", "Profile", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                // Replacing the element, rather than changing the old one, makes the BindingList
                // report the change to the grid.
                _encoderProfiles[index] = updateUiProfile;
                dataProfiles.Refresh();
            }
        }

        /// <summary>
        /// Deletes the selected profile after a Yes confirmation. Deleting the default leaves no
        /// default, and OK will then ask for one.
        /// </summary>
        private void btnDeleteProfile_Click(object sender, EventArgs e)
        {
            if (dataProfiles.SelectedRows.Count < 1)
            {
                MessageBox.Show("Please select a profile", "No profile selected", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            UIProfileDefinition uiProfile = dataProfiles.SelectedRows[0].DataBoundItem as UIProfileDefinition;
            if (uiProfile == null)
                return;

            int index = this._encoderProfiles.IndexOf(uiProfile);
            if (MessageBox.Show("Are you sure you want to delete this profile?", "Profiles", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            this._encoderProfiles.RemoveAt(index);
            dataProfiles.Refresh();
        }

        /// <summary>
        /// Adds a server after checking it against the existing rows. The dialog starts blank with
        /// port 8000.
        /// </summary>
        private void btnAddServer_Click(object sender, EventArgs e)
        {
            FormMobileEncoderServer frm = new FormMobileEncoderServer("", "", 8000, 0);
            frm.Owner = this;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Melledor.StreamingServer.Common.EncoderServer encoderServer = new Melledor.StreamingServer.Common.EncoderServer();
                encoderServer.Host = frm.Host;
                encoderServer.Streamid = frm.StreamID;
                encoderServer.Port = frm.Port;
                encoderServer.Encryption = frm.Encryption;
                //Make sure no other server matches this one
                foreach(Melledor.StreamingServer.Common.EncoderServer existing in _encoderServers)
                {
                    // A server is a duplicate only when all four fields match. For example, the
                    // same host and encoder ID on a different port is accepted.
                    if (existing != null && encoderServer.Host == existing.Host && encoderServer.Streamid ==  existing.Streamid && encoderServer.Port == existing.Port && encoderServer.Encryption == existing.Encryption)
                    {
                        MessageBox.Show("Could not add as matching existing server already exists", "Encoder Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                }
                // The new row appears last, so it is also last in the saved server list.
                _encoderServers.Add(encoderServer);
                dataServers.Refresh();
            }
        }

        /// <summary>
        /// Edits the selected server row.
        /// </summary>
        private void btnEditServer_Click(object sender, EventArgs e)
        {
            if (dataServers.SelectedRows.Count == 0)
            {
                MessageBox.Show("Please select a server", "No server selected", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The row index is used directly as the position in _encoderServers.
            int selectedIndex = dataServers.SelectedRows[0].Index;
            EditServers(selectedIndex);
        }

        private void dataServers_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Double-clicking the header gives RowIndex -1, which is ignored.
            if (e.RowIndex < 0 || e.RowIndex > _encoderServers.Count - 1)
                return;
            EditServers(e.RowIndex);
        }

        /// <summary>
        /// Replaces the server at index with a new object built from the dialog. The duplicate
        /// check skips index, so saving with no changes passes.
        /// </summary>
        private void EditServers(int index)
        {
            Melledor.StreamingServer.Common.EncoderServer editing = _encoderServers[index];
            if (editing == null)
                return;
            FormMobileEncoderServer frm = new FormMobileEncoderServer(editing.Host, editing.Streamid, editing.Port, editing.Encryption);
            // Cancelling the dialog leaves the row as it was.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Melledor.StreamingServer.Common.EncoderServer encoderServer = new Melledor.StreamingServer.Common.EncoderServer();
                encoderServer.Host = frm.Host;
                encoderServer.Streamid = frm.StreamID;
                encoderServer.Port = frm.Port;
                encoderServer.Encryption = frm.Encryption;
                //Make sure no other server matches this one
                for(int i = 0; i < _encoderServers.Count; i++)
                {
                    Melledor.StreamingServer.Common.EncoderServer existing = _encoderServers[i];
                    if (existing != null && i != index && encoderServer.Host == existing.Host && encoderServer.Streamid == existing.Streamid && encoderServer.Port == existing.Port && encoderServer.Encryption == existing.Encryption)
                    {
                        MessageBox.Show("Could not add as matching existing server already exists", "Encoder Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                }
                _encoderServers[index] = encoderServer;
                dataServers.Refresh();
            }
        }

        /// <summary>
        /// Removes the selected server row after a Yes confirmation, again using the row index as
        /// the list position.
        /// </summary>
        private void btnDeleteServer_Click(object sender, EventArgs e)
        {
            if (dataServers.SelectedRows.Count == 0)
            {
                MessageBox.Show("Please select a server", "No server selected", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            int selectedIndex = dataServers.SelectedRows[0].Index;
            if (MessageBox.Show("Are you sure you want to delete this server?", "Servers", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            _encoderServers.RemoveAt(selectedIndex);
            dataServers.Refresh();
        }

        /// <summary>
        /// Adds an RTSP source. Two sources is the cap, so a third is refused before the dialog
        /// opens.
        /// </summary>
        private void buttonAddRTSPSource_Click(object sender, EventArgs e)
        {
            if (listRTSPSources.Items.Count >= 2)
            {
                MessageBox.Show("Cannot add another RTSP source, maximum number already been added", "RTSP Source", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            FormEditMobileEncoderRTSPSource frm = new FormEditMobileEncoderRTSPSource("",1);
            frm.Owner = this;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Melledor.StreamingServer.Common.RTSPSource rtspSource = new Melledor.StreamingServer.Common.RTSPSource();
                rtspSource.Address = frm.Address;
                rtspSource.Transport = frm.Transport;
                //Make sure no other RTSP Source has this name
                foreach (object existingObject in listRTSPSources.Items)
                {
                    Melledor.StreamingServer.Common.RTSPSource existing = existingObject as Melledor.StreamingServer.Common.RTSPSource;
                    // Duplicates are judged by Address alone, so the same address with a different
                    // transport is still refused.
                    if (existing != null && existing.Address == rtspSource.Address)
                    {
                        MessageBox.Show("Could not add as matching RTSP source already exists", "RTSP Source", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                }
                // Added straight to the ListBox, which is the only store of sources until the save
                // reads them back.
                listRTSPSources.Items.Add(rtspSource);
            }
        }

        /// <summary>
        /// Edits the highlighted source; -1 means nothing is selected.
        /// </summary>
        private void buttonEditRTSPSource_Click(object sender, EventArgs e)
        {
            int index = listRTSPSources.SelectedIndex;
            if (index < 0)
            {
                MessageBox.Show("Please select a RTSP Source", "No RTSP source selected", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            EditRTSPSource(index);
        }

        private void listRTSPSources_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Uses the highlighted item rather than the click position, so a double-click on empty
            // space re-edits the current selection, if there is one.
            int index = listRTSPSources.SelectedIndex;
            if (index < 0)
                return;
            EditRTSPSource(index);
        }

        /// <summary>
        /// Replaces the source at index with a new one from the dialog, refusing an address already
        /// used by another item.
        /// </summary>
        private void EditRTSPSource(int index)
        {
            Melledor.StreamingServer.Common.RTSPSource editing = listRTSPSources.Items[index] as Melledor.StreamingServer.Common.RTSPSource;
            if (editing == null)
                return;
            FormEditMobileEncoderRTSPSource frm = new FormEditMobileEncoderRTSPSource(editing.Address, editing.Transport);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Melledor.StreamingServer.Common.RTSPSource rtspSource = new Melledor.StreamingServer.Common.RTSPSource();
                rtspSource.Address = frm.Address;
                rtspSource.Transport = frm.Transport;
                //Make sure no other RTSP Source has this address
                for (int i = 0; i < listRTSPSources.Items.Count; i++)
                {
                    Melledor.StreamingServer.Common.RTSPSource existing = listRTSPSources.Items[i] as Melledor.StreamingServer.Common.RTSPSource;
                    if (existing != null && i != index && rtspSource.Address == existing.Address)
                    {
                        MessageBox.Show("Could not add as matching existing RTSP Source already exists", "RTSP Source", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                }
                // Assigning the item slot makes the ListBox redraw that entry with the new
                // object's text.
                listRTSPSources.Items[index] = rtspSource;
            }
        }

        /// <summary>
        /// Removes the highlighted source after a Yes confirmation.
        /// </summary>
        private void buttonDeleteRTSPSource_Click(object sender, EventArgs e)
        {
            int index = listRTSPSources.SelectedIndex;
            if (index < 0)
            {
                MessageBox.Show("Please select a RTSP Source", "No RTSP Source selected", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (MessageBox.Show("Are you sure you want to delete this RTSP Source?", "RTSP Source", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            listRTSPSources.Items.RemoveAt(index);
        }

        /// <summary>
        /// Asks for OK, then clears the XML and reloads the controls from it. Nothing is sent to
        /// the server, and the cleared field is what the caller will read back.
        /// </summary>
        private void btnResetEncoder_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to reset the encoder to its default settings?", "Reset Encoder", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;
            _mobileApplictionConfigXml = "";
            UpdateUIFromData();
        }

        /// <summary>
        /// Offers only encoders with a mobile licence type, including the one being edited. Each
        /// selected encoder gets its own UpdateEncoder call. A refused update or an exception
        /// partway through stops the loop with the earlier encoders already updated.
        /// </summary>
        private void btnResetAllEncoders_Click(object sender, EventArgs e)
        {
            try
            {
                // The reset XML is generated once from an empty import and the same string is sent
                // to every selected encoder.
                Melledor.StreamingServer.Common.MobileEncoderConfigHelper configData = new Melledor.StreamingServer.Common.MobileEncoderConfigHelper();
                configData.ImportConfigFromXml("");
                string xml = configData.GenerateConfigXml();
                List<Stream> encoders = null;
                // The request payload is empty. A reply's status is carried in MessageVersion, and
                // Reply.Success means Data holds the serialized list.
                WCFCommsMessage reply = _wcfServiceClient.GenericCall(new WCFCommsMessage((int)CommsCallType.GetEncoders, WCFCommsMessage.csMessageVersion, new byte[] { }, Program.LocalSettings.ClientTransport));
                if (reply != null && reply.MessageVersion == (int)Reply.Success)
                    encoders = (List<Stream>)WCFCommsHelper.ByteArrayToObject(reply.Data, typeof(List<Stream>));
                // Thrown into the catch below, which reports the message.
                if (encoders == null)
                    throw new Exception("Failed to get the encoder list");
                List<ObjectListViewItem> streams = new List<ObjectListViewItem>();
                foreach (Stream stream in encoders)
                {
                    // Only the three mobile licence types are offered, and, unlike in Copy To All,
                    // the encoder being edited is not skipped.
                    if (stream.EncoderLicenceType != EncoderLicenceType.MobileStandard && stream.EncoderLicenceType != EncoderLicenceType.MobileLite && stream.EncoderLicenceType != EncoderLicenceType.MobileEnterprise)
                        continue;
                    streams.Add(new ObjectListViewItem(stream, stream.Name, true));
                }
                FormCheckSelectItems frmSelect = new FormCheckSelectItems("Reset Encoders", "Select encoders for reseting to default configuration", streams);
                frmSelect.Owner = this;
                if (frmSelect.ShowDialog() == DialogResult.OK)
                {
                    List<ObjectListViewItem> selectedItems = frmSelect.SelectedItems;
                    if (selectedItems == null || selectedItems.Count == 0)
                    {
                        MessageBox.Show("No Items to update", "Update", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    foreach (ObjectListViewItem oItem in selectedItems)
                    {
                        Stream encoder = oItem.Object as Stream;
                        if (encoder != null)
                        {
                            // The XML is set on the fetched encoder object before it is
                            // serialized. The payload is the Guid followed by the encoder bytes.
                            encoder.MobileApplictionConfigXml = xml;
                            List<object> objectsToSend = new List<object>();
                            objectsToSend.Add(encoder.Guid);
                            objectsToSend.Add(Stream.ToBytes(encoder, Program.LocalSettings.ZipTransportPayloadData));
                            // The ZipTransportPayloadData flag is applied to both the inner
                            // encoder bytes and the outer list.
                            reply = _wcfServiceClient.GenericCall(new WCFCommsMessage((int)CommsCallType.UpdateEncoder, WCFCommsMessage.csMessageVersion, WCFCommsHelper.ObjectToByteArray(objectsToSend, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));
                            // Success needs a reply, a Success status and a payload that
                            // deserializes to true. A failure ends the loop with the earlier
                            // encoders already changed.
                            if (reply == null || reply.MessageVersion != (int)Reply.Success || !true.Equals(WCFCommsHelper.ByteArrayToObject(reply.Data, typeof(bool))))
                            {
                                MessageBox.Show("Encoder not updated: " + encoder.Name, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }
                    }
                    // The form adopts the reset XML once every call succeeds, whether or not the
                    // encoder being edited was one of those selected.
                    _mobileApplictionConfigXml = xml;
                    UpdateUIFromData();
                    MessageBox.Show("All Encoders Mobile Configuration Reset", "Mobile Encoder Configuration", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception excp)
            {
                MessageBox.Show("Error Resetting Encoders: " + excp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sends the form's current settings to the chosen mobile encoders, each through its own
        /// UpdateEncoder call.
        /// </summary>
        private void btnCopyToAllEncoders_Click(object sender, EventArgs e)
        {
            //Update the XML for the current streamer from the values in the UI
            UpdateFromUIToXmlString();

            // The XML field was already updated above, so it keeps the new value even if fetching
            // or sending fails below.
            try
            {
                List<Stream> encoders = null;
                WCFCommsMessage reply = _wcfServiceClient.GenericCall(new WCFCommsMessage((int)CommsCallType.GetEncoders, WCFCommsMessage.csMessageVersion, new byte[] { }, Program.LocalSettings.ClientTransport));
                if (reply != null && reply.MessageVersion == (int)Reply.Success)
                    encoders = (List<Stream>)WCFCommsHelper.ByteArrayToObject(reply.Data, typeof(List<Stream>));
                if (encoders == null)
                    throw new Exception("Failed to get the encoder list");

                List<ObjectListViewItem> streams = new List<ObjectListViewItem>();
                foreach (Stream stream in encoders)
                {
                    // Leaves out the encoder being edited, compared by Guid.
                    if (_stream != null && _stream.Guid == stream.Guid)
                        continue;
                    // Same licence filter as in Reset All.
                    if (stream.EncoderLicenceType != EncoderLicenceType.MobileStandard && stream.EncoderLicenceType != EncoderLicenceType.MobileLite && stream.EncoderLicenceType != EncoderLicenceType.MobileEnterprise)
                        continue;
                    streams.Add(new ObjectListViewItem(stream, stream.Name, true));
                }
                FormCheckSelectItems frmSelect = new FormCheckSelectItems("Configuration Copy", "Select encoders for copying to", streams);
                frmSelect.Owner = this;
                if (frmSelect.ShowDialog() == DialogResult.OK)
                {
                    List<ObjectListViewItem> selectedItems = frmSelect.SelectedItems;
                    if (selectedItems == null || selectedItems.Count == 0)
                    {
                        MessageBox.Show("No Items to update", "Update", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    foreach (ObjectListViewItem oItem in selectedItems)
                    {
                        Stream encoder = oItem.Object as Stream;
                        if (encoder != null)
                        {
                            // The whole XML, including profiles, servers and RTSP sources,
                            // replaces each target's mobile configuration.
                            encoder.MobileApplictionConfigXml = _mobileApplictionConfigXml;
                            List<object> objectsToSend = new List<object>();
                            objectsToSend.Add(encoder.Guid);
                            objectsToSend.Add(Stream.ToBytes(encoder, Program.LocalSettings.ZipTransportPayloadData));
                            reply = _wcfServiceClient.GenericCall(new WCFCommsMessage((int)CommsCallType.UpdateEncoder, WCFCommsMessage.csMessageVersion, WCFCommsHelper.ObjectToByteArray(objectsToSend, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));
                            // Same success test as Reset All. A failure stops the loop with the
                            // earlier targets already updated.
                            if (reply == null || reply.MessageVersion != (int)Reply.Success || !true.Equals(WCFCommsHelper.ByteArrayToObject(reply.Data, typeof(bool))))
                            {
                                MessageBox.Show("Encoder not updated: " + encoder.Name, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }
                    }
                    MessageBox.Show("All Encoder Mobile Configuration set to current", "Mobile Encoder Configuration", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception excp)
            {
                // Catches a failed list fetch and any exception from serialization or the service
                // calls. Encoders already updated stay updated.
                MessageBox.Show("Error Resetting Users: " + excp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Enables the legacy focus, macro, auto-focus and layout controls when the box is ticked.
        /// Torch is not included, and all four of these controls are hidden in the designer.
        /// </summary>
        private void chkDeprecated_CheckedChanged(object sender, EventArgs e)
        {
            bool deprecated = chkDeprecated.Checked;
            chkDefaultFocus.Enabled = deprecated;
            chkDefaultMacro.Enabled = deprecated;
            chkDefaultAutoFocus.Enabled = deprecated;
            // The label and the combo are enabled together by chained assignment.
            labelLayout.Enabled = cmbLayout.Enabled = deprecated;
        }

        /// <summary>
        /// Shows the profile menu at the pointer's screen position on a right-button release.
        /// </summary>
        private void listProfiles_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                contextMenuProfiles.Show(Cursor.Position);
            }
        }

        /// <summary>
        /// The menu acts on the selected row, which a right-click makes the row under the pointer.
        /// Any item other than the two moves, which is Edit, falls to the last branch.
        /// </summary>
        private void contextMenuProfiles_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            //Find the selected profile
            if (dataProfiles.SelectedRows.Count < 1)
                return;
            UIProfileDefinition uiProfileDefinition = dataProfiles.SelectedRows[0].DataBoundItem as UIProfileDefinition;
            if (uiProfileDefinition == null)
                return;
            int index = this._encoderProfiles.IndexOf(uiProfileDefinition);
            // Move Up swaps with the row above. For example, index 2 trades places with index 1,
            // and the row at index 0 stays put.
            if (e.ClickedItem == toolStripMenuItemMoveUp)
            {
                if (index < 1)
                    return;
                UIProfileDefinition temp = _encoderProfiles[index - 1];
                _encoderProfiles[index - 1] = _encoderProfiles[index];
                _encoderProfiles[index] = temp;
                // Selecting the new position keeps the moved profile selected, so repeated Move Up
                // keeps moving the same profile.
                dataProfiles.Rows[index - 1].Selected = true;
                dataProfiles.Refresh();
            }
            else if (e.ClickedItem == toolStripMenuMoveDown)
            {
                // The last row cannot move down, and neither can a single profile.
                if (index >= _encoderProfiles.Count - 1)
                    return;
                UIProfileDefinition temp = _encoderProfiles[index + 1];
                _encoderProfiles[index + 1] = _encoderProfiles[index];
                _encoderProfiles[index] = temp;
                dataProfiles.Rows[index + 1].Selected = true;
                dataProfiles.Refresh();
            }
            else
            {
                // This branch is the Edit menu item, and it shares EditProfile with the button and
                // the double-click.
                EditProfile(index);
            }
        }

        /// <summary>
        /// Opens the colour dialog, seeded with the swatch's current colour including alpha. OK
        /// replaces the colour that the save will store.
        /// </summary>
        private void panelThemeSwatch_DoubleClick(object sender, EventArgs e)
        {
            ColourDialogRGBA dialog = new ColourDialogRGBA(panelThemeSwatch.BackColor);
            dialog.Owner = this;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                panelThemeSwatch.BackColor = dialog.SelectedColour;
            }
        }

        /// <summary>
        /// Keeps auto focus and focus from both being ticked. Unticking the other box runs its
        /// handler, which then sees Checked false and stops, so there is no loop.
        /// </summary>
        private void chkDefaultAutoFocus_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDefaultAutoFocus.Checked && chkDefaultFocus.Checked)
                chkDefaultFocus.Checked = false;
        }

        /// <summary>
        /// Mirror of the auto-focus handler.
        /// </summary>
        private void chkDefaultFocus_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDefaultFocus.Checked && chkDefaultAutoFocus.Checked)
                chkDefaultAutoFocus.Checked = false;
        }

        /// <summary>
        /// Finishes a row drag by moving the dragged profile to the row it was dropped on.
        /// </summary>
        private void dataProfiles_DragDrop(object sender, DragEventArgs e)
        {
            // The drop position arrives in screen coordinates and must be made client-relative
            // before the hit test.
            Point clientPoint = dataProfiles.PointToClient(new Point(e.X, e.Y));

            // Get the row index of the item the mouse is below. 
            int rowIndexOfItemUnderMouseToDrop = dataProfiles.HitTest(clientPoint.X, clientPoint.Y).RowIndex;

            // DragEnter sets Move, so this branch handles drops inside the grid.
            if (e.Effect == DragDropEffects.Move)
            {
                // If the drag operation was a move then remove and insert the row. 
                if (rowIndexOfItemUnderMouseToDrop < 0 || rowIndexOfItemUnderMouseToDrop == _rowIndexFromMouseDown)
                {
                    //Return the item to its original position
                    dataProfiles.DoDragDrop(_selectedProfileRow, DragDropEffects.None);
                    // Disarms the drag so later drops have no stale source row.
                    _selectedProfileRow = null;
                    _rowIndexFromMouseDown = -1;
                    return;
                }

                // Remove then insert at the target index. For example, in A,B,C,D, dragging D onto
                // B gives A,D,B,C, and dragging A onto C gives B,C,A,D.
                UIProfileDefinition def = _encoderProfiles[_rowIndexFromMouseDown];
                _encoderProfiles.RemoveAt(_rowIndexFromMouseDown);
                _encoderProfiles.Insert(rowIndexOfItemUnderMouseToDrop, def);

                // Asks the grid to refresh the cell being edited after the list changed.
                dataProfiles.RefreshEdit();
                // BeginInvoke queues the selection to run later on the UI thread, so it applies
                // after the grid has processed the reordered list. The lambda captures the target
                // index.
                dataProfiles.BeginInvoke(new Action(() => { dataProfiles.Rows[rowIndexOfItemUnderMouseToDrop].Selected = true; }));
            }
        }

        /// <summary>
        /// Arms a drag only for a left press while exactly one row is selected.
        /// </summary>
        private void dataProfiles_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Check for left button+single selection 
            if (dataProfiles.SelectedRows.Count == 1 && e.Button == MouseButtons.Left)
            {
                // Stored before the check, so a press on the header records -1 and arms nothing.
                _rowIndexFromMouseDown = e.RowIndex;

                //Record which row has been selected for drapping
                if (_rowIndexFromMouseDown < 0)
                    return;
                _selectedProfileRow = dataProfiles.Rows[_rowIndexFromMouseDown];
                _cellIsPressed = true;
                _cellPressedPoint = e.Location;
            }
        }

        /// <summary>
        /// Any release disarms the drag and resets the press point.
        /// </summary>
        private void dataProfiles_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            _cellIsPressed = false;
            _cellPressedPoint = new Point(-1, -1);
        }

        /// <summary>
        /// Starts the drag once the pointer leaves a small box around the press point, so a plain
        /// click does not start one.
        /// </summary>
        private void dataProfiles_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (!_cellIsPressed)
                return;
            // A 4 by 4 box around the press point: a press at (10, 10) starts a drag once the
            // pointer leaves x 8 to 11 or y 8 to 11.
            Rectangle dragRectangle = new Rectangle(new Point(_cellPressedPoint.X - 2, _cellPressedPoint.Y - 2), new Size(4, 4));
            if (!dragRectangle.Contains(e.Location))
            {
                // DoDragDrop runs until the drop or cancel, and DragEnter and DragDrop fire during
                // it. Clearing the flag afterwards stops the same press from starting another
                // drag.
                dataProfiles.DoDragDrop(_selectedProfileRow, DragDropEffects.Move);
                _cellIsPressed = false;
                return;
            }
        }

        /// <summary>
        /// A right-click selects the clicked row and opens the profile menu. A left click in column
        /// 0, the Default column, makes that row the only default.
        /// </summary>
        private void dataProfiles_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                    dataProfiles.CurrentCell = dataProfiles.Rows[e.RowIndex].Cells[e.ColumnIndex];
                contextMenuProfiles.Show(Cursor.Position);
                return;
            }
            else if (e.ColumnIndex == 0)
            {
                if (_encoderProfiles.Count > 0)
                {
                    // A click on the column header arrives with RowIndex -1 and is ignored.
                    if (e.RowIndex >= 0 && e.RowIndex < _encoderProfiles.Count)
                    {
                        // Exactly one profile ends up marked. For example, clicking row 2 of four
                        // clears rows 0, 1 and 3 and sets row 2.
                        for(int i = 0; i < _encoderProfiles.Count; i++)
                        {
                            if (i == e.RowIndex)
                                _encoderProfiles[i].Default = true;
                            else
                                _encoderProfiles[i].Default = false;
                        }
                        dataProfiles.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the editor for the double-clicked profile; header clicks and out-of-range rows are
        /// ignored.
        /// </summary>
        private void dataProfiles_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex > _encoderProfiles.Count-1)
                return;
            //Find the selected profile
            EditProfile(e.RowIndex);
        }

        /// <summary>
        /// Allows a move only while a row is selected; otherwise the effect is left unchanged.
        /// </summary>
        private void dataProfiles_DragEnter(object sender, DragEventArgs e)
        {
            if (dataProfiles.SelectedRows.Count > 0)
                e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Shows the hand cursor while the pointer is over the profiles grid, and MouseLeave puts
        /// the default cursor back.
        /// </summary>
        private void dataProfiles_MouseEnter(object sender, EventArgs e)
        {
            dataProfiles.Cursor = Cursors.Hand;
        }

        private void dataProfiles_MouseLeave(object sender, EventArgs e)
        {
            dataProfiles.Cursor = Cursors.Default;
        }
    }
}
