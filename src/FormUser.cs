/*
 * Add/edit dialog for one streaming-server user account, talking to the server through GenericCall
 * requests that carry a command code, the message version and a serialized payload. In add mode
 * the form starts from defaults. In edit mode it starts from the user object passed in. Load
 * fetches the encoder streams and the licence limits, and the OK button later re-reads both before
 * saving. Saving sends the user record, then the stream set, then the default stream as separate
 * commands, and repeats each through the replication interface when replication is active. The
 * _suppressAllCheckEvent flag and detaching handlers keep the two Select All boxes from cascading
 * into the controls they drive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using StreamingServerServiceWCFInterface;
using Melledor.StreamingServer.Comms.WCF;
using Melledor.StreamingServer.Common;
using User = Melledor.StreamingServer.Comms.WCF.User;
using WCFCommsMessage = StreamingServerServiceWCFInterface.WCFCommsMessage;

namespace StreamingServerServiceConfigurationToolWCF
{
    internal class FormUser : Form, IDialogSafeClose
    {
        #region Private Member Variables
        /// <summary>
        /// Command codes placed in each WCFCommsMessage to name the requested operation. Replies
        /// are only deserialized when their MessageVersion equals CommsMessageVersion.
        /// </summary>
        private const int CommandGetEncoders = 3;
        private const int CommandGetUserList = 5;
        private const int CommandUpdateUserStreams = 13;
        private const int CommandAddUser = 15;
        private const int CommandUpdateUser = 16;
        private const int CommandRemoveUserDynamicStream = 17;
        private const int CommandSetUserDynamicStreamByGuid = 18;
        private const int CommandGetServerLicenceDetails = 26;
        private const int CommsMessageVersion = 1;

        /// <summary> Reference to the WCF service used to handle the communications between the client and the StreamingServer. </summary>
        private IStreamingServerServiceWCFInterface _wcfServiceClient;
        private bool _loaded = false;
        /// <summary>
        /// Starts true so that changes made to the encoder select-all box and grid while Load
        /// populates them are ignored. Load clears it once the grid is bound. The grid handler
        /// raises it briefly while it flips the select-all box itself.
        /// </summary>
        private bool _suppressAllCheckEvent = true;
        /// <summary> Used to keep track of the usercheck thats exists only in the UI.  Also used for binding of the UICheck to a DataGridView Column. </summary>
        private SortableBindingList<UICheck> _userStreams = new SortableBindingList<UICheck>();
        /// <summary>
        /// Null selects add mode and non-null selects edit mode. In edit mode it is the baseline
        /// that EditUser compares the form against to decide which commands to send.
        /// </summary>
        private Melledor.StreamingServer.Comms.WCF.User _user;
        /// <summary>
        /// Cleared by Load when the super-user quota is full, so that unticking Admin does not
        /// re-enable the Super User box.
        /// </summary>
        private bool _userIsAllowedTobeSuper = true;

        private ServerData _selectedServer;
        /// <summary>
        /// Used after each successful server call to repeat the same change on other servers when
        /// IsReplicationActive returns true. Failures there are only shown in a message box.
        /// </summary>
        private IServerReplicationManipulation _serverReplicationManipulation;
        #endregion

        /// <summary>
        /// Add-mode entry point; chains to the main constructor with a null user.
        /// </summary>
        public FormUser(IStreamingServerServiceWCFInterface wcfServiceClient, IServerReplicationManipulation serverReplicationManipulation, ServerData selectedServer)
            : this(null, wcfServiceClient, serverReplicationManipulation, selectedServer)
        {
        }


        /// <summary>
        /// Mobile client configuration XML carried apart from the checkboxes. It is replaced by the
        /// mobile-config editor and sent with create and update. EditUser compares it with the
        /// user's stored value to detect a change.
        /// </summary>
        private string _mobileApplictionConfigXml = "";

        #region Constructors
        /// <summary>
        /// Only stores its arguments. Controls are filled in frmUser_Load, because the stream list
        /// and licence data need server calls.
        /// </summary>
        public FormUser(User user, IStreamingServerServiceWCFInterface wcfServiceClient, IServerReplicationManipulation serverReplicationManipulation, ServerData selectedServer)
        {
            InitializeComponent();
            _user = user;
            _wcfServiceClient = wcfServiceClient;
            _serverReplicationManipulation = serverReplicationManipulation;
            _selectedServer = selectedServer;

            if (_user != null)
            {
                _mobileApplictionConfigXml = _user.MobileApplictionConfigXml;
            }

        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Fills the controls, then asks the server for the encoder streams, the licence details
        /// and the user list. It uses these to build the stream grid and to disable permission
        /// boxes whose licence quota is already used. Any exception shows the message and sets
        /// DialogResult to Cancel, which closes a modal dialog.
        /// </summary>
        private void frmUser_Load(object sender, EventArgs e)
        {

            // User passed in to be edited
            if (_user != null)
            {

                textUsername.Text = _user.Name;
                textPassword.Text = _user.Password;

                // Setting these boxes runs their CheckedChanged handlers. Each false value only
                // clears the permissions Select All box, which starts unchecked anyway.
                checkBoxSuperUser.Checked = _user.IsSuperUser;
                checkBoxPTZ.Checked = _user.AllowPTZ;
                checkBoxInput.Checked = _user.AllowInput;
                checkBoxProfile.Checked = _user.AllowProfile;
                // Let user edit 1 check box for file and event access
                checkBoxFileEventAccess.Checked = (_user.AllowFileAccess && _user.AllowEventAccess);
                // Let user edit 1 check box for file and event delete
                checkBoxFileEventDelete.Checked = (_user.AllowFileDelete && _user.AllowEventDelete);


                checkBoxAlarmOutput.Checked = _user.AllowAlarmOutput;
                checkBoxAudioOutput.Checked = _user.AllowAudioOutput;
                checkBoxUserConfig.Checked = _user.AllowUserConfiguration;
                checkBoxLocalRecord.Checked = _user.AllowLocalRecord;
                checkBoxLocalSnapshot.Checked = _user.AllowLocalSnapshot;
                checkBoxFileEncryptionControl.Checked = _user.AllowFileEncryptionControl;
                chkRemoteServices.Checked = _user.AllowRemoteServices;
                // A true value here runs checkBoxVB1XViewer_CheckedChanged, which enables the
                // mobile group. The group is recomputed further down with the admin state taken
                // into account.
                checkBoxVB1XViewer.Checked = _user.AllowVB1XViewer;
                checkBoxWebViewer.Checked = _user.AllowWebViewer;
                checkBoxWebAdvancedViewer.Checked = _user.AllowWebAdvancedViewer;
                // A true value runs checkBoxAdmin_CheckedChanged, which disables the permission,
                // default-stream and encoder areas for this user while the form loads.
                checkBoxAdmin.Checked = _user.AllowAdmin;

                // Replaces the designer's placeholder title.
                Text = "Edit User";

                // Check all select all for user if all permissions are checked
                if (checkBoxPTZ.Checked
                && checkBoxInput.Checked
                && checkBoxProfile.Checked
                && checkBoxLocalRecord.Checked
                && checkBoxLocalSnapshot.Checked
                && checkBoxFileEventAccess.Checked
                && checkBoxFileEventDelete.Checked
                && checkBoxAlarmOutput.Checked
                && checkBoxAudioOutput.Checked
                && checkBoxUserConfig.Checked
                && checkBoxFileEncryptionControl.Checked
                && chkRemoteServices.Checked
                && checkBoxVB1XViewer.Checked
                && checkBoxWebViewer.Checked
                && checkBoxWebAdvancedViewer.Checked)
                {
                    // This assignment fires chkSelectAll_CheckedChanged. That handler writes true
                    // back into every permission box, which already matches the loaded values.
                    chkSelectAll.Checked = true;
                }
                else
                {
                    // Clears the master box with its handler detached, so the loaded permissions
                    // are not all rewritten to false.
                    SetSelectedAllPermissionsNotCheckedNoEventTrigger();
                }

                _mobileApplictionConfigXml = _user.MobileApplictionConfigXml;
            }

            // No user, we are adding a new one
            else
            {
                // New users start with PTZ, input, profile, local record and local snapshot
                // allowed. Checking a box runs its handler, but these handlers only act when a box
                // is unchecked.
                Text = "Add User";
                checkBoxPTZ.Checked = true;
                checkBoxInput.Checked = true;
                checkBoxProfile.Checked = true;
                checkBoxLocalRecord.Checked = true;
                checkBoxLocalSnapshot.Checked = true;

                MobileClientConfigHelper mobileClientConfigHelper = new MobileClientConfigHelper();
                // A new user gets a freshly generated mobile configuration instead of one read
                // from a stored user.
                _mobileApplictionConfigXml = mobileClientConfigHelper.GenerateConfigXml();
            }

            // "(None)" must be index 0 so that it precedes every stream. Stream entries are added
            // later as Stream objects, and a non-Stream selection is read as "no default stream".
            comboDefault.Items.Add("(None)");
            if (_user == null || string.IsNullOrEmpty(_user.DynamicStream))
                comboDefault.SelectedIndex = 0;

            // Latches to false at the first stream the user does not have. For example, ownership
            // [true, false, true] ends false, and with zero streams it stays true.
            bool allStreamsChecked = true;
            // Holds the checked state of the current stream for one iteration of the loop.
            bool boxchecked = false;


            try
            {
                // Asks for the encoder stream list with an empty payload.
                StreamingServerServiceWCFInterface.WCFCommsMessage encodersReply = _wcfServiceClient.GenericCall(
                    new WCFCommsMessage(CommandGetEncoders, CommsMessageVersion, new byte[0], Program.LocalSettings.ClientTransport));

                // Returning here leaves the grid empty and skips the licence checks.
                if (encodersReply == null || encodersReply.MessageVersion != CommsMessageVersion)
                    return;

                // Converts the reply bytes back into the list of streams offered in both the
                // default-stream combo and the access grid.
                List<Melledor.StreamingServer.Comms.WCF.Stream> streams = (List<Melledor.StreamingServer.Comms.WCF.Stream>)WCFCommsHelper.ByteArrayToObject(encodersReply.Data, typeof(List<Melledor.StreamingServer.Comms.WCF.Stream>));

                foreach (Melledor.StreamingServer.Comms.WCF.Stream stream in streams)
                {
                    comboDefault.Items.Add(stream);

                    // Matches by Guid, so the user's default stream is selected only when it is
                    // still among the returned streams.
                    if (_user != null && _user.DynamicStream == stream.Guid)
                        comboDefault.SelectedItem = stream;

                    // In add mode _user is null, so every row starts unchecked.
                    boxchecked = _user != null && _user.Streams.Contains(stream.Guid);

                    if (allStreamsChecked == true)
                        allStreamsChecked = boxchecked;

                    // The constructor arguments are the display name, the initial checked state
                    // and the Guid. The save methods later read that Guid back from the row.
                    _userStreams.Add(new UICheck(stream.Name, boxchecked, stream.Guid));
                }

                // With auto-generation off, only the designer's three columns appear. They bind to
                // the UICheck properties named in their DataPropertyName.
                dataGridViewEncoders.AutoGenerateColumns = false;
                dataGridViewEncoders.DataSource = _userStreams;

                // Shows the Stream.Name property for stream entries. The "(None)" string still
                // displays as itself.
                comboDefault.DisplayMember = "Name";

                // The encoder select-all box is useless with no rows, so it is disabled. It keeps
                // its designer default of checked.
                checkBoxSelectAll.Enabled = (streams.Count > 0);
                // Only unchecks the designer-default box, and this raises no cascade because
                // _suppressAllCheckEvent is still true. For a new user with at least one stream
                // this branch always runs.
                if (allStreamsChecked == false)
                {
                    checkBoxSelectAll.Checked = false;
                }

                //Only client api driver users can use mobile configuration
                groupBoxMobileConfig.Enabled = checkBoxVB1XViewer.Checked && !checkBoxAdmin.Checked;

                //Check Number Of users created to ensure new users are unable to be created if maximum user limit has been reached.
                ServerLicence serverInfo = ServerLicence.FromBytes(_wcfServiceClient.GenericCall(
                    new WCFCommsMessage(CommandGetServerLicenceDetails, CommsMessageVersion, null, Program.LocalSettings.ClientTransport)).Data);

                // The super-user quota is the sum of the four connection limits. For example, 1 +
                // 2 + 0 + 1 gives a quota of 4.
                int maxSuerUserCount = serverInfo.MaxDesktopSuperUserConnections + serverInfo.MaxVB10SuperUserConnections + serverInfo.MaxWebSuperUserConnections + serverInfo.MaxWebAdvancedSuperUserConnections;

                // The full user list is fetched so GetUserCounts can tally how many accounts
                // already hold each licensed privilege.
                List<Melledor.StreamingServer.Comms.WCF.User> users = (List<Melledor.StreamingServer.Comms.WCF.User>)WCFCommsHelper.ByteArrayToObject(
                    _wcfServiceClient.GenericCall(new WCFCommsMessage(CommandGetUserList, CommsMessageVersion, new byte[0], Program.LocalSettings.ClientTransport)).Data, typeof(List<Melledor.StreamingServer.Comms.WCF.User>));

                int currentAdminUserCount;
                int currentSuperUserCount;
                int currentVB1XUserCount;
                int currentWebUserCount;
                int currentWebAdvancedUserCount;

                // The counts include the user being edited, so each check below skips users who
                // already hold that privilege.
                GetUserCounts(users, out currentAdminUserCount, out currentSuperUserCount, out currentVB1XUserCount, out currentWebUserCount, out currentWebAdvancedUserCount);

                // Check Super User License, if editing and user was already a 
                // super user skip this check
                if (_user == null || !_user.IsSuperUser)
                {
                    // For example, a quota of 4 with 4 existing super users disables the box and
                    // shows "(Maximum reached)" for a new user. An existing super user keeps the
                    // box enabled because the outer test skips them.
                    if (currentSuperUserCount >= maxSuerUserCount)
                    {
                        checkBoxSuperUser.Enabled = false;
                        labelSuperUserMax.Visible = true;
                        _userIsAllowedTobeSuper = false;
                    }
                }

                // Admin uses AdminLicenceCount directly instead of a summed quota; the skip rule
                // is the same as for super users.
                if (_user == null || !_user.AllowAdmin)
                {
                    if (currentAdminUserCount >= serverInfo.AdminLicenceCount)
                    {
                        checkBoxAdmin.Enabled = false;
                        labelAdminMax.Visible = true;
                    }
                }

                //Check License Count
                if (_user == null || !_user.AllowVB1XViewer)
                {
                    if (currentVB1XUserCount >= serverInfo.MaxVB10Users)
                    {
                        checkBoxVB1XViewer.Enabled = false;
                        labelVB1xViewerMax.Visible = true;
                    }
                }

                //Check License Count
                if (_user == null || !_user.AllowWebViewer)
                {
                    if (currentWebUserCount >= serverInfo.MaxWebUsers)
                    {
                        checkBoxWebViewer.Enabled = false;
                        labelWebViewerMax.Visible = true;
                    }
                }

                //Check License Count
                if (_user == null || !_user.AllowWebAdvancedViewer)
                {
                    if (currentWebAdvancedUserCount >= serverInfo.MaxWebAdvancedUsers)
                    {
                        checkBoxWebAdvancedViewer.Enabled = false;
                        labelWebAdvViewerMax.Visible = true;
                    }
                }

                // Sets keyboard focus to the name box before the handlers are switched on.
                textUsername.Focus();

                // From here on, select-all and grid changes propagate between each other.
                _suppressAllCheckEvent = false;
                _loaded = true;
            }
            catch (Exception ex)
            {
                // The server message is shown before the dialog cancels.
                ShowError(ex.Message);
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Validates the name, then creates or edits depending on _user. DialogResult is set to OK
        /// only when the save method returns true, so the dialog stays open after a reported
        /// failure.
        /// </summary>
        private void buttonOKUser_Click(object sender, EventArgs e)
        {
            // The trimmed name is written back so that EditUser's comparison and the User
            // constructor see the same text. For example, "  bob " becomes "bob".
            textUsername.Text = textUsername.Text.Trim();
            if (textUsername.Text == string.Empty)
            {
                ShowError("Username cannot be blank");
                return;
            }

            // Any comma or pipe in the name rejects it before a server call.
            if (textUsername.Text.IndexOfAny(new Char[] { ',', '|' }) != -1)
            {
                ShowError("Username contains invaild characters");
                return;
            }

            if (_user == null)
            {
                // Add new user
                try
                {
                    if (CreateUser())
                        DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    ShowError(string.Format("Failed to create user: {0}", ex.Message));
                }
            }
            else
            {
                // Edit existing user
                try
                {
                    if (EditUser())
                        DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    ShowError(string.Format("Failed to update user: {0}", ex.Message));
                }
            }
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it; nothing is sent to the server.
        /// </summary>
        private void buttonCancelStream_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Owner is this form, so the box appears modal over the dialog.
        /// </summary>
        private void ShowError(string error)
        {
            MessageBox.Show(this, error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Re-reads the licence and user list at the moment OK is pressed, so the limits apply to
        /// the server's current counts. It then builds the user from the form, sends it, and
        /// replicates it. Returning false keeps the dialog open.
        /// </summary>
        private bool CreateUser()
        {
            List<Melledor.StreamingServer.Comms.WCF.User> existingUsers = null;
            ServerLicence serverInfo = null;

            try
            {
                //Check Number Of users created to ensure new users are unable to be created if maximum user limit has been reached.
                serverInfo = ServerLicence.FromBytes(_wcfServiceClient.GenericCall(
                    new WCFCommsMessage(CommandGetServerLicenceDetails,
                    CommsMessageVersion,
                    null, Program.LocalSettings.ClientTransport)).Data);

                // Deserialized the same way as in Load; this list feeds both the MaxUsers test and
                // GetUserCounts.
                existingUsers = (List<Melledor.StreamingServer.Comms.WCF.User>)WCFCommsHelper.ByteArrayToObject(
                    _wcfServiceClient.GenericCall(new WCFCommsMessage(CommandGetUserList,
                    CommsMessageVersion, new byte[0],
                    Program.LocalSettings.ClientTransport)).Data, typeof(List<Melledor.StreamingServer.Comms.WCF.User>));

                //Maximum number of clients already reached        
                if (serverInfo.MaxUsers > 0 && existingUsers.Count >= serverInfo.MaxUsers)
                {
                    // Reached only when MaxUsers is positive and the user count meets it, e.g. 10
                    // existing users with MaxUsers 10. A MaxUsers of 0 never reaches this line.
                    ShowError("Maximum number of users already reached");
                    return true;
                }
            }

            catch (Exception ex)
            {
                ShowError(string.Format("Failed to create user: {0}", ex.Message));
                // A failed licence or user-list call aborts before any user is sent.
                return false;
            }

            // Same summed super-user quota as in Load.
            int maxSuerUserCount = serverInfo.MaxDesktopSuperUserConnections + serverInfo.MaxVB10SuperUserConnections + serverInfo.MaxWebSuperUserConnections + serverInfo.MaxWebAdvancedSuperUserConnections;


            int currentAdminUserCount;
            int currentSuperUserCount;
            int currentVB1XUserCount;
            int currentWebUserCount;
            int currentWebAdvancedUserCount;

            // Unlike the edit path, every privilege ticked for the new user is checked against its
            // limit, because the new account is not yet counted.
            GetUserCounts(existingUsers, out currentAdminUserCount, out currentSuperUserCount, out currentVB1XUserCount, out currentWebUserCount, out currentWebAdvancedUserCount);

            // Check (Admin and Super users) licence count
            if (checkBoxAdmin.Checked && currentAdminUserCount >= serverInfo.AdminLicenceCount)
            {
                ShowError("Server licence limit reached: Admin Users");
                return false;
            }

            if (checkBoxSuperUser.Checked && currentSuperUserCount >= maxSuerUserCount)
            {
                ShowError("Server licence limit reached: Super Users");
                return false;
            }

            //Chekc VB1XViewer
            if (checkBoxVB1XViewer.Checked && currentVB1XUserCount >= serverInfo.MaxVB10Users)
            {
                ShowError("Server licence limit reached: VB1x Viewer");
                return false;
            }

            //Chekc WebViewer
            if (checkBoxWebViewer.Checked && currentWebUserCount >= serverInfo.MaxWebUsers)
            {
                ShowError("Server licence limit reached: Web Viewer");
                return false;
            }

            //Chekc WebAdvancedViewer
            if (checkBoxWebAdvancedViewer.Checked && currentWebAdvancedUserCount >= serverInfo.MaxWebAdvancedUsers)
            {
                ShowError("Server licence limit reached: Web Advanced Viewer");
                return false;
            }

            // Collects the Guids of the ticked grid rows. The grid, not _userStreams, is read
            // here, so the user's latest clicks are included.
            List<string> streams = new List<string>();
            string defaultGuid = null;

            //Get stream selection
            foreach (DataGridViewRow row in dataGridViewEncoders.Rows)
            {
                // C# 4.0 upgrade - this is now needed as latest windows updates 7 8 like to hitch a lift !
                if (row.Cells[ColumnSelected.Name] is DataGridViewCheckBoxCell && ((DataGridViewCheckBoxCell)row.Cells[ColumnSelected.Name]).Value != null && (bool)((DataGridViewCheckBoxCell)row.Cells[ColumnSelected.Name]).Value == true)
                {
                    // Get the stream guid from the UICheckobject
                    UICheck streamCheck = row.DataBoundItem as UICheck;
                    // Rows whose bound item is not a UICheck are skipped.
                    if (streamCheck != null)
                        streams.Add(streamCheck.StreamGuid);
                }
            }

            //get Selected stream
            Melledor.StreamingServer.Comms.WCF.Stream selectedStream = comboDefault.SelectedItem as Melledor.StreamingServer.Comms.WCF.Stream;
            // The "(None)" entry is a string, so the cast yields null and the default Guid stays
            // null.
            if (selectedStream != null)
                defaultGuid = selectedStream.Guid;

            try
            {
                // Create user
                User user = new User(textUsername.Text.Trim(), textPassword.Text, streams, defaultGuid, checkBoxPTZ.Checked, checkBoxProfile.Checked, checkBoxInput.Checked, checkBoxFileEventAccess.Checked, checkBoxFileEventAccess.Checked,
                                     checkBoxFileEventDelete.Checked, checkBoxFileEventDelete.Checked, checkBoxAlarmOutput.Checked, checkBoxAudioOutput.Checked, checkBoxUserConfig.Checked, checkBoxAdmin.Checked, checkBoxFileEventDelete.Checked,
                                     checkBoxLocalRecord.Checked, checkBoxLocalSnapshot.Checked, checkBoxFileEncryptionControl.Checked,
                                     chkRemoteServices.Checked,
                                     _mobileApplictionConfigXml,
                                     checkBoxSuperUser.Checked,
                                     checkBoxVB1XViewer.Checked,
                                     checkBoxWebViewer.Checked,
                                     checkBoxWebAdvancedViewer.Checked);



                // The payload is serialized by User.ToBytes, which is given the zip setting from
                // local settings.
                WCFCommsMessage result = _wcfServiceClient.GenericCall(new WCFCommsMessage(CommandAddUser, CommsMessageVersion, User.ToBytes(user, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));
                // When the reply is missing or has another version, user keeps the locally built
                // object, which is not null, so the code carries on as if the add succeeded.
                if (result != null && result.MessageVersion == CommsMessageVersion)
                {
                    user = Melledor.StreamingServer.Comms.WCF.User.FromBytes(result.Data);
                }


                // A reply whose data yields a null user is reported as a duplicate name, and the
                // name is selected for correction.
                if (user == null)
                {
                    ShowError("Username already exists");
                    textUsername.SelectAll();
                    textUsername.Focus();

                    return false;
                }

                // Replication receives the same field values as the local User object, so the
                // parameter order there must match this constructor call.
                if (_serverReplicationManipulation.IsReplicationActive())
                {
                    // The initial list is replaced by the out argument of the replication call.
                    List<string> failedServers = new List<string>();
                    if (!_serverReplicationManipulation.CreateUser(_selectedServer, textUsername.Text.Trim(), textPassword.Text, streams, defaultGuid, checkBoxPTZ.Checked, checkBoxProfile.Checked, checkBoxInput.Checked, checkBoxFileEventAccess.Checked, checkBoxFileEventAccess.Checked,
                                     checkBoxFileEventDelete.Checked, checkBoxFileEventDelete.Checked, checkBoxAlarmOutput.Checked, checkBoxAudioOutput.Checked, checkBoxUserConfig.Checked, checkBoxAdmin.Checked, checkBoxFileEventDelete.Checked,
                                     checkBoxLocalRecord.Checked, checkBoxLocalSnapshot.Checked, checkBoxFileEncryptionControl.Checked,
                                     chkRemoteServices.Checked,
                                     _mobileApplictionConfigXml,
                                     checkBoxSuperUser.Checked,
                                     checkBoxVB1XViewer.Checked,
                                     checkBoxWebViewer.Checked,
                                     checkBoxWebAdvancedViewer.Checked, out failedServers))
                    {
                        // A replication failure only lists the failing servers; CreateUser still
                        // returns true because the local add succeeded.
                        MessageBox.Show("User Create Replication" + HelperFunctions.GenerateFailedOnServersMessage(failedServers), "User Update", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                ShowError(string.Format("Failed to create user: {0}", ex.Message));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Tallies five independent counters, so one user can count several times. For example, an
        /// admin with web viewer access adds 1 to both adminUserCount and webUserCount. An empty
        /// list gives all zeros.
        /// </summary>
        private void GetUserCounts(List<User> users, out int adminUserCount, out int superUserCount, out int vb1xUserCount, out int webUserCount, out int webAdvancedUserCount)
        {
            adminUserCount = 0;
            superUserCount = 0;
            vb1xUserCount = 0;
            webUserCount = 0;
            webAdvancedUserCount = 0;

            foreach (User user in users)
            {
                if (user.AllowAdmin)
                    adminUserCount+=1;

                if (user.IsSuperUser)
                    superUserCount+=1;

                if (user.AllowVB1XViewer)
                    vb1xUserCount+=1;

                if (user.AllowWebViewer)
                    webUserCount+=1;

                if (user.AllowWebAdvancedViewer)
                    webAdvancedUserCount+=1;
            }
        }

        /// <summary>
        /// Sends only what changed, in three steps: the user record if any field differs, then the
        /// stream set if it differs, then the default stream if it differs. Each step replicates on
        /// success. An error in a later step returns false, even if the server already accepted an
        /// earlier step.
        /// </summary>
        private bool EditUser()
        {
            // The single file/event boxes are compared against AllowFileAccess and
            // AllowEventDelete, which were loaded as the AND of two flags each.
            try
            {
                // Edit user Name, Password, Permissions
                if (textUsername.Text != _user.Name ||
                    textPassword.Text != _user.Password ||
                    checkBoxPTZ.Checked != _user.AllowPTZ ||
                    checkBoxSuperUser.Checked != _user.IsSuperUser ||
                    checkBoxInput.Checked != _user.AllowInput ||
                    checkBoxProfile.Checked != _user.AllowProfile ||
                    checkBoxLocalRecord.Checked != _user.AllowLocalRecord ||
                    checkBoxLocalSnapshot.Checked != _user.AllowLocalSnapshot ||
                    checkBoxFileEventAccess.Checked != _user.AllowFileAccess ||
                    checkBoxFileEventDelete.Checked != _user.AllowEventDelete ||
                    checkBoxAlarmOutput.Checked != _user.AllowAlarmOutput ||
                    checkBoxAudioOutput.Checked != _user.AllowAudioOutput ||
                    checkBoxUserConfig.Checked != _user.AllowUserConfiguration ||
                    checkBoxFileEncryptionControl.Checked != _user.AllowFileEncryptionControl ||
                    chkRemoteServices.Checked != _user.AllowRemoteServices ||
                    checkBoxAdmin.Checked != _user.AllowAdmin ||
                    _mobileApplictionConfigXml != _user.MobileApplictionConfigXml ||
                    checkBoxVB1XViewer.Checked != _user.AllowVB1XViewer ||
                    checkBoxWebViewer.Checked != _user.AllowWebViewer ||
                    checkBoxWebAdvancedViewer.Checked != _user.AllowWebAdvancedViewer)
                {

                    // Fetched fresh, as in CreateUser, so the limits reflect the counts at save
                    // time.
                    List<Melledor.StreamingServer.Comms.WCF.User> existingUsers = null;
                    ServerLicence serverInfo = null;

                    try
                    {
                        //Check Number Of users created to ensure new users are unable to be created if maximum user limit has been reached.
                        serverInfo = ServerLicence.FromBytes(_wcfServiceClient.GenericCall(
                            new WCFCommsMessage(CommandGetServerLicenceDetails,
                            CommsMessageVersion,
                            null, Program.LocalSettings.ClientTransport)).Data);

                        existingUsers = (List<Melledor.StreamingServer.Comms.WCF.User>)WCFCommsHelper.ByteArrayToObject(
                            _wcfServiceClient.GenericCall(new WCFCommsMessage(CommandGetUserList,
                            CommsMessageVersion, new byte[0],
                            Program.LocalSettings.ClientTransport)).Data, typeof(List<Melledor.StreamingServer.Comms.WCF.User>));
                    }
                    catch (Exception ex)
                    {
                        ShowError("Failed to update user: " + ex.Message);
                        return false;
                    }

                    // Same summed super-user quota as in Load.
                    int maxSuerUserCount = serverInfo.MaxDesktopSuperUserConnections + serverInfo.MaxVB10SuperUserConnections + serverInfo.MaxWebSuperUserConnections + serverInfo.MaxWebAdvancedSuperUserConnections;

                    int currentAdminUserCount;
                    int currentSuperUserCount;
                    int currentVB1XUserCount;
                    int currentWebUserCount;
                    int currentWebAdvancedUserCount;

                    // The edited user is included in these counts, so each check below only fires
                    // for a privilege being newly granted (!_user.X). For example, keeping an
                    // existing admin never trips the admin limit.
                    GetUserCounts(existingUsers, out currentAdminUserCount, out currentSuperUserCount, out currentVB1XUserCount, out currentWebUserCount, out currentWebAdvancedUserCount);

                    // Check (Admin and Super users) licence count
                    if (checkBoxAdmin.Checked && !_user.AllowAdmin && currentAdminUserCount >= serverInfo.AdminLicenceCount)
                    {
                        ShowError("Server licence limit reached: Admin Users");
                        return false;
                    }

                    if (checkBoxSuperUser.Checked && !_user.IsSuperUser && currentSuperUserCount >= maxSuerUserCount)
                    {
                        ShowError("Server licence limit reached: Super Users");
                        return false;
                    }

                    //Chekc VB1XViewer
                    if (checkBoxVB1XViewer.Checked && !_user.AllowVB1XViewer && currentVB1XUserCount >= serverInfo.MaxVB10Users)
                    {
                        ShowError("Server licence limit reached: VB1x Viewer");
                        return false;
                    }

                    //Chekc WebViewer
                    if (checkBoxWebViewer.Checked && !_user.AllowWebViewer && currentWebUserCount >= serverInfo.MaxWebUsers)
                    {
                        ShowError("Server licence limit reached: Web Viewer");
                        return false;
                    }

                    //Chekc WebAdvancedViewer
                    if (checkBoxWebAdvancedViewer.Checked && !_user.AllowWebAdvancedViewer && currentWebAdvancedUserCount >= serverInfo.MaxWebAdvancedUsers)
                    {
                        ShowError("Server licence limit reached: Web Advanced Viewer");
                        return false;
                    }

                    
                    //Edit user
                    try
                    {
                        // Streams and default stream are passed as null and "", since both are
                        // sent by their own commands after this block.
                        User user = new User(textUsername.Text.Trim(), textPassword.Text, null, "", checkBoxPTZ.Checked, checkBoxProfile.Checked, checkBoxInput.Checked,
                            checkBoxFileEventAccess.Checked, checkBoxFileEventAccess.Checked, checkBoxFileEventDelete.Checked, checkBoxFileEventDelete.Checked, checkBoxAlarmOutput.Checked,
                            checkBoxAudioOutput.Checked, checkBoxUserConfig.Checked, checkBoxAdmin.Checked, checkBoxFileEventDelete.Checked,
                            checkBoxLocalRecord.Checked, checkBoxLocalSnapshot.Checked, checkBoxFileEncryptionControl.Checked,
                            chkRemoteServices.Checked,
                            _mobileApplictionConfigXml,
                            checkBoxSuperUser.Checked,
                            checkBoxVB1XViewer.Checked,
                            checkBoxWebViewer.Checked,
                            checkBoxWebAdvancedViewer.Checked);

                        // Copying the existing Guid onto the new object identifies which stored
                        // user the update replaces.
                        user.Guid = _user.Guid;

                        WCFCommsMessage result = _wcfServiceClient.GenericCall(new WCFCommsMessage(CommandUpdateUser, CommsMessageVersion, User.ToBytes(user, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));

                        // When the reply is missing or has another version, the local object is
                        // kept and the update is treated as accepted.
                        if (result != null && result.MessageVersion == CommsMessageVersion)
                        {
                            user = Melledor.StreamingServer.Comms.WCF.User.FromBytes(result.Data);
                        }

                        // Same duplicate-name handling as in CreateUser, which covers renaming
                        // onto a taken name.
                        if (user == null)
                        {
                            ShowError("Username already exists");
                            textUsername.SelectAll();
                            textUsername.Focus();

                            return false;
                        }

                        // Replication is keyed by the original user Guid and receives the same
                        // field values as the local update.
                        if (_serverReplicationManipulation.IsReplicationActive())
                        {
                            List<string> failedServers = new List<string>();
                            if (!_serverReplicationManipulation.UpdateUser(_selectedServer, _user.Guid, textUsername.Text.Trim(), textPassword.Text, checkBoxPTZ.Checked, checkBoxProfile.Checked, checkBoxInput.Checked,
                            checkBoxFileEventAccess.Checked, checkBoxFileEventAccess.Checked, checkBoxFileEventDelete.Checked, checkBoxFileEventDelete.Checked, checkBoxAlarmOutput.Checked,
                            checkBoxAudioOutput.Checked, checkBoxUserConfig.Checked, checkBoxAdmin.Checked, checkBoxFileEventDelete.Checked,
                            checkBoxLocalRecord.Checked, checkBoxLocalSnapshot.Checked, checkBoxFileEncryptionControl.Checked,
                            chkRemoteServices.Checked,
                            _mobileApplictionConfigXml,
                            checkBoxSuperUser.Checked,
                            checkBoxVB1XViewer.Checked,
                            checkBoxWebViewer.Checked,
                            checkBoxWebAdvancedViewer.Checked, out failedServers))
                            {
                                MessageBox.Show("User Update Replication" + HelperFunctions.GenerateFailedOnServersMessage(failedServers), "User Update", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                        // Stores the Guid from the reply, or the copied one if no reply was used,
                        // so the stream and default-stream commands below address the right user.
                        _user.Guid = user.Guid;

                    }
                    catch (Exception ex)
                    {
                        ShowError(ex.Message);
                        return false;
                    }
                } //End Edit user Name, Password, Permissions if

                //Get current stream selection
                List<string> streams = new List<string>();
                //Get stream selection
                foreach (DataGridViewRow row in dataGridViewEncoders.Rows)
                {
                    // C# 4.0 upgrade - this is now needed as latest windows updates 7 8 like to hitch a lift !
                    if (row.Cells[ColumnSelected.Name] is DataGridViewCheckBoxCell && ((DataGridViewCheckBoxCell)row.Cells[ColumnSelected.Name]).Value != null && (bool)((DataGridViewCheckBoxCell)row.Cells[ColumnSelected.Name]).Value == true)
                    {
                        // Get the stream guid from the UICheckobject
                        UICheck streamCheck = row.DataBoundItem as UICheck;
                        if (streamCheck != null)
                            streams.Add(streamCheck.StreamGuid);
                    }
                }

                //Compare current stream selection to orginal selection to see if changes need to be made
                bool streamsChanged = _user.Streams.Count != streams.Count;
                // Compares the sets by count and then by membership. For example, original {A,B}
                // against {A,C}: the counts match, but C is missing from the original, so
                // streamsChanged becomes true.
                if (!streamsChanged)
                {
                    foreach (string stream in streams)
                    {
                        if (!_user.Streams.Contains(stream))
                        {
                            streamsChanged = true;
                            break;
                        }
                    }
                }

                //Streams have been added or removed from the users selection
                if (streamsChanged)
                {
                    // Updating user replaces the user streams aswell, so just update them here

                    UserStreams userStream = new UserStreams(_user.Guid, streams, true);
                    // Sends the complete new stream list for the user rather than a list of
                    // differences.
                    WCFCommsMessage result = _wcfServiceClient.GenericCall(new WCFCommsMessage(CommandUpdateUserStreams, CommsMessageVersion, UserStreams.ToBytes(userStream, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));


                    // Unlike the record update, a missing or mismatched reply leaves this null and
                    // reports failure.
                    User user = null;
                    if (result != null && result.MessageVersion == CommsMessageVersion)
                    {
                        user = Melledor.StreamingServer.Comms.WCF.User.FromBytes(result.Data);
                    }

                    if (user == null)
                    {
                        ShowError("Failed to update user");
                        return false;
                    }


                    // Replicates the same stream list and flag that were sent locally.
                    if (_serverReplicationManipulation.IsReplicationActive())
                    {
                        List<string> failedServers = new List<string>();
                        if (!_serverReplicationManipulation.UpdateUserStreams(_selectedServer, _user.Guid, streams, true, out failedServers))
                        {
                            MessageBox.Show("User Update Replication" + HelperFunctions.GenerateFailedOnServersMessage(failedServers), "User Update", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }

                // Null means "(None)" is selected, which leads to the remove-default branch below.
                string defaultStreamGuid = null;
                //get the selected default stream, remove all current known if none is set
                Melledor.StreamingServer.Comms.WCF.Stream selectedStream = comboDefault.SelectedItem as Melledor.StreamingServer.Comms.WCF.Stream;
                if (selectedStream != null)
                    defaultStreamGuid = selectedStream.Guid;

                //Check if default stream has changed
                if (_user.DynamicStream != defaultStreamGuid)
                {
                    // Choosing "(None)" for a user who had a default sends a remove command
                    // carrying only the user Guid.
                    if (string.IsNullOrEmpty(defaultStreamGuid))
                    {

                        // The reply is not read, so only an exception here counts as failure.
                        _wcfServiceClient.GenericCall(new WCFCommsMessage(CommandRemoveUserDynamicStream,
                            CommsMessageVersion,
                            WCFCommsHelper.ObjectToByteArray(_user.Guid, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));

                        if (_serverReplicationManipulation.IsReplicationActive())
                        {
                            List<string> failedServers = new List<string>();
                            if (!_serverReplicationManipulation.RemoveUserDynamicStream(_selectedServer, _user.Guid, out failedServers))
                            {
                                MessageBox.Show("User Remove Stream Replication" + HelperFunctions.GenerateFailedOnServersMessage(failedServers), "User Update", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                    else
                    {
                        // The server receives a two-element list in the order user Guid, then
                        // stream Guid.
                        List<object> objects = new List<object>(new object[] { _user.Guid, defaultStreamGuid });

                        // As with removal, the reply is ignored.
                        _wcfServiceClient.GenericCall(new WCFCommsMessage(CommandSetUserDynamicStreamByGuid,
                            CommsMessageVersion,
                            WCFCommsHelper.ObjectToByteArray(objects, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));

                        if (_serverReplicationManipulation.IsReplicationActive())
                        {
                            List<string> failedServers = new List<string>();
                            if (!_serverReplicationManipulation.SetUserDynamicStreamByGuid(_selectedServer, _user.Guid, defaultStreamGuid, out failedServers))
                            {
                                MessageBox.Show("User Set Stream Replication" + HelperFunctions.GenerateFailedOnServersMessage(failedServers), "User Update", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowError("Failed to update user: " + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies the encoder select-all state to every stream row. It does nothing during Load or
        /// while the grid handler flips this box itself.
        /// </summary>
        private void checkBoxSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            if (!_suppressAllCheckEvent)
            {
                //disable datasource
                dataGridViewEncoders.DataSource = null;

                // set all checks
                foreach (UICheck check in _userStreams)
                {
                    check.ColumnSelected = checkBoxSelectAll.Checked;
                }

                //set datasource
                dataGridViewEncoders.DataSource = _userStreams;
            }
        }

        /// <summary>
        /// Fills the password box with eight characters drawn from 62 letters and digits, using a
        /// cryptographic random source.
        /// </summary>
        private void buttonRandomise_Click(object sender, EventArgs e)
        {
            // Generate a random 8 character password
            const string allowedChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

            StringBuilder password = new StringBuilder();
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                // Four bytes per character are read as one unsigned 32-bit value.
                byte[] buffer = new byte[4];

                for (int index = 0; index < 8; index++)
                {
                    random.GetBytes(buffer);
                    // The value modulo 62 picks the character. For example, a value of 100 gives
                    // 100 % 62 = 38, which is index 38, the letter 'm' (0–25 are A–Z, 26–51 a–z,
                    // 52–61 digits).
                    password.Append(allowedChars[(int)(BitConverter.ToUInt32(buffer, 0) % (uint)allowedChars.Length)]);
                }
            }

            textPassword.Text = password.ToString();
        }

        /// <summary>
        /// Commits a pending checkbox edit as soon as its content is clicked. A DataGridView
        /// checkbox otherwise keeps the new value uncommitted until the cell is left, and
        /// CellValueChanged would fire late.
        /// </summary>
        private void dataGridViewEncoders_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ignore clicks that are not on the selection column.
            DataGridView grid = sender as DataGridView;
            if (grid == null)
                return;

            // Requires a real data cell in the selection column that is in edit mode and has an
            // uncommitted change.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && grid.Columns[e.ColumnIndex] == ColumnSelected && grid.CurrentCell.IsInEditMode && grid.IsCurrentCellDirty)
                grid.EndEdit();

        }

        /// <summary>
        /// After a committed change in the selection column, keeps the encoder select-all box in
        /// step. It is ticked when every stream is ticked and cleared when none is; a mixed set
        /// leaves it as it is.
        /// </summary>
        private void dataGridViewEncoders_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = sender as DataGridView;
            if (grid == null)
                return;

            // Check for change of checkbox value
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && grid.Columns[e.ColumnIndex] == ColumnSelected && !_suppressAllCheckEvent)
            {
                //Check all check boxes are checked or all are unchecked
                bool AllSelected = true;
                // The scan stops at the first pair of differing rows. For example, [true, false,
                // ...] sets both flags to false after two rows.
                bool AllUnSelected = true;

                // Reads the bound UICheck objects, which hold the value just committed from the
                // cell.
                foreach (UICheck streamCheck in _userStreams)
                {
                    // If unchecked
                    if (streamCheck.ColumnSelected == false)
                    {
                        AllSelected = false;  // All streams are no longer selected

                        if (AllUnSelected == false)
                        {
                            break; // One is checked and one unchecked, no need to do rest check
                        }
                    }
                    else
                    {
                        AllUnSelected = false; // All stream are no longer unselected

                        if (AllSelected == false)
                        {
                            break; // One is checked and one unchecked, no need to do rest check
                        }
                    }
                }

                // Currently not checked, should be checked, toggle
                if (AllSelected == true && checkBoxSelectAll.Checked == false)
                {
                    // Raising the flag around the assignment stops
                    // checkBoxSelectAll_CheckedChanged from rewriting every row.
                    _suppressAllCheckEvent = true;
                    checkBoxSelectAll.Checked = true;
                    _suppressAllCheckEvent = false;
                }

                // Currently checked, should be unchecked, toggle
                if (AllUnSelected == true && checkBoxSelectAll.Checked == true)
                {
                    // Same guard when every stream has been unticked.
                    _suppressAllCheckEvent = true;
                    checkBoxSelectAll.Checked = false;
                    _suppressAllCheckEvent = false;
                }
            }
        }

        /// <summary>
        /// Also commits on mouse-up in the selection column. This catches clicks that
        /// CellContentClick does not report, such as clicks beside the checkbox glyph.
        /// </summary>
        private void dataGridViewEncoders_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Ignore clicks that are not on the selection column.
            DataGridView grid = sender as DataGridView;
            if (grid == null)
                return;

            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && grid.Columns[e.ColumnIndex] == ColumnSelected)
                grid.EndEdit();
        }

        #endregion

        #region IDialogSafeClose Members

        /// <summary>
        /// Closes the form from any thread.
        /// </summary>
        public void SafeClose()
        {
            if (this.InvokeRequired)
            {
                // Queues the call on the form's UI thread and returns at once, because Close must
                // run on the thread that owns the form.
                this.BeginInvoke(new Action(() => SafeClose()));
                return;
            }

            this.Close();
        }

        #endregion

        /// <summary>
        /// Applies the permissions Select All state to the permission boxes. Local record and local
        /// snapshot are always set to true, whether the box is ticked or cleared. Ten other
        /// permissions follow the box.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            //reset main check boxes
            checkBoxLocalRecord.Checked = true;
            checkBoxLocalSnapshot.Checked = true;
            // Each box set to false runs its own handler, which clears chkSelectAll with this
            // handler detached, so unticking the master cannot recurse.
            checkBoxUserConfig.Checked
            = checkBoxAudioOutput.Checked
            = checkBoxAlarmOutput.Checked
            = checkBoxFileEventDelete.Checked
            = checkBoxFileEventAccess.Checked
            = checkBoxFileEncryptionControl.Checked
            = chkRemoteServices.Checked
            = checkBoxProfile.Checked
            = checkBoxInput.Checked
            = checkBoxPTZ.Checked = chkSelectAll.Checked;

            //reset viewer check boxes
            if (checkBoxVB1XViewer.Enabled)
            {
                // Viewer boxes disabled by a full licence quota are left unchanged, so Select All
                // cannot grant an unavailable viewer.
                checkBoxVB1XViewer.Checked = chkSelectAll.Checked;
            }

            if (checkBoxWebViewer.Enabled)
            {
                checkBoxWebViewer.Checked = chkSelectAll.Checked;
            }

            if (checkBoxWebAdvancedViewer.Enabled)
            {
                checkBoxWebAdvancedViewer.Checked = chkSelectAll.Checked;
            }
        }

        /// <summary>
        /// Unticks the permissions Select All box without running chkSelectAll_CheckedChanged,
        /// which would otherwise clear every permission.
        /// </summary>
        void SetSelectedAllPermissionsNotCheckedNoEventTrigger()
        {
            // The handler has to be detached before the assignment and reattached after it.
            chkSelectAll.CheckedChanged -= new EventHandler(chkSelectAll_CheckedChanged);
            chkSelectAll.Checked = false;
            chkSelectAll.CheckedChanged += new EventHandler(chkSelectAll_CheckedChanged);
        }

        /// <summary>
        /// Unchecking any single permission clears the master box; checking one never re-ticks it.
        /// </summary>
        private void checkBoxPTZ_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkBoxPTZ.Checked)
                SetSelectedAllPermissionsNotCheckedNoEventTrigger();
        }

        private void checkBoxInput_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkBoxInput.Checked)
                SetSelectedAllPermissionsNotCheckedNoEventTrigger();
        }

        private void checkBoxProfile_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkBoxProfile.Checked)
                SetSelectedAllPermissionsNotCheckedNoEventTrigger();
        }

        private void checkBoxLocalRecord_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkBoxLocalRecord.Checked)
                SetSelectedAllPermissionsNotCheckedNoEventTrigger();
        }

        private void checkBoxLocalSnapshot_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkBoxLocalSnapshot.Checked)
                SetSelectedAllPermissionsNotCheckedNoEventTrigger();
        }

        private void checkBoxUserConfig_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkBoxUserConfig.Checked)
                SetSelectedAllPermissionsNotCheckedNoEventTrigger();
        }

        private void checkBoxFileEventAccess_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkBoxFileEventAccess.Checked)
                SetSelectedAllPermissionsNotCheckedNoEventTrigger();
        }

        private void checkBoxFileEventDelete_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkBoxFileEventDelete.Checked)
                SetSelectedAllPermissionsNotCheckedNoEventTrigger();
        }

        private void checkBoxAudioOutput_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkBoxAudioOutput.Checked)
                SetSelectedAllPermissionsNotCheckedNoEventTrigger();
        }

        private void checkBoxAlarmOutput_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkBoxAlarmOutput.Checked)
                SetSelectedAllPermissionsNotCheckedNoEventTrigger();
        }

        private void checkBoxFileEncryptionControl_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkBoxFileEncryptionControl.Checked)
                SetSelectedAllPermissionsNotCheckedNoEventTrigger();
        }

        private void chkRemoteServices_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkRemoteServices.Checked)
                SetSelectedAllPermissionsNotCheckedNoEventTrigger();
        }

        /// <summary>
        /// Edits the mobile configuration XML in a child dialog. The result is stored only on OK;
        /// Cancel keeps the previous XML.
        /// </summary>
        private void btnEditMobileClientConfiguration_Click(object sender, EventArgs e)
        {
            FormEditMobileClientConfig formEditMobileClientConfig = new FormEditMobileClientConfig(_mobileApplictionConfigXml, _wcfServiceClient);

            if (formEditMobileClientConfig.ShowDialog() == DialogResult.OK)
            {
                _mobileApplictionConfigXml = formEditMobileClientConfig.MobileApplictionConfigXml;
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            formEditMobileClientConfig.Dispose();
        }

        private void checkBoxVB1XViewer_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike Load and the admin handler, this line does not consider the Admin box.
            groupBoxMobileConfig.Enabled = checkBoxVB1XViewer.Checked;

            if (!checkBoxVB1XViewer.Checked)
                SetSelectedAllPermissionsNotCheckedNoEventTrigger();
        }

        private void checkBoxWebViewer_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkBoxWebViewer.Checked)
                SetSelectedAllPermissionsNotCheckedNoEventTrigger();
        }

        private void checkBoxWebAdvancedViewer_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkBoxWebAdvancedViewer.Checked)
                SetSelectedAllPermissionsNotCheckedNoEventTrigger();
        }

        /// <summary>
        /// Ticking Admin disables the permissions, default-stream and encoder areas and greys the
        /// grid. Unticking restores them.
        /// </summary>
        private void checkBoxAdmin_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxPermissions.Enabled = comboDefault.Enabled = groupBox1.Enabled = !checkBoxAdmin.Checked;

            // Super User is re-enabled only when Load found quota left, so unticking Admin cannot
            // bypass a full super-user quota.
            checkBoxSuperUser.Enabled = _userIsAllowedTobeSuper ? !checkBoxAdmin.Checked : false;

            // The mobile settings need a non-admin user with the mobile viewer box ticked.
            groupBoxMobileConfig.Enabled = !checkBoxAdmin.Checked && checkBoxVB1XViewer.Checked;

            // Both the grid background and the default cell background switch between Window and
            // Control colours to show the disabled look.
            dataGridViewEncoders.BackgroundColor = dataGridViewEncoders.DefaultCellStyle.BackColor = !checkBoxAdmin.Checked ? SystemColors.Window : SystemColors.Control;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Container whose contents are disposed with the form.
        /// </summary>
        private IContainer components = null;
        private ComboBox comboDefault;
        private Label label3;
        private TextBox textPassword;
        private Label label2;
        private TextBox textUsername;
        private Label label1;
        private Button buttonCancelStream;
        private Button buttonOKUser;
        private CheckBox checkBoxSelectAll;
        private GroupBox groupBoxUser;
        private GroupBox groupBox1;
        private Button buttonRandomise;
        private CheckBox checkBoxPTZ;
        private CheckBox checkBoxInput;
        private CheckBox checkBoxProfile;
        private GroupBox groupBoxPermissions;
        private CheckBox checkBoxAdmin;
        private CheckBox checkBoxFileEventDelete;
        private CheckBox checkBoxFileEventAccess;
        private CheckBox checkBoxAlarmOutput;
        private CheckBox checkBoxAudioOutput;
        private CheckBox checkBoxUserConfig;
        private DataGridView dataGridViewEncoders;
        private CheckBox checkBoxLocalSnapshot;
        private CheckBox checkBoxLocalRecord;
        private CheckBox checkBoxFileEncryptionControl;
        private CheckBox chkRemoteServices;
        private CheckBox chkSelectAll;
        private GroupBox groupBoxMobileConfig;
        private Button btnEditMobileClientConfiguration;
        private CheckBox checkBoxSuperUser;
        private CheckBox checkBoxWebViewer;
        private CheckBox checkBoxWebAdvancedViewer;
        private CheckBox checkBoxVB1XViewer;
        private Label labelSuperUserMax;
        private Label labelAdminMax;
        private Label labelVB1xViewerMax;
        private Label labelWebViewerMax;
        private Label labelWebAdvViewerMax;
        /// <summary>
        /// The grid handlers compare clicked columns to this object by reference, and the save
        /// methods index row cells by its Name.
        /// </summary>
        private DataGridViewCheckBoxColumn ColumnSelected;
        private DataGridViewTextBoxColumn ColumnName;
        private DataGridViewTextBoxColumn StreamGuid;
        private Panel panel1;

        /// <summary>
        /// Disposes the designer container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and wires every event handler used above. Points to
        /// note: the encoder select-all box starts checked, the password allows 25 characters and
        /// the name 50, the StreamGuid column is hidden, and the title "#" is replaced in Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboDefault = new ComboBox();
            this.label3 = new Label();
            this.textPassword = new TextBox();
            this.label2 = new Label();
            this.textUsername = new TextBox();
            this.label1 = new Label();
            this.buttonCancelStream = new Button();
            this.buttonOKUser = new Button();
            this.checkBoxSelectAll = new CheckBox();
            this.groupBoxUser = new GroupBox();
            this.labelAdminMax = new Label();
            this.labelSuperUserMax = new Label();
            this.checkBoxSuperUser = new CheckBox();
            this.buttonRandomise = new Button();
            this.checkBoxAdmin = new CheckBox();
            this.groupBox1 = new GroupBox();
            this.dataGridViewEncoders = new DataGridView();
            this.ColumnSelected = new DataGridViewCheckBoxColumn();
            this.ColumnName = new DataGridViewTextBoxColumn();
            this.StreamGuid = new DataGridViewTextBoxColumn();
            this.checkBoxPTZ = new CheckBox();
            this.checkBoxInput = new CheckBox();
            this.checkBoxProfile = new CheckBox();
            this.groupBoxPermissions = new GroupBox();
            this.labelVB1xViewerMax = new Label();
            this.labelWebViewerMax = new Label();
            this.labelWebAdvViewerMax = new Label();
            this.checkBoxWebViewer = new CheckBox();
            this.checkBoxWebAdvancedViewer = new CheckBox();
            this.checkBoxVB1XViewer = new CheckBox();
            this.chkSelectAll = new CheckBox();
            this.chkRemoteServices = new CheckBox();
            this.checkBoxFileEncryptionControl = new CheckBox();
            this.checkBoxLocalSnapshot = new CheckBox();
            this.checkBoxLocalRecord = new CheckBox();
            this.checkBoxUserConfig = new CheckBox();
            this.checkBoxAlarmOutput = new CheckBox();
            this.checkBoxAudioOutput = new CheckBox();
            this.checkBoxFileEventDelete = new CheckBox();
            this.checkBoxFileEventAccess = new CheckBox();
            this.groupBoxMobileConfig = new GroupBox();
            this.btnEditMobileClientConfiguration = new Button();
            this.panel1 = new Panel();
            this.groupBoxUser.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.dataGridViewEncoders)).BeginInit();
            this.groupBoxPermissions.SuspendLayout();
            this.groupBoxMobileConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboDefault
            // 
            this.comboDefault.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboDefault.FlatStyle = FlatStyle.System;
            this.comboDefault.FormattingEnabled = true;
            this.comboDefault.Location = new Point(99, 73);
            this.comboDefault.Name = "comboDefault";
            this.comboDefault.Size = new Size(161, 21);
            this.comboDefault.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.FlatStyle = FlatStyle.System;
            this.label3.Location = new Point(14, 76);
            this.label3.Name = "label3";
            this.label3.Size = new Size(68, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Ops Channel";
            // 
            // textPassword
            // 
            this.textPassword.Location = new Point(99, 47);
            this.textPassword.MaxLength = 25;
            this.textPassword.Name = "textPassword";
            this.textPassword.Size = new Size(80, 20);
            this.textPassword.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.FlatStyle = FlatStyle.System;
            this.label2.Location = new Point(14, 50);
            this.label2.Name = "label2";
            this.label2.Size = new Size(53, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Password";
            // 
            // textUsername
            // 
            this.textUsername.Location = new Point(99, 21);
            this.textUsername.MaxLength = 50;
            this.textUsername.Name = "textUsername";
            this.textUsername.Size = new Size(161, 20);
            this.textUsername.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.FlatStyle = FlatStyle.System;
            this.label1.Location = new Point(14, 24);
            this.label1.Name = "label1";
            this.label1.Size = new Size(35, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name";
            // 
            // buttonCancelStream
            // 
            this.buttonCancelStream.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancelStream.FlatStyle = FlatStyle.System;
            this.buttonCancelStream.Location = new Point(471, 660);
            this.buttonCancelStream.Name = "buttonCancelStream";
            this.buttonCancelStream.Size = new Size(75, 23);
            this.buttonCancelStream.TabIndex = 5;
            this.buttonCancelStream.Text = "Cancel";
            this.buttonCancelStream.UseVisualStyleBackColor = true;
            this.buttonCancelStream.Click += new EventHandler(this.buttonCancelStream_Click);
            // 
            // buttonOKUser
            // 
            this.buttonOKUser.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOKUser.FlatStyle = FlatStyle.System;
            this.buttonOKUser.Location = new Point(390, 660);
            this.buttonOKUser.Name = "buttonOKUser";
            this.buttonOKUser.Size = new Size(75, 23);
            this.buttonOKUser.TabIndex = 4;
            this.buttonOKUser.Text = "OK";
            this.buttonOKUser.UseVisualStyleBackColor = true;
            this.buttonOKUser.Click += new EventHandler(this.buttonOKUser_Click);
            // 
            // checkBoxSelectAll
            // 
            this.checkBoxSelectAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.checkBoxSelectAll.AutoSize = true;
            this.checkBoxSelectAll.Checked = true;
            this.checkBoxSelectAll.CheckState = CheckState.Checked;
            this.checkBoxSelectAll.FlatStyle = FlatStyle.System;
            this.checkBoxSelectAll.Location = new Point(155, 614);
            this.checkBoxSelectAll.Name = "checkBoxSelectAll";
            this.checkBoxSelectAll.Size = new Size(76, 18);
            this.checkBoxSelectAll.TabIndex = 1;
            this.checkBoxSelectAll.Text = "Select All";
            this.checkBoxSelectAll.UseVisualStyleBackColor = true;
            this.checkBoxSelectAll.CheckedChanged += new EventHandler(this.checkBoxSelectAll_CheckedChanged);
            // 
            // groupBoxUser
            // 
            this.groupBoxUser.Controls.Add(this.labelAdminMax);
            this.groupBoxUser.Controls.Add(this.labelSuperUserMax);
            this.groupBoxUser.Controls.Add(this.checkBoxSuperUser);
            this.groupBoxUser.Controls.Add(this.buttonRandomise);
            this.groupBoxUser.Controls.Add(this.label1);
            this.groupBoxUser.Controls.Add(this.textUsername);
            this.groupBoxUser.Controls.Add(this.label2);
            this.groupBoxUser.Controls.Add(this.textPassword);
            this.groupBoxUser.Controls.Add(this.comboDefault);
            this.groupBoxUser.Controls.Add(this.label3);
            this.groupBoxUser.Controls.Add(this.checkBoxAdmin);
            this.groupBoxUser.FlatStyle = FlatStyle.System;
            this.groupBoxUser.Location = new Point(12, 12);
            this.groupBoxUser.Name = "groupBoxUser";
            this.groupBoxUser.Size = new Size(280, 152);
            this.groupBoxUser.TabIndex = 0;
            this.groupBoxUser.TabStop = false;
            this.groupBoxUser.Text = "User";
            // 
            // labelAdminMax
            // 
            this.labelAdminMax.AutoSize = true;
            this.labelAdminMax.Enabled = false;
            this.labelAdminMax.Location = new Point(175, 103);
            this.labelAdminMax.Name = "labelAdminMax";
            this.labelAdminMax.Size = new Size(99, 13);
            this.labelAdminMax.TabIndex = 10;
            this.labelAdminMax.Text = "(Maximum reached)";
            this.labelAdminMax.Visible = false;
            // 
            // labelSuperUserMax
            // 
            this.labelSuperUserMax.AutoSize = true;
            this.labelSuperUserMax.Enabled = false;
            this.labelSuperUserMax.Location = new Point(175, 126);
            this.labelSuperUserMax.Name = "labelSuperUserMax";
            this.labelSuperUserMax.Size = new Size(99, 13);
            this.labelSuperUserMax.TabIndex = 9;
            this.labelSuperUserMax.Text = "(Maximum reached)";
            this.labelSuperUserMax.Visible = false;
            // 
            // checkBoxSuperUser
            // 
            this.checkBoxSuperUser.AutoSize = true;
            this.checkBoxSuperUser.Location = new Point(14, 125);
            this.checkBoxSuperUser.Name = "checkBoxSuperUser";
            this.checkBoxSuperUser.Size = new Size(79, 17);
            this.checkBoxSuperUser.TabIndex = 8;
            this.checkBoxSuperUser.Text = "Super User";
            this.checkBoxSuperUser.UseVisualStyleBackColor = true;
            // 
            // buttonRandomise
            // 
            this.buttonRandomise.Location = new Point(185, 45);
            this.buttonRandomise.Name = "buttonRandomise";
            this.buttonRandomise.Size = new Size(75, 23);
            this.buttonRandomise.TabIndex = 4;
            this.buttonRandomise.Text = "Randomise";
            this.buttonRandomise.UseVisualStyleBackColor = true;
            this.buttonRandomise.Click += new EventHandler(this.buttonRandomise_Click);
            // 
            // checkBoxAdmin
            // 
            this.checkBoxAdmin.AutoSize = true;
            this.checkBoxAdmin.Location = new Point(14, 102);
            this.checkBoxAdmin.Name = "checkBoxAdmin";
            this.checkBoxAdmin.Size = new Size(79, 17);
            this.checkBoxAdmin.TabIndex = 7;
            this.checkBoxAdmin.Text = "Admin Only";
            this.checkBoxAdmin.UseVisualStyleBackColor = true;
            this.checkBoxAdmin.CheckedChanged += new EventHandler(this.checkBoxAdmin_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.dataGridViewEncoders);
            this.groupBox1.Controls.Add(this.checkBoxSelectAll);
            this.groupBox1.Location = new Point(298, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(248, 638);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Encoder Access";
            // 
            // dataGridViewEncoders
            // 
            this.dataGridViewEncoders.AllowUserToAddRows = false;
            this.dataGridViewEncoders.AllowUserToDeleteRows = false;
            this.dataGridViewEncoders.AllowUserToResizeColumns = false;
            this.dataGridViewEncoders.AllowUserToResizeRows = false;
            this.dataGridViewEncoders.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridViewEncoders.BackgroundColor = SystemColors.Window;
            this.dataGridViewEncoders.BorderStyle = BorderStyle.None;
            this.dataGridViewEncoders.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewEncoders.Columns.AddRange(new DataGridViewColumn[] {
            this.ColumnSelected,
            this.ColumnName,
            this.StreamGuid});
            this.dataGridViewEncoders.Location = new Point(17, 24);
            this.dataGridViewEncoders.Name = "dataGridViewEncoders";
            this.dataGridViewEncoders.RowHeadersVisible = false;
            this.dataGridViewEncoders.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewEncoders.ShowCellErrors = false;
            this.dataGridViewEncoders.ShowCellToolTips = false;
            this.dataGridViewEncoders.ShowEditingIcon = false;
            this.dataGridViewEncoders.ShowRowErrors = false;
            this.dataGridViewEncoders.Size = new Size(214, 584);
            this.dataGridViewEncoders.TabIndex = 0;
            this.dataGridViewEncoders.CellContentClick += new DataGridViewCellEventHandler(this.dataGridViewEncoders_CellContentClick);
            this.dataGridViewEncoders.CellMouseUp += new DataGridViewCellMouseEventHandler(this.dataGridViewEncoders_CellMouseUp);
            this.dataGridViewEncoders.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridViewEncoders_CellValueChanged);
            // 
            // ColumnSelected
            // 
            this.ColumnSelected.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.ColumnSelected.DataPropertyName = "ColumnSelected";
            this.ColumnSelected.HeaderText = "";
            this.ColumnSelected.Name = "ColumnSelected";
            this.ColumnSelected.SortMode = DataGridViewColumnSortMode.Automatic;
            this.ColumnSelected.Width = 19;
            // 
            // ColumnName
            // 
            this.ColumnName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnName.DataPropertyName = "ColumnName";
            this.ColumnName.HeaderText = "Name";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            // 
            // StreamGuid
            // 
            this.StreamGuid.DataPropertyName = "StreamGuid";
            this.StreamGuid.HeaderText = "StreamGuid";
            this.StreamGuid.Name = "StreamGuid";
            this.StreamGuid.Visible = false;
            // 
            // checkBoxPTZ
            // 
            this.checkBoxPTZ.AutoSize = true;
            this.checkBoxPTZ.Location = new Point(19, 72);
            this.checkBoxPTZ.Name = "checkBoxPTZ";
            this.checkBoxPTZ.Size = new Size(83, 17);
            this.checkBoxPTZ.TabIndex = 0;
            this.checkBoxPTZ.Text = "PTZ Control";
            this.checkBoxPTZ.UseVisualStyleBackColor = true;
            this.checkBoxPTZ.CheckedChanged += new EventHandler(this.checkBoxPTZ_CheckedChanged);
            // 
            // checkBoxInput
            // 
            this.checkBoxInput.AutoSize = true;
            this.checkBoxInput.Location = new Point(19, 95);
            this.checkBoxInput.Name = "checkBoxInput";
            this.checkBoxInput.Size = new Size(97, 17);
            this.checkBoxInput.TabIndex = 1;
            this.checkBoxInput.Text = "Switch Camera";
            this.checkBoxInput.UseVisualStyleBackColor = true;
            this.checkBoxInput.CheckedChanged += new EventHandler(this.checkBoxInput_CheckedChanged);
            // 
            // checkBoxProfile
            // 
            this.checkBoxProfile.AutoSize = true;
            this.checkBoxProfile.Location = new Point(19, 118);
            this.checkBoxProfile.Name = "checkBoxProfile";
            this.checkBoxProfile.Size = new Size(128, 17);
            this.checkBoxProfile.TabIndex = 2;
            this.checkBoxProfile.Text = "Change Video Quality";
            this.checkBoxProfile.UseVisualStyleBackColor = true;
            this.checkBoxProfile.CheckedChanged += new EventHandler(this.checkBoxProfile_CheckedChanged);
            // 
            // groupBoxPermissions
            // 
            this.groupBoxPermissions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.groupBoxPermissions.Controls.Add(this.panel1);
            this.groupBoxPermissions.Controls.Add(this.labelVB1xViewerMax);
            this.groupBoxPermissions.Controls.Add(this.labelWebViewerMax);
            this.groupBoxPermissions.Controls.Add(this.labelWebAdvViewerMax);
            this.groupBoxPermissions.Controls.Add(this.checkBoxWebViewer);
            this.groupBoxPermissions.Controls.Add(this.checkBoxWebAdvancedViewer);
            this.groupBoxPermissions.Controls.Add(this.checkBoxVB1XViewer);
            this.groupBoxPermissions.Controls.Add(this.chkSelectAll);
            this.groupBoxPermissions.Controls.Add(this.chkRemoteServices);
            this.groupBoxPermissions.Controls.Add(this.checkBoxFileEncryptionControl);
            this.groupBoxPermissions.Controls.Add(this.checkBoxLocalSnapshot);
            this.groupBoxPermissions.Controls.Add(this.checkBoxLocalRecord);
            this.groupBoxPermissions.Controls.Add(this.checkBoxUserConfig);
            this.groupBoxPermissions.Controls.Add(this.checkBoxAlarmOutput);
            this.groupBoxPermissions.Controls.Add(this.checkBoxAudioOutput);
            this.groupBoxPermissions.Controls.Add(this.checkBoxFileEventDelete);
            this.groupBoxPermissions.Controls.Add(this.checkBoxFileEventAccess);
            this.groupBoxPermissions.Controls.Add(this.checkBoxPTZ);
            this.groupBoxPermissions.Controls.Add(this.checkBoxInput);
            this.groupBoxPermissions.Controls.Add(this.checkBoxProfile);
            this.groupBoxPermissions.FlatStyle = FlatStyle.System;
            this.groupBoxPermissions.Location = new Point(12, 170);
            this.groupBoxPermissions.Name = "groupBoxPermissions";
            this.groupBoxPermissions.Size = new Size(280, 425);
            this.groupBoxPermissions.TabIndex = 1;
            this.groupBoxPermissions.TabStop = false;
            this.groupBoxPermissions.Text = "Permissions";
            // 
            // labelVB1xViewerMax
            // 
            this.labelVB1xViewerMax.AutoSize = true;
            this.labelVB1xViewerMax.Enabled = false;
            this.labelVB1xViewerMax.Location = new Point(161, 311);
            this.labelVB1xViewerMax.Name = "labelVB1xViewerMax";
            this.labelVB1xViewerMax.Size = new Size(99, 13);
            this.labelVB1xViewerMax.TabIndex = 21;
            this.labelVB1xViewerMax.Text = "(Maximum reached)";
            this.labelVB1xViewerMax.Visible = false;
            // 
            // labelWebViewerMax
            // 
            this.labelWebViewerMax.AutoSize = true;
            this.labelWebViewerMax.Enabled = false;
            this.labelWebViewerMax.Location = new Point(161, 334);
            this.labelWebViewerMax.Name = "labelWebViewerMax";
            this.labelWebViewerMax.Size = new Size(99, 13);
            this.labelWebViewerMax.TabIndex = 20;
            this.labelWebViewerMax.Text = "(Maximum reached)";
            this.labelWebViewerMax.Visible = false;
            // 
            // labelWebAdvViewerMax
            // 
            this.labelWebAdvViewerMax.AutoSize = true;
            this.labelWebAdvViewerMax.Enabled = false;
            this.labelWebAdvViewerMax.Location = new Point(161, 357);
            this.labelWebAdvViewerMax.Name = "labelWebAdvViewerMax";
            this.labelWebAdvViewerMax.Size = new Size(99, 13);
            this.labelWebAdvViewerMax.TabIndex = 19;
            this.labelWebAdvViewerMax.Text = "(Maximum reached)";
            this.labelWebAdvViewerMax.Visible = false;
            // 
            // checkBoxWebViewer
            // 
            this.checkBoxWebViewer.AutoSize = true;
            this.checkBoxWebViewer.Location = new Point(19, 333);
            this.checkBoxWebViewer.Name = "checkBoxWebViewer";
            this.checkBoxWebViewer.Size = new Size(84, 17);
            this.checkBoxWebViewer.TabIndex = 13;
            this.checkBoxWebViewer.Text = "Web Viewer";
            this.checkBoxWebViewer.UseVisualStyleBackColor = true;
            this.checkBoxWebViewer.CheckedChanged += new EventHandler(this.checkBoxWebViewer_CheckedChanged);
            // 
            // checkBoxWebAdvancedViewer
            // 
            this.checkBoxWebAdvancedViewer.AutoSize = true;
            this.checkBoxWebAdvancedViewer.Location = new Point(19, 356);
            this.checkBoxWebAdvancedViewer.Name = "checkBoxWebAdvancedViewer";
            this.checkBoxWebAdvancedViewer.Size = new Size(136, 17);
            this.checkBoxWebAdvancedViewer.TabIndex = 14;
            this.checkBoxWebAdvancedViewer.Text = "Web Advanced Viewer";
            this.checkBoxWebAdvancedViewer.UseVisualStyleBackColor = true;
            this.checkBoxWebAdvancedViewer.CheckedChanged += new EventHandler(this.checkBoxWebAdvancedViewer_CheckedChanged);
            // 
            // checkBoxVB1XViewer
            // 
            this.checkBoxVB1XViewer.AutoSize = true;
            this.checkBoxVB1XViewer.Location = new Point(19, 310);
            this.checkBoxVB1XViewer.Name = "checkBoxVB1XViewer";
            this.checkBoxVB1XViewer.Size = new Size(92, 17);
            this.checkBoxVB1XViewer.TabIndex = 12;
            this.checkBoxVB1XViewer.Text = "Mobile Viewer";
            this.checkBoxVB1XViewer.UseVisualStyleBackColor = true;
            this.checkBoxVB1XViewer.CheckedChanged += new EventHandler(this.checkBoxVB1XViewer_CheckedChanged);
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Location = new Point(19, 394);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new Size(70, 17);
            this.chkSelectAll.TabIndex = 15;
            this.chkSelectAll.Text = "Select All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // chkRemoteServices
            // 
            this.chkRemoteServices.AutoSize = true;
            this.chkRemoteServices.Location = new Point(19, 281);
            this.chkRemoteServices.Name = "chkRemoteServices";
            this.chkRemoteServices.Size = new Size(107, 17);
            this.chkRemoteServices.TabIndex = 11;
            this.chkRemoteServices.Text = "Remote Services";
            this.chkRemoteServices.UseVisualStyleBackColor = true;
            this.chkRemoteServices.CheckedChanged += new EventHandler(this.chkRemoteServices_CheckedChanged);
            // 
            // checkBoxFileEncryptionControl
            // 
            this.checkBoxFileEncryptionControl.AutoSize = true;
            this.checkBoxFileEncryptionControl.Location = new Point(19, 258);
            this.checkBoxFileEncryptionControl.Name = "checkBoxFileEncryptionControl";
            this.checkBoxFileEncryptionControl.Size = new Size(120, 17);
            this.checkBoxFileEncryptionControl.TabIndex = 10;
            this.checkBoxFileEncryptionControl.Text = "Encryption Services";
            this.checkBoxFileEncryptionControl.UseVisualStyleBackColor = true;
            this.checkBoxFileEncryptionControl.CheckedChanged += new EventHandler(this.checkBoxFileEncryptionControl_CheckedChanged);
            // 
            // checkBoxLocalSnapshot
            // 
            this.checkBoxLocalSnapshot.AutoSize = true;
            this.checkBoxLocalSnapshot.Location = new Point(19, 42);
            this.checkBoxLocalSnapshot.Name = "checkBoxLocalSnapshot";
            this.checkBoxLocalSnapshot.Size = new Size(100, 17);
            this.checkBoxLocalSnapshot.TabIndex = 4;
            this.checkBoxLocalSnapshot.Text = "Local Snapshot";
            this.checkBoxLocalSnapshot.UseVisualStyleBackColor = true;
            this.checkBoxLocalSnapshot.CheckedChanged += new EventHandler(this.checkBoxLocalSnapshot_CheckedChanged);
            // 
            // checkBoxLocalRecord
            // 
            this.checkBoxLocalRecord.AutoSize = true;
            this.checkBoxLocalRecord.Location = new Point(19, 19);
            this.checkBoxLocalRecord.Name = "checkBoxLocalRecord";
            this.checkBoxLocalRecord.Size = new Size(104, 17);
            this.checkBoxLocalRecord.TabIndex = 3;
            this.checkBoxLocalRecord.Text = "Local Recording";
            this.checkBoxLocalRecord.UseVisualStyleBackColor = true;
            this.checkBoxLocalRecord.CheckedChanged += new EventHandler(this.checkBoxLocalRecord_CheckedChanged);
            // 
            // checkBoxUserConfig
            // 
            this.checkBoxUserConfig.AutoSize = true;
            this.checkBoxUserConfig.Location = new Point(19, 143);
            this.checkBoxUserConfig.Name = "checkBoxUserConfig";
            this.checkBoxUserConfig.Size = new Size(133, 17);
            this.checkBoxUserConfig.TabIndex = 5;
            this.checkBoxUserConfig.Text = "Assign Video To Users";
            this.checkBoxUserConfig.UseVisualStyleBackColor = true;
            this.checkBoxUserConfig.CheckedChanged += new EventHandler(this.checkBoxUserConfig_CheckedChanged);
            // 
            // checkBoxAlarmOutput
            // 
            this.checkBoxAlarmOutput.AutoSize = true;
            this.checkBoxAlarmOutput.Location = new Point(19, 235);
            this.checkBoxAlarmOutput.Name = "checkBoxAlarmOutput";
            this.checkBoxAlarmOutput.Size = new Size(123, 17);
            this.checkBoxAlarmOutput.TabIndex = 9;
            this.checkBoxAlarmOutput.Text = "Alarm Output Control";
            this.checkBoxAlarmOutput.UseVisualStyleBackColor = true;
            this.checkBoxAlarmOutput.CheckedChanged += new EventHandler(this.checkBoxAlarmOutput_CheckedChanged);
            // 
            // checkBoxAudioOutput
            // 
            this.checkBoxAudioOutput.AutoSize = true;
            this.checkBoxAudioOutput.Location = new Point(19, 212);
            this.checkBoxAudioOutput.Name = "checkBoxAudioOutput";
            this.checkBoxAudioOutput.Size = new Size(124, 17);
            this.checkBoxAudioOutput.TabIndex = 8;
            this.checkBoxAudioOutput.Text = "Audio Output Control";
            this.checkBoxAudioOutput.UseVisualStyleBackColor = true;
            this.checkBoxAudioOutput.CheckedChanged += new EventHandler(this.checkBoxAudioOutput_CheckedChanged);
            // 
            // checkBoxFileEventDelete
            // 
            this.checkBoxFileEventDelete.AutoSize = true;
            this.checkBoxFileEventDelete.Location = new Point(19, 189);
            this.checkBoxFileEventDelete.Name = "checkBoxFileEventDelete";
            this.checkBoxFileEventDelete.Size = new Size(149, 17);
            this.checkBoxFileEventDelete.TabIndex = 7;
            this.checkBoxFileEventDelete.Text = "Recordings/Event Control";
            this.checkBoxFileEventDelete.UseVisualStyleBackColor = true;
            this.checkBoxFileEventDelete.CheckedChanged += new EventHandler(this.checkBoxFileEventDelete_CheckedChanged);
            // 
            // checkBoxFileEventAccess
            // 
            this.checkBoxFileEventAccess.AutoSize = true;
            this.checkBoxFileEventAccess.Location = new Point(19, 166);
            this.checkBoxFileEventAccess.Name = "checkBoxFileEventAccess";
            this.checkBoxFileEventAccess.Size = new Size(151, 17);
            this.checkBoxFileEventAccess.TabIndex = 6;
            this.checkBoxFileEventAccess.Text = "Recordings/Event Access";
            this.checkBoxFileEventAccess.UseVisualStyleBackColor = true;
            this.checkBoxFileEventAccess.CheckedChanged += new EventHandler(this.checkBoxFileEventAccess_CheckedChanged);
            // 
            // groupBoxMobileConfig
            // 
            this.groupBoxMobileConfig.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.groupBoxMobileConfig.Controls.Add(this.btnEditMobileClientConfiguration);
            this.groupBoxMobileConfig.Location = new Point(12, 601);
            this.groupBoxMobileConfig.Name = "groupBoxMobileConfig";
            this.groupBoxMobileConfig.Size = new Size(280, 49);
            this.groupBoxMobileConfig.TabIndex = 2;
            this.groupBoxMobileConfig.TabStop = false;
            this.groupBoxMobileConfig.Text = "Mobile";
            // 
            // btnEditMobileClientConfiguration
            // 
            this.btnEditMobileClientConfiguration.Location = new Point(18, 19);
            this.btnEditMobileClientConfiguration.Name = "btnEditMobileClientConfiguration";
            this.btnEditMobileClientConfiguration.Size = new Size(75, 23);
            this.btnEditMobileClientConfiguration.TabIndex = 0;
            this.btnEditMobileClientConfiguration.Text = "Edit";
            this.btnEditMobileClientConfiguration.UseVisualStyleBackColor = true;
            this.btnEditMobileClientConfiguration.Click += new EventHandler(this.btnEditMobileClientConfiguration_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = SystemColors.ScrollBar;
            this.panel1.Location = new Point(6, 63);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(270, 2);
            this.panel1.TabIndex = 22;
            // 
            // FormUser
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(558, 695);
            this.Controls.Add(this.groupBoxMobileConfig);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBoxUser);
            this.Controls.Add(this.buttonCancelStream);
            this.Controls.Add(this.buttonOKUser);
            this.Controls.Add(this.groupBoxPermissions);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(520, 486);
            this.Name = "FormUser";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "#";
            this.Load += new EventHandler(this.frmUser_Load);
            this.groupBoxUser.ResumeLayout(false);
            this.groupBoxUser.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.dataGridViewEncoders)).EndInit();
            this.groupBoxPermissions.ResumeLayout(false);
            this.groupBoxPermissions.PerformLayout();
            this.groupBoxMobileConfig.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Compares two DataGridView rows by the string value in one named column, then by a second
        /// column when the first ties. Each column has its own sort direction.
        /// </summary>
        public class MyTwoColumnComparer : IComparer
        {
            private string _SortColumnName1 = "";
            /// <summary>
            /// Set to 1 or -1 by the constructor and multiplied into each string comparison to give
            /// the sort direction.
            /// </summary>
            private int _SortOrderMultiplier1 = 0;

            private string _SortColumnName2 = "";
            private int _SortOrderMultiplier2 = 0;

            public MyTwoColumnComparer(String pSortColumnName1, SortOrder pSortOrder1,
                                       String pSortColumnName2, SortOrder pSortOrder2)
            {
                _SortColumnName1 = pSortColumnName1;
                // Only Ascending gives 1. Descending and None both give -1, which reverses the
                // comparison.
                _SortOrderMultiplier1 = (pSortOrder1 == SortOrder.Ascending) ? 1 : -1;
                _SortColumnName2 = pSortColumnName2;
                _SortOrderMultiplier2 = (pSortOrder2 == SortOrder.Ascending) ? 1 : -1;
            }

            /// <summary>
            /// Both arguments are cast to DataGridViewRow.
            /// </summary>
            public int Compare(Object x, Object y)
            {
                DataGridViewRow DataGridViewRow1 = (DataGridViewRow)x;
                DataGridViewRow DataGridViewRow2 = (DataGridViewRow)y;

                int CompareResult;

                // Cell values are compared by ToString text. For example, "Cam1" against "Cam2" in
                // ascending order gives a negative result, and in descending order a positive one.
                CompareResult = _SortOrderMultiplier1 * 
                        String.Compare(DataGridViewRow1.Cells[_SortColumnName1].Value.ToString(),
                                       DataGridViewRow2.Cells[_SortColumnName1].Value.ToString());

                // The second column decides only when the first column's text compares equal;
                // otherwise the first result is returned as is.
                if (CompareResult == 0)
                {
                    CompareResult = _SortOrderMultiplier2 * 
                        String.Compare(DataGridViewRow1.Cells[_SortColumnName2].Value.ToString(),
                                       DataGridViewRow2.Cells[_SortColumnName2].Value.ToString());
                }

                return (CompareResult);
            }
        }
    }
}
