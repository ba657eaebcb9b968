/*
 * Runs a fixed dialog for managing server replication groups: the left grid lists the servers
 * passed in, and the right grid lists the replication targets of whichever server is current on
 * the left. Two BindingSources link the grids, because CurrentItemChanged on the servers source
 * rebinds the targets source to the current server's ServersToReplicateTo list. The button
 * handlers read the Current item of both sources, ask the user to confirm where needed, and call
 * IServerReplicationManipulation to add, remove, sync, copy or compare configuration, then rebind
 * the left grid so the counts are redrawn. Child dialogs are held in fields under locks so that
 * SafeClose can shut them and this form down, marshalling itself onto the UI thread first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Melledor.StreamingServer.Comms.WCF;

namespace StreamingServerServiceConfigurationToolWCF
{
    public partial class FormServerReplication : Form, IDialogSafeClose
    {                
        /// <summary>
        /// Feeds the left grid; its Current is the selected server that every handler acts on.
        /// </summary>
        private readonly BindingSource _serversDataBindingSource = new BindingSource();
        /// <summary>
        /// The caller's list, used as the servers source's data and also enumerated directly when
        /// splitting manual from discovered servers.
        /// </summary>
        private BindingList<ServerData> _serverData;

        private IServerReplicationManipulation _serverReplicationManipulation;
        /// <summary>
        /// Server the caller wants preselected; null means nothing is preselected.
        /// </summary>
        private ServerData _currentlySelected;
        /// <summary>
        /// Non-null only while the manual-servers dialog is open, unless SafeClose has already
        /// cleared it.
        /// </summary>
        private FormManuallyAddedServers _formManuallyAddedServers;
        /// <summary>
        /// Feeds the right grid; it is rebound on each selection change, so its Current is the
        /// selected group member.
        /// </summary>
        private readonly BindingSource _serversToReplicateToBindingSource = new BindingSource();
        private FormAvailableServersForReplication _formAvailableServersForReplication;
        private LocalUserSettings _localUserSettings;
        /// <summary>
        /// Servers recorded by LogOnCheck, plus the preselected server added by the constructor.
        /// </summary>
        private readonly List<ServerData> _loggedOnServerData = new List<ServerData>();

        /// <summary>
        /// Each lock pairs a dialog field with SafeClose, which nulls the field, so the handlers
        /// check for null again after ShowDialog returns.
        /// </summary>
        private readonly object _formManuallyAddedServersLock = new object();
        private readonly object _formAvailableServersForReplicationLock = new object();

        internal FormServerReplication(BindingList<ServerData> serverReplicationData,
            IServerReplicationManipulation serverReplicationManipulation,
            ServerData currentlySelected,
            LocalUserSettings localUserSettings)
        {
            InitializeComponent();
            _serverData = serverReplicationData;
            _currentlySelected = currentlySelected;
            _localUserSettings = localUserSettings;
            // CheckedChanged is already wired, so a stored true fires the handler, which sets the
            // column and saves the settings; a stored false raises no event, hence the explicit
            // call below.
            chkShowManuallyAddedColumn.Checked = _localUserSettings.ShowManuallyAddedColumn;            
            SetManuallyAddedColumnVisibility(chkShowManuallyAddedColumn.Checked);

            // Set before the DataSource is assigned, so only the designer's columns are shown
            // rather than one per public property.
            dataGridViewReplicationServersForSelected.AutoGenerateColumns = false;
            dataGridViewAvailableServers.AutoGenerateColumns = false;
            // Column 0 is the Manually Added marker column, the first in the designer's column
            // order.
            dataGridViewAvailableServers.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            _serversDataBindingSource.DataSource = _serverData;          
            dataGridViewAvailableServers.DataSource = _serversDataBindingSource;
            // Subscribed before the preselection below, so moving Position there raises
            // CurrentItemChanged. A preselection at the first row does not move it, so the group
            // grid is filled once more after it.
            _serversDataBindingSource.CurrentItemChanged += _serversDataBindingSource_CurrentItemChanged;
            dataGridViewReplicationServersForSelected.DataSource = _serversToReplicateToBindingSource;

            _serverReplicationManipulation = serverReplicationManipulation;

            if (_currentlySelected != null)
            {
                // Matched by machine name and port rather than by reference, because the caller's
                // object need not be an item of this list.
                foreach (var data in _serversDataBindingSource)
                {
                    var sd = data as ServerData;
                    if (sd == null)
                        continue;
                    if (sd.MachineName == _currentlySelected.MachineName && sd.WCFPort == _currentlySelected.WCFPort)
                    {
                        _serversDataBindingSource.Position = _serversDataBindingSource.IndexOf(sd);
                        break;
                    }
                }

                // Added even when no row matched, because it is the caller's object that is
                // recorded, not the matched row.
                _loggedOnServerData.Add(_currentlySelected);
            }
            // Also runs when nothing is preselected, binding the first row's targets, or clearing
            // the right grid when the list is empty.
            _serversDataBindingSource_CurrentItemChanged(null, null);
        }
                                               
        /// <summary>
        /// Rebinds the right grid to the current server's target list. Any exception is swallowed,
        /// which leaves the previous binding in place.
        /// </summary>
        private void _serversDataBindingSource_CurrentItemChanged(object sender, EventArgs e)
        {
            try
            {
                var sd = _serversDataBindingSource.Current as ServerData;
                if (sd == null)
                {                    
                    // An empty servers list has no Current, so the right grid is emptied.
                    _serversToReplicateToBindingSource.DataSource = null;
                    return;
                }
               
                _serversToReplicateToBindingSource.DataSource = sd.ServersToReplicateTo;                                
            }
            catch (Exception)
            {
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {            
            Close();                     
        }
     
        private void btnEditManuallyAddedServers_Click(object sender, EventArgs e)
        {                                                     
            // Kept by reference so that the selection can be found again after the list is
            // rebuilt.
            var selected = _serversDataBindingSource.Current as ServerData;
            var manualServers = new BindingList<ServerData>();
            var nonManualServers = new List<ServerData>();
            // The dialog edits only the manual entries; the others are passed alongside it,
            // read-only.
            foreach (var serverData in _serverData)
            {
                if (serverData.ManuallyAdded)
                {
                    manualServers.Add(serverData);
                }
                else
                {
                    nonManualServers.Add(serverData);
                }
            }

            lock (_formManuallyAddedServersLock)
            {
                _formManuallyAddedServers = new FormManuallyAddedServers(manualServers, nonManualServers);
                _formManuallyAddedServers.Owner = this;
            }          
            // The using statement keeps the instance it started with, so that dialog is disposed
            // even if SafeClose nulls the field while it is shown.
            using (_formManuallyAddedServers)
                _formManuallyAddedServers.ShowDialog();
            lock (_formManuallyAddedServersLock)
            {
                // Null here means SafeClose closed the dialog, so no change is applied.
                if (_formManuallyAddedServers == null || !_formManuallyAddedServers.DataChanged)
                    return;
                _serverReplicationManipulation.UpdateManualServersConfigurationFileAndServersDataSource(
                    _formManuallyAddedServers.Data.ToList());
                // The list was rebuilt in place: the selected server, or the first if it is gone.
                _serversDataBindingSource.Position = Math.Max(0, _serversDataBindingSource.IndexOf(selected));
                // Called directly because the Position assignment raises no event when the index
                // is unchanged. Worked example: with the selected server removed, IndexOf gives
                // -1, so Position becomes 0.
                _serversDataBindingSource_CurrentItemChanged(null, null);
            }
        }

        private void btnAddReplicationServerToSelected_Click(object sender, EventArgs e)
        {
            // Filled with every server except the selected one and its existing targets; this is
            // what the picker dialog offers.
            var availableServersToReplicateTo = new BindingList<ServerToReplicate>();

            var currentlySelectedServerData = _serversDataBindingSource.Current as ServerData;
            if (currentlySelectedServerData == null)
            {
                MessageBox.Show("Please select a server", "No data item selected", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (!LogOnCheck(currentlySelectedServerData))
                return;

            foreach (var data in _serversDataBindingSource)
            {
                var sd = data as ServerData;
                //check whether we have already added this as replication server, or it is itself
                var serverToReplicate = new ServerToReplicate();
                serverToReplicate.MachineName = sd.MachineName;
                serverToReplicate.ServerName = sd.ServerName;
                serverToReplicate.WCFPort = sd.WCFPort;

                // The candidate is a new object, so whether Contains finds an existing target
                // depends on how ServerToReplicate compares instances.
                if ((sd == currentlySelectedServerData) || currentlySelectedServerData.ServersToReplicateTo.Contains(serverToReplicate))
                    continue;

                availableServersToReplicateTo.Add(serverToReplicate);
            }

            lock (_formAvailableServersForReplicationLock)
            {
                _formAvailableServersForReplication = new FormAvailableServersForReplication(availableServersToReplicateTo);
                _formAvailableServersForReplication.Owner = this;
            }
            
            // Cancelling leaves the group unchanged; the dialog is disposed on either path, and
            // Selected is read afterwards.
            using (_formAvailableServersForReplication)
                if (_formAvailableServersForReplication.ShowDialog() != DialogResult.OK)
                    return;

            lock (_formAvailableServersForReplicationLock)
            {
                // SafeClose may have run while the picker was shown; it cleared the field, so
                // nothing is added.
                if (_formAvailableServersForReplication == null)
                    return;
                var selectedData = _formAvailableServersForReplication.Selected;
                if (selectedData == null)
                    return;
                if (_serverReplicationManipulation.AddReplicationToServer(currentlySelectedServerData, selectedData))
                {
                    // Checked again so no message box is shown once SafeClose has cleared the
                    // field.
                    if (_formAvailableServersForReplication != null)
                    {                        
                        MessageBox.Show("Added to server", "Replication Server",
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    // Reloads the selected server's target list, and the left grid is then rebound
                    // so its Replication Server Count column is redrawn.
                    _serverReplicationManipulation.RefreshServerReplication(currentlySelectedServerData);

                    dataGridViewAvailableServers.DataSource = null;
                    dataGridViewAvailableServers.DataSource = _serversDataBindingSource;
                }
                else
                {
                    if (_formAvailableServersForReplication != null)
                    {                        
                        MessageBox.Show("Failed to add server", "Replication Server",
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }            
        }

        /// <summary>
        /// Needs a selected server on the left and a selected group member on the right; without
        /// either it returns silently.
        /// </summary>
        private void btnRemoveReplicationServerToSelected_Click(object sender, EventArgs e)
        {
            var currentlySelectedServerData = _serversDataBindingSource.Current as ServerData;
            if (currentlySelectedServerData == null)
                return;

            var selectedServerToReplicateTo = _serversToReplicateToBindingSource.Current as ServerToReplicate;
            if (selectedServerToReplicateTo == null)
                return;

            if (!LogOnCheck(currentlySelectedServerData))
                return;

            // Asks the user to confirm before anything is removed; any answer other than Yes stops
            // here.
            if(MessageBox.Show(string.Format("Are you sure you want to delete:\r\n{0} : {1}  {2}", selectedServerToReplicateTo.MachineName,  selectedServerToReplicateTo.WCFPort, selectedServerToReplicateTo.ServerName), "Delete server", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) != DialogResult.Yes)
                return;

            if (_serverReplicationManipulation.RemoveReplicationToServer(currentlySelectedServerData, selectedServerToReplicateTo))
            {
                MessageBox.Show("Deleted from server", "Replication Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                _serverReplicationManipulation.RefreshServerReplication(currentlySelectedServerData);

                dataGridViewAvailableServers.DataSource = null;
                dataGridViewAvailableServers.DataSource = _serversDataBindingSource;
            }
            else
            {                
                MessageBox.Show("Failed to delete server", "Replication Server", MessageBoxButtons.OK, MessageBoxIcon.Error); 
            }
        }

        /// <summary>
        /// Records the server once, by List.Contains, and returns true in every case shown.
        /// </summary>
        private bool LogOnCheck(ServerData serverData)
        {
            if (!_loggedOnServerData.Contains(serverData))
            {
                _loggedOnServerData.Add(serverData);
            }
            return true;
        }

        /// <summary>
        /// Sends the selected server's replication group to every member of that group, after the
        /// user confirms.
        /// </summary>
        private void btnSyncToSelected_Click(object sender, EventArgs e)
        {
            var currentlySelectedServerData = _serversDataBindingSource.Current as ServerData;
            if (currentlySelectedServerData == null)
                return;

            // An empty group is reported rather than synced.
            if(currentlySelectedServerData.ServersToReplicateTo.Count == 0 )
            {
                MessageBox.Show("No servers to update replicate settings to", "Update of Replication Settings", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if(MessageBox.Show(string.Format("Are you sure you want to update replication settings on server(s) to: {0}?", currentlySelectedServerData.MachineName), "Update of Replication Settings", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            if(!LogOnCheck(currentlySelectedServerData))
                return;
            
            // The list starts with the selected server itself, followed by each target. Worked
            // example: a server with 2 targets yields 3 entries.
            var servers = new List<ServerToReplicate>();
            var sel = new ServerToReplicate();
            sel.MachineName = currentlySelectedServerData.MachineName;
            sel.ServerName = currentlySelectedServerData.ServerName;
            sel.WCFPort = currentlySelectedServerData.WCFPort;
            servers.Add(sel);
            foreach (var server in currentlySelectedServerData.ServersToReplicateTo)
            {
                servers.Add(server);
            }

            var failedSyncs = new List<string>();
            if (_serverReplicationManipulation.SyncReplicationServers(currentlySelectedServerData, servers, out failedSyncs))
            {
                MessageBox.Show("Servers synchronised successfully", "Server replication data", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                
            }
            else
            {
                // failedSyncs comes back from SyncReplicationServers and is turned into the list
                // of servers that failed.
                MessageBox.Show("Servers synchronisation" + HelperFunctions.GenerateFailedOnServersMessage(failedSyncs), "Server replication data", MessageBoxButtons.OK, MessageBoxIcon.Error);                
            }
        }

        /// <summary>
        /// Copies configuration from the server selected on the left to the group member selected
        /// on the right, after the user confirms.
        /// </summary>
        private void btnPushChangesToSelected_Click(object sender, EventArgs e)
        {
            var currentlySelectedServerData = _serversDataBindingSource.Current as ServerData;
            if (currentlySelectedServerData == null)
                return;

            var selectedServerToReplicateTo = _serversToReplicateToBindingSource.Current as ServerToReplicate;
            if (selectedServerToReplicateTo == null)
            {
                MessageBox.Show("No Server selected to copy configuration to", "Copy Configuration", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            
            if (MessageBox.Show(string.Format("Are you sure you want to copy the configuration from {0}:{1} to {2}:{3}?",
                                                    currentlySelectedServerData.MachineName, currentlySelectedServerData.WCFPort,
                                                    selectedServerToReplicateTo.MachineName, selectedServerToReplicateTo.WCFPort), 
                                                "Copy Configuration", 
                                                MessageBoxButtons.YesNo, 
                                                MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            if (!LogOnCheck(currentlySelectedServerData))
                return;

            // Any exception from the copy is shown to the user as a message box instead of
            // propagating.
            try
            {
                if (_serverReplicationManipulation.PushReplicationConfigurationData(currentlySelectedServerData, selectedServerToReplicateTo))
                    MessageBox.Show("Configuration data successfully copied to server",
                                    "Copy Configuration", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show("Configuration data FAILED to copy to server",
                                     "Copy Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Compares the left-hand server's configuration with the selected group member's
        /// configuration.
        /// </summary>
        private void btnCheckSelectedServer_Click(object sender, EventArgs e)
        {
            var currentlySelectedServerData = _serversDataBindingSource.Current as ServerData;
            if (currentlySelectedServerData == null)
                return;

            var selectedServerToReplicateTo = _serversToReplicateToBindingSource.Current as ServerToReplicate;
            if (selectedServerToReplicateTo == null)
            {
                MessageBox.Show("No Server selected to check configuration against", "Check Configuration", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
          
            if (!LogOnCheck(currentlySelectedServerData))
                return;

            var errorMessage = "";
            var isTheSame = _serverReplicationManipulation.IsReplicationConfigurationDataTheSame(currentlySelectedServerData, selectedServerToReplicateTo, out errorMessage);
            // A non-empty errorMessage takes precedence, and isTheSame is then not reported.
            if (errorMessage.Length > 0)
            {
                MessageBox.Show(errorMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (isTheSame)
                MessageBox.Show("Configurations are the same",
                                 "Check Configuration", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else
                MessageBox.Show("Configurations are NOT the same",
                                "Check Configuration", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void dataGridViewAvailableServers_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // right-click cell -> set it as selected and show context menu
            if (e.RowIndex != -1 && e.ColumnIndex != -1 && e.Button == MouseButtons.Right)
            {
                // sender is the grid that raised the event. RowIndex or ColumnIndex of -1 means a
                // header, which the condition above excludes.
                var cell = (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex];
                // Moving CurrentCell also moves the servers source, so the menu's Refresh acts on
                // the clicked row and the right grid follows it.
                dataGridViewAvailableServers.CurrentCell = cell;
                // Cursor.Position is in screen coordinates, while Show expects coordinates
                // relative to the grid.
                var pt = dataGridViewAvailableServers.PointToClient(Cursor.Position);
                contextMenuStrip.Show(dataGridViewAvailableServers, pt);
            }
        }

        /// <summary>
        /// Reloads the current server's replication targets, then rebinds the left grid so the
        /// changed counts appear.
        /// </summary>
        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var currentlySelectedServerData = _serversDataBindingSource.Current as ServerData;
            if (currentlySelectedServerData == null)
                return;

            if (!LogOnCheck(currentlySelectedServerData))
                return;

            _serverReplicationManipulation.RefreshServerReplication(currentlySelectedServerData);

            dataGridViewAvailableServers.DataSource = null;
            dataGridViewAvailableServers.DataSource = _serversDataBindingSource;            
        }

        private void chkShowManuallyAddedColumn_CheckedChanged(object sender, EventArgs e)
        {           
            SetManuallyAddedColumnVisibility(chkShowManuallyAddedColumn.Checked);
            // The preference is saved on every toggle, including the toggle caused by the
            // constructor.
            _localUserSettings.ShowManuallyAddedColumn = chkShowManuallyAddedColumn.Checked;
            _localUserSettings.Save();
        }

        private void SetManuallyAddedColumnVisibility(bool show)
        {           
            dataGridViewAvailableServers.Columns[0].Visible = show;
        }

        
        /// <summary>
        /// May be called from any thread. Off the UI thread it queues itself with BeginInvoke and
        /// returns, so the body always runs on the UI thread.
        /// </summary>
        public void SafeClose()
        {            
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => { SafeClose(); }));
                return;
            }

            // Closes any open child dialog first and nulls its field; the handler waiting on that
            // dialog's ShowDialog then sees null and applies nothing.
            lock (_formManuallyAddedServersLock)
            {
                if (_formManuallyAddedServers != null)
                {
                    _formManuallyAddedServers.SafeClose();
                    _formManuallyAddedServers = null;
                }
            }

            lock (_formAvailableServersForReplicationLock)
            {
                if (_formAvailableServersForReplication != null)
                {
                    _formAvailableServersForReplication.Close();
                    _formAvailableServersForReplication = null;
                }
            }

            // Closes this form only after both child dialogs have been handled.
            Close();
            


        }
    }
}
