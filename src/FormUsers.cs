/*
 * Windows Forms dialog that lists the user accounts of a streaming server and lets the operator
 * filter, add, edit and delete them and toggle their admin flag. PopulateUsers asks the service
 * for the list through a WCF generic call and deserializes it into a full list. The quick-find
 * handler then copies the matching entries into a second list, which a BindingSource feeds to the
 * grid. Deletes and admin changes go to the local service first; when replication is active they
 * are repeated on other servers through the replication interface, and any failures are reported.
 * The ConfigManager_ notifications move onto the UI thread and reload the list, and the child user
 * dialog is tracked under a lock so SafeClose can close it before closing this form.
 */
#region Using an libaries

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using StreamingServerServiceWCFInterface;
using Melledor.StreamingServer.Comms.WCF;

#endregion

namespace StreamingServerServiceConfigurationToolWCF
{
    /// <summary>
    /// Implements IDialogSafeClose so an owner on any thread can close this dialog and any FormUser
    /// it has open.
    /// </summary>
    internal class FormUsers : Form, IDialogSafeClose
    {
        #region Member Variables

        /// <summary>
        /// Channel for every service request made here; each request is a WCFCommsMessage carrying
        /// a message type, the current protocol version, a payload and the client transport
        /// setting.
        /// </summary>
        private IStreamingServerServiceWCFInterface _wcfServiceClient;

        /// <summary>
        /// Server this dialog edits; it is handed to FormUser and passed as the source server to
        /// every replication call.
        /// </summary>
        private ServerData _selectedServer;

        /// <summary>
        /// Full user list from the last successful fetch; PopulateUsers replaces the whole instance
        /// each time, and the filter reads from it.
        /// </summary>
        private SortableBindingList<User> _sortUsers = new SortableBindingList<User>();

        /// <summary>
        /// Filtered list actually bound to the grid; it is cleared and refilled in place by the
        /// quick-find handler rather than replaced, so the BindingSource keeps pointing at the same
        /// instance.
        /// </summary>
        private SortableBindingList<User> _sortUsersVisible = new SortableBindingList<User>();

        /// <summary>
        /// A server manipulation class for interaction with replication
        /// </summary>
        private IServerReplicationManipulation _serverReplicationManipulation;

        /// <summary>
        /// FormUser dialog currently shown by AddUser or EditUser, or null when none is open; read
        /// and written only under _formLock.
        /// </summary>
        private FormUser _frmUser;

        /// <summary>
        /// Guards _frmUser so SafeClose does not race with the code that opens and clears the child
        /// dialog.
        /// </summary>
        private object _formLock = new object();

        #endregion

        #region Designer Variables

        /// <summary>
        /// Container that owns the non-visual designer components (binding source, context menu)
        /// and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonAddUser;
        private System.Windows.Forms.ToolStripButton toolStripButtonEditUser;
        private System.Windows.Forms.ToolStripButton toolStripButtonDeleteUser;
        private System.Windows.Forms.BindingSource bindingSourceUsers;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ContextMenuStrip contextMenuUsers;
        private System.Windows.Forms.ToolStripMenuItem editUserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteUserToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorUsers;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSetAdmin;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRemoveAdmin;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCancelEncoderSearch;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox txbQuickFindEncoder;
        private System.Windows.Forms.DataGridViewImageColumn ColumnIsAdmin;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn LastConnectedDisplay;
        private System.Windows.Forms.DataGridViewImageColumn ColumnSuperUser;
        private System.Windows.Forms.DataGridViewImageColumn ColumnVB1XViewer;
        private System.Windows.Forms.DataGridViewImageColumn ColumnWeb;
        private System.Windows.Forms.DataGridViewImageColumn ColumnWebAdvanced;

        #endregion

        #region Constructor

        /// <summary>
        /// Needs all three dependencies before the form loads, because the Load handler immediately
        /// fetches users through the service client.
        /// </summary>
        public FormUsers(IStreamingServerServiceWCFInterface wcfServiceClient, IServerReplicationManipulation serverReplicationManipulation, ServerData selectedServer)
        {
            InitializeComponent();
            // The Edit and Delete toolbar buttons, the separator and both admin menu items are
            // hidden at construction, so by default only Add shows on the toolbar and only Edit
            // and Delete show in the context menu.
            toolStripButtonEditUser.Visible = false;
            toolStripButtonDeleteUser.Visible = false;
            toolStripSeparatorUsers.Visible = false;
            toolStripMenuItemSetAdmin.Visible = false;
            toolStripMenuItemRemoveAdmin.Visible = false;
            //Remove Default checkmark added by .Net
            ColumnIsAdmin.DefaultCellStyle.NullValue = null;
            // Stored for use by the load, CRUD and replication code below; nothing here checks for
            // null.
            this._wcfServiceClient = wcfServiceClient;
            this._serverReplicationManipulation = serverReplicationManipulation;
            this._selectedServer = selectedServer;
        }

        #endregion

        #region Events Handlers

        /// <summary>
        /// Turns off column generation before PopulateUsers assigns the DataSource, so the grid
        /// shows only the seven designer columns and the filter's fixed column indexes 1, 2, 5 and
        /// 6 stay valid.
        /// </summary>
        private void frmUsers_Load(object sender, EventArgs e)
        {
            dataGridView1.AutoGenerateColumns = false;
            PopulateUsers();
        }

        /// <summary>
        /// Signature used to re-post the ConfigManager_ notifications onto the UI thread.
        /// </summary>
        internal delegate void UserEventHandler(User p);

        /// <summary>
        /// May be raised off the UI thread; BeginInvoke queues the same call on the UI thread and
        /// returns without waiting, and that queued call then reloads the list and selects the
        /// added user by Guid among the rows still visible after filtering.
        /// </summary>
        public void ConfigManager_UserAdded(User user)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new UserEventHandler(ConfigManager_UserAdded), user);
                return;
            }
            PopulateUsers();
            //Find this record again
            bindingSourceUsers.Position = bindingSourceUsers.IndexOf(_sortUsersVisible.FirstOrDefault(u => u.Guid == user.Guid));
        }

        /// <summary>
        /// Same marshalling as ConfigManager_UserAdded; the reload keeps whichever user was
        /// selected before, as PopulateUsers does.
        /// </summary>
        public void ConfigManager_UserRemoved(User user)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new UserEventHandler(ConfigManager_UserRemoved), user);
                return;
            }
            PopulateUsers();
        }

        /// <summary>
        /// Any update to a user triggers a full reload rather than patching the one row.
        /// </summary>
        public void ConfigManager_UserUpdated(User user)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new UserEventHandler(ConfigManager_UserUpdated), user);
                return;
            }
            PopulateUsers();
        }

        /// <summary>
        /// Stream changes are not shown in the grid, but the list is reloaded the same way as for
        /// the other notifications.
        /// </summary>
        public void ConfigManager_UserStreamsChanged(User user)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new UserEventHandler(ConfigManager_UserStreamsChanged), user);
                return;
            }
            PopulateUsers();
        }

        public void ConfigManager_UserDynamicStreamChanged(User user)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new UserEventHandler(ConfigManager_UserDynamicStreamChanged), user);
                return;
            }
            PopulateUsers();
        }

        public void ConfigManager_UserDynamicStreamAdded(User user)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new UserEventHandler(ConfigManager_UserDynamicStreamAdded), user);
                return;
            }
            PopulateUsers();
        }

        public void ConfigManager_UserDynamicStreamRemoved(User user)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new UserEventHandler(ConfigManager_UserDynamicStreamRemoved), user);
                return;
            }
            PopulateUsers();
        }

        /// <summary>
        /// Reloads the grid from the service while trying to keep the same user selected. Example:
        /// with the user whose Guid is "g1" selected, a reload fetches the list, rebuilds the
        /// visible rows, and moves Position back to that user's index. A null reply, a reply with a
        /// different message version, or any exception returns early, leaving the previous lists
        /// and grid unchanged.
        /// </summary>
        private void PopulateUsers()
        {
            try
            {
                //Attempt to find the current user, if we have one
                User selUser = bindingSourceUsers.Current as User;
                // The Guid is captured before the reload, because the rebuild replaces the objects
                // behind Current.
                string lastGuid = selUser == null ? string.Empty : selUser.Guid;
                                
                // Requests the full user list with an empty payload.
                WCFCommsMessage wcfMessage = _wcfServiceClient.GenericCall(new WCFCommsMessage((int)WCFMessageType.ServiceClientGetUsers, (int)ProtocolVersion.CurrentMessageVersion, new byte[]{}, Program.LocalSettings.ClientTransport));
                if (wcfMessage == null) return;
                if (wcfMessage.MessageVersion != (int)ProtocolVersion.CurrentMessageVersion)
                {
                    return;
                }
                // Payload is deserialized as List<User>; a mismatched payload throws and is
                // swallowed by the catch below.
                List<User> users = (List<User>)WCFCommsHelper.ByteArrayToObject(wcfMessage.Data, typeof(List<User>));
                _sortUsers = new SortableBindingList<User>(users);
                // Rebinding is repeated on every reload; the grid always sees _sortUsersVisible
                // through bindingSourceUsers.
                bindingSourceUsers.DataSource = _sortUsersVisible;
                dataGridView1.DataSource = bindingSourceUsers;
                // Rebuilds _sortUsersVisible from the freshly loaded _sortUsers using the current
                // search text; without this call the grid keeps showing the previous list.
                this.txbQuickFindEncoder_TextChanged(null, null);
                //Find this record again
                if (!string.IsNullOrEmpty(lastGuid))
                {
                    // IndexOf searches the bound (filtered) list, so the position is found only
                    // when the remembered user passed the current search.
                    bindingSourceUsers.Position = bindingSourceUsers.IndexOf(users.FirstOrDefault(u => u.Guid == lastGuid));
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Edit and Delete toolbar buttons are enabled only while a row is current; an empty or
        /// fully filtered grid leaves Current null and disables both.
        /// </summary>
        private void bindingSourceUsers_CurrentChanged(object sender, EventArgs e)
        {
            User currUser = bindingSourceUsers.Current as User;
            toolStripButtonEditUser.Enabled = (currUser != null);
            toolStripButtonDeleteUser.Enabled = (currUser != null);
        }

        private void toolStripButtonAddUser_Click(object sender, EventArgs e)
        {
            AddUser();
        }

        private void toolStripButtonEditUser_Click(object sender, EventArgs e)
        {
            EditUser();
        }

        private void toolStripButtonDeleteUser_Click(object sender, EventArgs e)
        {
            DeleteUser();
        }

        private void addUserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddUser();
        }

        private void editUserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditUser();
        }

        private void deleteUserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteUser();
        }

        private void toolStripMenuItemSetAdmin_Click(object sender, EventArgs e)
        {
            SetAdmin();
        }

        private void toolStripMenuItemRemoveAdmin_Click(object sender, EventArgs e)
        {
            RemoveAdmin();
        }

        /// <summary>
        /// Checks the licence limit, then opens FormUser modally in add mode; this method does not
        /// reload the list itself.
        /// </summary>
        private void AddUser()
        {
            // Any failure here, including an empty reply, is reported and no dialog opens.
            try
            {
                WCFCommsMessage wcfMessage = _wcfServiceClient.GenericCall(new WCFCommsMessage((int)WCFMessageType.ServiceClientGetLicenceDetails, (int)ProtocolVersion.CurrentMessageVersion, null, Program.LocalSettings.ClientTransport));

                ServerLicence license = ServerLicence.FromBytes(wcfMessage.Data);
                // A MaxUsers of 0 or less means no limit; otherwise adding is refused once the
                // number of rows in the binding source reaches it, for example MaxUsers 5 with 5
                // rows listed.
                if (license.MaxUsers > 0 && bindingSourceUsers.Count >= license.MaxUsers)
                {
                    MessageBox.Show(this, "Maximum number of users already reached", "License restriction", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                lock (_formLock)
                {
                    // Created under the lock so SafeClose sees either null or a fully built
                    // dialog.
                    _frmUser = new FormUser(_wcfServiceClient, this._serverReplicationManipulation, _selectedServer);
                }
                // ShowDialog blocks here while pumping messages, so a SafeClose queued with
                // BeginInvoke can run during the dialog and close it; using then disposes the
                // dialog once it returns.
                using (_frmUser)
                    _frmUser.ShowDialog(this);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, string.Format("Error adding user: {0}", ex.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                // Runs on every path, including the licence refusal and errors, so _frmUser never
                // keeps pointing at a disposed dialog.
                lock (_formLock)
                {
                    _frmUser = null;
                }
            }
        }

        /// <summary>
        /// Opens FormUser in edit mode on the current User object itself; with no current row
        /// nothing happens. Unlike AddUser there is no try block, so exceptions from the dialog
        /// reach the caller.
        /// </summary>
        private void EditUser()
        {
            User user = (bindingSourceUsers.Current as User);
            //Did we manage to get a user
            if (user != null)
            {
                lock (_formLock)
                {
                    _frmUser = new FormUser(user, _wcfServiceClient, this._serverReplicationManipulation, _selectedServer);
                }
                using (_frmUser)
                    _frmUser.ShowDialog(this);
                lock (_formLock)
                {
                    _frmUser = null;
                }
            }
        }

        /// <summary>
        /// Deletes the current user after confirmation; the Yes/No/Cancel box defaults to No
        /// (Button2), and only Yes proceeds.
        /// </summary>
        private void DeleteUser()
        {
            User user = (bindingSourceUsers.Current as User);
            if (user != null)
            {
                try
                {
                    if (DialogResult.Yes.Equals(MessageBox.Show("Are you sure you want to delete this user?", "Confirm Delete", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)))
                    {
                        // The payload is only the user's Guid, serialized with the configured zip
                        // setting; the reply is not inspected.
                        _wcfServiceClient.GenericCall(new WCFCommsMessage((int)WCFMessageType.ServiceClientDeleteUser, (int)ProtocolVersion.CurrentMessageVersion, Melledor.StreamingServer.Comms.WCF.WCFCommsHelper.ObjectToByteArray(user.Guid, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));

                        // Replication runs after the local delete, and only when it is active; a
                        // failure on some servers is shown but does not undo the local delete.
                        if (this._serverReplicationManipulation.IsReplicationActive())
                        {
                            List<string> failedServerList = new List<string>();

                            // failedServerList is filled by the call and turned into the message
                            // text by HelperFunctions.
                            if (!this._serverReplicationManipulation.RemoveUser(this._selectedServer, user.Guid, out failedServerList))
                            {
                                MessageBox.Show("User Remove Replication" + HelperFunctions.GenerateFailedOnServersMessage(failedServerList), "User Update", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, string.Format("Error deleting user: {0}", ex.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Sets AllowAdmin on the bound User object in place, then sends the whole serialized user
        /// as an update to the local service.
        /// </summary>
        private void SetAdmin()
        {
            try
            {
                User us = (bindingSourceUsers.Current as User);
                if (us != null)
                {
                    us.AllowAdmin = true;

                    //Let the Data manager know of the change
                    _wcfServiceClient.GenericCall(new WCFCommsMessage((int)WCFMessageType.ServiceClientUpdateUser, (int)ProtocolVersion.CurrentMessageVersion, Melledor.StreamingServer.Comms.WCF.WCFCommsHelper.ObjectToByteArray(us, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));

                    if (this._serverReplicationManipulation.IsReplicationActive())
                    {
                        List<string> failedServerList = new List<string>();

                        // The replication call takes every field of the user individually, so a
                        // new User property must be added here and in RemoveAdmin to reach the
                        // other servers.
                        if (!this._serverReplicationManipulation.UpdateUser(
                            this._selectedServer,
                            us.Guid,
                            us.Name,
                            us.Password,
                            us.AllowPTZ,
                            us.AllowProfile,
                            us.AllowInput,
                            us.AllowFileAccess,
                            us.AllowEventAccess,
                            us.AllowFileDelete,
                            us.AllowEventDelete,
                            us.AllowAlarmOutput,
                            us.AllowAudioOutput,
                            us.AllowUserConfiguration,
                            us.AllowAdmin,
                            us.AllowRecordControl,
                            us.AllowLocalRecord,
                            us.AllowLocalSnapshot,
                            us.AllowFileEncryptionControl,
                            us.AllowRemoteServices,
                            us.MobileApplictionConfigXml,
                            us.IsSuperUser,
                            us.AllowVB1XViewer,
                            us.AllowWebViewer,
                            us.AllowWebAdvancedViewer,
                            out failedServerList))
                        {
                            MessageBox.Show("User Update Replication" + HelperFunctions.GenerateFailedOnServersMessage(failedServerList), "User Update", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the update or replication is shown in a plain message box,
                // without an owner window.
                MessageBox.Show(string.Format("Failed to update user to admin{0}{0}{1}", Environment.NewLine, ex.Message));
            }

        }

        /// <summary>
        /// Mirror of SetAdmin with AllowAdmin cleared; the same order holds: change the object,
        /// update the local service, then replicate if active.
        /// </summary>
        private void RemoveAdmin()
        {
            try
            {
                User user = (bindingSourceUsers.Current as User);
                if (user != null)
                {
                    user.AllowAdmin = false;
                    _wcfServiceClient.GenericCall(new WCFCommsMessage((int)WCFMessageType.ServiceClientUpdateUser, (int)ProtocolVersion.CurrentMessageVersion, Melledor.StreamingServer.Comms.WCF.WCFCommsHelper.ObjectToByteArray(user, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));

                    if (this._serverReplicationManipulation.IsReplicationActive())
                    {
                        List<string> failedServerList = new List<string>();

                        if (!this._serverReplicationManipulation.UpdateUser(
                            this._selectedServer,
                            user.Guid,
                            user.Name,
                            user.Password,
                            user.AllowPTZ,
                            user.AllowProfile,
                            user.AllowInput,
                            user.AllowFileAccess,
                            user.AllowEventAccess,
                            user.AllowFileDelete,
                            user.AllowEventDelete,
                            user.AllowAlarmOutput,
                            user.AllowAudioOutput,
                            user.AllowUserConfiguration,
                            user.AllowAdmin,
                            user.AllowRecordControl,
                            user.AllowLocalRecord,
                            user.AllowLocalSnapshot,
                            user.AllowFileEncryptionControl,
                            user.AllowRemoteServices,
                            user.MobileApplictionConfigXml,
                            user.IsSuperUser,
                            user.AllowVB1XViewer,
                            user.AllowWebViewer,
                            user.AllowWebAdvancedViewer,
                            out failedServerList))
                        {
                            MessageBox.Show("User Update Replication" + HelperFunctions.GenerateFailedOnServersMessage(failedServerList), "User Update", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Failed to update user to admin{0}{0}{1}", Environment.NewLine, ex.Message));
            }

        }

        /// <summary>
        /// Queries service status before the menu opens; if the reply is null, has another version,
        /// or the call throws, the method returns early and the Edit and Delete items keep their
        /// previous enabled state.
        /// </summary>
        private void contextMenuUsers_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                WCFCommsMessage wcfMessage = _wcfServiceClient.GenericCall(new WCFCommsMessage((int)WCFMessageType.ServiceClientGetStatus, (int)ProtocolVersion.CurrentMessageVersion, new byte[] { }, Program.LocalSettings.ClientTransport));
                if (wcfMessage == null) return;
                if (wcfMessage.MessageVersion != (int)ProtocolVersion.CurrentMessageVersion)
                {
                    return;
                }
                StatusData status = StatusData.FromBytes(wcfMessage.Data);
                // Edit and Delete are enabled only when a user row is current, matching the
                // toolbar rule in bindingSourceUsers_CurrentChanged.
                if ((bindingSourceUsers.Current as User) != null)
                {
                    editUserToolStripMenuItem.Enabled = true;
                    deleteUserToolStripMenuItem.Enabled = true;
                }
                else
                {
                    editUserToolStripMenuItem.Enabled = false;
                    deleteUserToolStripMenuItem.Enabled = false;
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Right-clicking a data cell makes it the current cell, which moves the binding source to
        /// that row, so the context menu acts on the row clicked rather than on the previous
        /// selection; header clicks have index -1 and are ignored.
        /// </summary>
        private void dataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (sender is DataGridView && e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                if (e.Button == MouseButtons.Right)
                {
                    (sender as DataGridView).CurrentCell = (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex];
                }
            }
        }

        /// <summary>
        /// Replaces the bool value of the five flag columns with a tick or blank image for display;
        /// non-bool values are left unchanged and are drawn using the column's NullValue.
        /// </summary>
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                if (dataGridView1.Columns[e.ColumnIndex] == ColumnIsAdmin || dataGridView1.Columns[e.ColumnIndex] == ColumnVB1XViewer || dataGridView1.Columns[e.ColumnIndex] == ColumnWeb || dataGridView1.Columns[e.ColumnIndex] == ColumnWebAdvanced || dataGridView1.Columns[e.ColumnIndex] == ColumnSuperUser)
                {

                    if (e.Value is bool)
                    {
                        e.Value = (bool)e.Value ? Properties.Resources.tick : Properties.Resources.blank;
                    }
                }
            }
        }

        /// <summary>
        /// Jump-to-letter: a letter key selects the first row whose Name starts with it, ignoring
        /// case. Example: pressing 'b' with rows "alice", "Bob", "bill" selects "Bob" each time;
        /// other keys do nothing.
        /// </summary>
        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {

            if (Char.IsLetter(e.KeyChar))
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    User user = dataGridView1.Rows[i].DataBoundItem as User;
                    if (user != null && user.Name.StartsWith(e.KeyChar.ToString(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Setting CurrentCell to column 0 of the row also moves the binding
                        // source, so the Edit and Delete state follows.
                        dataGridView1.CurrentCell = dataGridView1.Rows[i].Cells[0];
                        break;
                    }
                }
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Can be called from any thread; off the UI thread it re-posts itself and returns at once.
        /// On the UI thread it first closes any open FormUser under the lock, then closes this
        /// form.
        /// </summary>
        public void SafeClose()
        {
            if (this.InvokeRequired)
            {
                BeginInvoke((Action)(() => { SafeClose(); }));
                return;
            }
            lock (_formLock)
            {
                if (_frmUser != null)
                {
                    _frmUser.SafeClose();
                    _frmUser = null;
                }
            }
            this.Close();
        }

        /// <summary>
        /// Double-clicking a data row edits it; e.RowIndex -1 is the header row, which is skipped.
        /// </summary>
        private void dataGridView1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            EditUser();
        }

        #endregion

        /// <summary>
        /// Rebuilds _sortUsersVisible from _sortUsers for the search text; PopulateUsers also calls
        /// it with null arguments after each reload. Matching is case-insensitive via ToLower on
        /// both sides, on Name or LastConnectedDisplay. Example: "ad" keeps "Admin" and "Brad" and
        /// drops "Carol" unless her last-connected text contains "ad"; empty text keeps every user.
        /// </summary>
        private void txbQuickFindEncoder_TextChanged(object sender, EventArgs e)
        {
            String searchText = txbQuickFindEncoder.Text.ToLower();

            // Binding is suspended while the list is cleared and refilled, so the grid does not
            // react to each Clear or Add, and is resumed once the rebuild is done.
            CurrencyManager cm = (CurrencyManager)this.BindingContext[bindingSourceUsers];
            cm.SuspendBinding();
            _sortUsersVisible.Clear();
            foreach (User user in _sortUsers)
            {
                bool ShowThisRow = false;

                if (searchText.Length == 0)
                {
                    ShowThisRow = true;
                }
                if (user.Name.ToLower().Contains(searchText))
                {
                    ShowThisRow = true;
                }

                if (user.LastConnectedDisplay.ToLower().Contains(searchText))
                {
                    ShowThisRow = true;
                }

                if (ShowThisRow)
                {
                    _sortUsersVisible.Add(user);
                }
            }
            cm.ResumeBinding();

            // Indexes follow the designer column order: 0 admin, 1 name, 2 last connected, 3 super
            // user, 4 VB1x, 5 web, 6 web advanced; reordering the columns changes which ones these
            // settings hit.
            dataGridView1.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridView1.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
            dataGridView1.Columns[5].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridView1.Columns[6].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            // While searching, the search icon panel moves left to x 11 and the cancel button
            // appears at x 34; with empty text the icon takes x 34 and the button is hidden.
            if (searchText.Length > 0)
            {
                panel2.Location = new System.Drawing.Point(11, 2);
                btnCancelEncoderSearch.Visible = true;
            }
            else
            {
                panel2.Location = new System.Drawing.Point(34, 2);
                btnCancelEncoderSearch.Visible = false;
            }
        }

        /// <summary>
        /// Clearing the text raises TextChanged, which restores the full list and hides this
        /// button.
        /// </summary>
        private void btnCancelEncoderSearch_Click(object sender, EventArgs e)
        {
            txbQuickFindEncoder.Text = "";
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
           
        }

        #region Designer

        /// <summary>
        /// Disposes the designer container, and with it the binding source and context menu
        /// registered in it, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control, column and event hookup; Edit and Delete start disabled until a
        /// row becomes current, and each grid column binds to a User property by DataPropertyName.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle gridCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUsers));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonAddUser = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonEditUser = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDeleteUser = new System.Windows.Forms.ToolStripButton();
            this.bindingSourceUsers = new System.Windows.Forms.BindingSource(this.components);
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.contextMenuUsers = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorUsers = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemSetAdmin = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRemoveAdmin = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonClose = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancelEncoderSearch = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txbQuickFindEncoder = new System.Windows.Forms.TextBox();
            this.ColumnIsAdmin = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LastConnectedDisplay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSuperUser = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColumnVB1XViewer = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColumnWeb = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColumnWebAdvanced = new System.Windows.Forms.DataGridViewImageColumn();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuUsers.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonAddUser,
            this.toolStripButtonEditUser,
            this.toolStripButtonDeleteUser});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(598, 39);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonAddUser
            // 
            this.toolStripButtonAddUser.Image = global::StreamingServerServiceConfigurationToolWCF.Properties.Resources.adduser;
            this.toolStripButtonAddUser.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonAddUser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAddUser.Name = "toolStripButtonAddUser";
            this.toolStripButtonAddUser.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonAddUser.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonAddUser.ToolTipText = "Add User";
            this.toolStripButtonAddUser.Click += new System.EventHandler(this.toolStripButtonAddUser_Click);
            // 
            // toolStripButtonEditUser
            // 
            this.toolStripButtonEditUser.Enabled = false;
            this.toolStripButtonEditUser.Image = global::StreamingServerServiceConfigurationToolWCF.Properties.Resources.edituser;
            this.toolStripButtonEditUser.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonEditUser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonEditUser.Name = "toolStripButtonEditUser";
            this.toolStripButtonEditUser.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonEditUser.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonEditUser.ToolTipText = "Edit User";
            this.toolStripButtonEditUser.Click += new System.EventHandler(this.toolStripButtonEditUser_Click);
            // 
            // toolStripButtonDeleteUser
            // 
            this.toolStripButtonDeleteUser.Enabled = false;
            this.toolStripButtonDeleteUser.Image = global::StreamingServerServiceConfigurationToolWCF.Properties.Resources.deleteuser;
            this.toolStripButtonDeleteUser.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonDeleteUser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDeleteUser.Name = "toolStripButtonDeleteUser";
            this.toolStripButtonDeleteUser.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonDeleteUser.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonDeleteUser.ToolTipText = "Delete User";
            this.toolStripButtonDeleteUser.Click += new System.EventHandler(this.toolStripButtonDeleteUser_Click);
            // 
            // bindingSourceUsers
            // 
            this.bindingSourceUsers.CurrentChanged += new System.EventHandler(this.bindingSourceUsers_CurrentChanged);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnIsAdmin,
            this.ColumnName,
            this.LastConnectedDisplay,
            this.ColumnSuperUser,
            this.ColumnVB1XViewer,
            this.ColumnWeb,
            this.ColumnWebAdvanced});
            this.dataGridView1.ContextMenuStrip = this.contextMenuUsers;
            gridCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            gridCellStyle.BackColor = System.Drawing.SystemColors.Window;
            gridCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gridCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            gridCellStyle.SelectionBackColor = System.Drawing.Color.SteelBlue;
            gridCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            gridCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = gridCellStyle;
            this.dataGridView1.Location = new System.Drawing.Point(0, 38);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(598, 246);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            this.dataGridView1.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDoubleClick);
            this.dataGridView1.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridView1_KeyPress);
            // 
            // contextMenuUsers
            // 
            this.contextMenuUsers.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editUserToolStripMenuItem,
            this.deleteUserToolStripMenuItem,
            this.toolStripSeparatorUsers,
            this.toolStripMenuItemSetAdmin,
            this.toolStripMenuItemRemoveAdmin});
            this.contextMenuUsers.Name = "contextMenuUsers";
            this.contextMenuUsers.Size = new System.Drawing.Size(194, 98);
            this.contextMenuUsers.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuUsers_Opening);
            // 
            // editUserToolStripMenuItem
            // 
            this.editUserToolStripMenuItem.Enabled = false;
            this.editUserToolStripMenuItem.Image = global::StreamingServerServiceConfigurationToolWCF.Properties.Resources.edituser;
            this.editUserToolStripMenuItem.Name = "editUserToolStripMenuItem";
            this.editUserToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.editUserToolStripMenuItem.Text = "Edit User";
            this.editUserToolStripMenuItem.Click += new System.EventHandler(this.editUserToolStripMenuItem_Click);
            // 
            // deleteUserToolStripMenuItem
            // 
            this.deleteUserToolStripMenuItem.Enabled = false;
            this.deleteUserToolStripMenuItem.Image = global::StreamingServerServiceConfigurationToolWCF.Properties.Resources.deleteuser;
            this.deleteUserToolStripMenuItem.Name = "deleteUserToolStripMenuItem";
            this.deleteUserToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.deleteUserToolStripMenuItem.Text = "Delete User";
            this.deleteUserToolStripMenuItem.Click += new System.EventHandler(this.deleteUserToolStripMenuItem_Click);
            // 
            // toolStripSeparatorUsers
            // 
            this.toolStripSeparatorUsers.Name = "toolStripSeparatorUsers";
            this.toolStripSeparatorUsers.Size = new System.Drawing.Size(190, 6);
            // 
            // toolStripMenuItemSetAdmin
            // 
            this.toolStripMenuItemSetAdmin.Name = "toolStripMenuItemSetAdmin";
            this.toolStripMenuItemSetAdmin.Size = new System.Drawing.Size(193, 22);
            this.toolStripMenuItemSetAdmin.Text = "Set Administrator";
            this.toolStripMenuItemSetAdmin.Click += new System.EventHandler(this.toolStripMenuItemSetAdmin_Click);
            // 
            // toolStripMenuItemRemoveAdmin
            // 
            this.toolStripMenuItemRemoveAdmin.Name = "toolStripMenuItemRemoveAdmin";
            this.toolStripMenuItemRemoveAdmin.Size = new System.Drawing.Size(193, 22);
            this.toolStripMenuItemRemoveAdmin.Text = "Remove Administrator";
            this.toolStripMenuItemRemoveAdmin.Click += new System.EventHandler(this.toolStripMenuItemRemoveAdmin_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(515, 294);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "&Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel1.Controls.Add(this.btnCancelEncoderSearch);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.txbQuickFindEncoder);
            this.panel1.Location = new System.Drawing.Point(372, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(222, 21);
            this.panel1.TabIndex = 8;
            // 
            // btnCancelEncoderSearch
            // 
            this.btnCancelEncoderSearch.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancelEncoderSearch.BackgroundImage = global::StreamingServerServiceConfigurationToolWCF.Properties.Resources.cross;
            this.btnCancelEncoderSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnCancelEncoderSearch.FlatAppearance.BorderSize = 0;
            this.btnCancelEncoderSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelEncoderSearch.Location = new System.Drawing.Point(34, 2);
            this.btnCancelEncoderSearch.Name = "btnCancelEncoderSearch";
            this.btnCancelEncoderSearch.Size = new System.Drawing.Size(18, 18);
            this.btnCancelEncoderSearch.TabIndex = 2;
            this.btnCancelEncoderSearch.UseVisualStyleBackColor = false;
            this.btnCancelEncoderSearch.Click += new System.EventHandler(this.btnCancelEncoderSearch_Click);
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel2.Location = new System.Drawing.Point(11, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(16, 16);
            this.panel2.TabIndex = 1;
            // 
            // txbQuickFindEncoder
            // 
            this.txbQuickFindEncoder.Dock = System.Windows.Forms.DockStyle.Right;
            this.txbQuickFindEncoder.Location = new System.Drawing.Point(55, 0);
            this.txbQuickFindEncoder.Name = "txbQuickFindEncoder";
            this.txbQuickFindEncoder.Size = new System.Drawing.Size(167, 20);
            this.txbQuickFindEncoder.TabIndex = 0;
            this.txbQuickFindEncoder.TextChanged += new System.EventHandler(this.txbQuickFindEncoder_TextChanged);
            // 
            // ColumnIsAdmin
            // 
            this.ColumnIsAdmin.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnIsAdmin.DataPropertyName = "AllowAdmin";
            this.ColumnIsAdmin.HeaderText = "Admin Only";
            this.ColumnIsAdmin.Name = "ColumnIsAdmin";
            this.ColumnIsAdmin.ReadOnly = true;
            this.ColumnIsAdmin.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnIsAdmin.Width = 80;
            // 
            // ColumnName
            // 
            this.ColumnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnName.DataPropertyName = "Name";
            this.ColumnName.HeaderText = "Name";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            // 
            // LastConnectedDisplay
            // 
            this.LastConnectedDisplay.DataPropertyName = "LastConnectedDisplay";
            this.LastConnectedDisplay.HeaderText = "Last Connected";
            this.LastConnectedDisplay.Name = "LastConnectedDisplay";
            this.LastConnectedDisplay.ReadOnly = true;
            this.LastConnectedDisplay.Width = 120;
            // 
            // ColumnSuperUser
            // 
            this.ColumnSuperUser.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnSuperUser.DataPropertyName = "IsSuperUser";
            this.ColumnSuperUser.HeaderText = "Super User";
            this.ColumnSuperUser.Name = "ColumnSuperUser";
            this.ColumnSuperUser.ReadOnly = true;
            this.ColumnSuperUser.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnSuperUser.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnSuperUser.Width = 75;
            // 
            // ColumnVB1XViewer
            // 
            this.ColumnVB1XViewer.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnVB1XViewer.DataPropertyName = "AllowVB1xViewer";
            this.ColumnVB1XViewer.FillWeight = 80F;
            this.ColumnVB1XViewer.HeaderText = "VB1x";
            this.ColumnVB1XViewer.Name = "ColumnVB1XViewer";
            this.ColumnVB1XViewer.ReadOnly = true;
            this.ColumnVB1XViewer.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnVB1XViewer.Width = 57;
            // 
            // ColumnWeb
            // 
            this.ColumnWeb.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnWeb.DataPropertyName = "AllowWebViewer";
            this.ColumnWeb.HeaderText = "Web";
            this.ColumnWeb.Name = "ColumnWeb";
            this.ColumnWeb.ReadOnly = true;
            this.ColumnWeb.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnWeb.Width = 55;
            // 
            // ColumnWebAdvanced
            // 
            this.ColumnWebAdvanced.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnWebAdvanced.DataPropertyName = "AllowWebAdvancedViewer";
            this.ColumnWebAdvanced.HeaderText = "Web Advanced";
            this.ColumnWebAdvanced.Name = "ColumnWebAdvanced";
            this.ColumnWebAdvanced.ReadOnly = true;
            this.ColumnWebAdvanced.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnWebAdvanced.Width = 107;
            // 
            // FormUsers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(598, 325);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.toolStrip1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(614, 364);
            this.Name = "FormUsers";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Users";
            this.Load += new System.EventHandler(this.frmUsers_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuUsers.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
