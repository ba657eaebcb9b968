/*
 * Dialog that lists the connected server's client licences in a grid and edits them through a name
 * box and an identity box. Selecting a row fills the boxes and sets _editing, which decides
 * whether Add starts a new entry or submits one, and which licence Update and Delete act on. Each
 * change is sent with GenericCall and saved on the server. When replication is active, the change
 * is then passed to the other servers, and the list is reloaded with the changed licence selected
 * again. ClientsChanged, ReplicationUpdate and SafeClose may be called off the UI thread and
 * re-post themselves onto it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Melledor.StreamingServer.Comms.WCF;
using StreamingServerServiceWCFInterface;

namespace StreamingServerServiceConfigurationToolWCF
{
    public partial class FormClientLicenses : Form, IDialogSafeClose
    {
        /// <summary>
        /// Matches the three replication methods used below; on false, failedUpdates lists the
        /// servers that failed and is put into the error message.
        /// </summary>
        private delegate bool ReplicateChange(ServerData selected, ClientLicence clientLicence, out List<string> failedUpdates);

        private readonly IStreamingServerServiceWCFInterface _wcfServiceClient;
        /// <summary>
        /// Used only when replication is active, to pass each accepted change on to the other
        /// servers.
        /// </summary>
        private readonly IServerReplicationManipulation _serverReplicationManipulation;
        /// <summary>
        /// Passed to replication as the server the change was already made on.
        /// </summary>
        private readonly ServerData _selectedServer;
        /// <summary>
        /// The listed licence shown in the boxes, or null while a new one is entered.
        /// </summary>
        private ClientLicence _editing;

        public FormClientLicenses(IStreamingServerServiceWCFInterface wcfServiceClient, IServerReplicationManipulation serverReplicationManipulation, ServerData selectedServer)
        {
            InitializeComponent();
            _wcfServiceClient = wcfServiceClient;
            _serverReplicationManipulation = serverReplicationManipulation;
            _selectedServer = selectedServer;
            // Only the two designer columns appear, bound through their DataPropertyName to Name
            // and Identity.
            dataGridViewLicences.AutoGenerateColumns = false;
            LoadLicences();
        }

        private void LoadLicences()
        {
            try
            {
                // The request carries an empty payload; the reply data is a serialized
                // List<ClientLicence>.
                WCFCommsMessage reply = _wcfServiceClient.GenericCall(new WCFCommsMessage((int)GenericCallCommands.ClientLicencesGetList, (int)ProtocolVersion.CurrentMessageVersion, new byte[0], Program.LocalSettings.ClientTransport));
                // A missing reply or another protocol version leaves the list as it was.
                if (reply == null || reply.MessageVersion != (int)ProtocolVersion.CurrentMessageVersion)
                    return;
                // Read before rebinding, because binding raises SelectionChanged, which replaces
                // _editing with the first row's licence.
                string identity = _editing == null ? null : _editing.Identity;
                List<ClientLicence> licences = WCFCommsHelper.ByteArrayToObject(reply.Data, typeof(List<ClientLicence>)) as List<ClientLicence>;
                dataGridViewLicences.DataSource = licences;
                // Binding selects the first row; the licence shown before stays selected if listed.
                int index = licences == null ? -1 : licences.FindIndex(l => l.Identity == identity);
                if (index >= 0)
                    dataGridViewLicences.CurrentCell = dataGridViewLicences.Rows[index].Cells[0];
            }
            catch (Exception)
            {
            }
        }

        private void dataGridViewLicences_SelectionChanged(object sender, EventArgs e)
        {
            // With no row selected, null empties the boxes and puts the form into new-entry mode.
            ClientLicence licence = null;
            if (dataGridViewLicences.SelectedRows.Count > 0)
                licence = dataGridViewLicences.SelectedRows[0].DataBoundItem as ClientLicence;
            ShowLicence(licence);
        }

        private void ShowLicence(ClientLicence licence)
        {
            _editing = licence;
            txbName.Text = licence == null ? "" : licence.Name;
            txbIdentity.Text = licence == null ? "" : licence.Identity;
            // The identity is the key: Update sends the stored identity, not the box, so it can
            // only be typed for a new licence.
            txbIdentity.ReadOnly = licence != null;
        }

        private ClientLicence ReadLicence(string identity)
        {
            // The name is trimmed here, and the caller trims the identity; for example a name of "
            // " becomes "" and is refused with a message and a null result.
            ClientLicence licence = new ClientLicence { Name = txbName.Text.Trim(), Identity = identity };
            if (licence.Name.Length == 0 || licence.Identity.Length == 0)
            {
                MessageBox.Show(this, "Please enter a name and an identity", "Client Licences", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }
            return licence;
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // While a listed licence is shown, Add first empties the boxes for a new one.
            if (_editing != null)
            {
                dataGridViewLicences.ClearSelection();
                // Sets _editing to null, so the next Add click reads the boxes and submits them.
                ShowLicence(null);
                txbName.Focus();
                return;
            }
            ClientLicence licence = ReadLicence(txbIdentity.Text.Trim());
            if (licence != null)
                ChangeLicence(0x2c, licence, _serverReplicationManipulation.AddAndSaveClientLicence, "Add");
        }

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            if (_editing == null)
                return;
            // Only the name can change; the identity comes from the listed licence.
            ClientLicence licence = ReadLicence(_editing.Identity);
            if (licence != null)
                ChangeLicence(0x2e, licence, _serverReplicationManipulation.UpdateAndSaveClientLicence, "Update");
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (_editing == null)
                return;
            if (MessageBox.Show(this, string.Format("Are you sure you want to delete the client licence:\r\n{0}  {1}", _editing.Name, _editing.Identity), "Delete Client Licence", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // The listed object itself is sent, so no box check is needed.
            ChangeLicence(0x2f, _editing, _serverReplicationManipulation.DeleteAndSaveClientLicence, "Delete");
        }

        /// <summary>
        /// Makes the change on the connected server and saves it there (0x2d), then, once the
        /// server accepted it, on the replicated servers.
        /// </summary>
        private void ChangeLicence(int command, ClientLicence licence, ReplicateChange replicate, string action)
        {
            try
            {
                WCFCommsMessage reply = _wcfServiceClient.GenericCall(new WCFCommsMessage(command, (int)ProtocolVersion.CurrentMessageVersion, ClientLicence.ToBytes(licence, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));
                // The change counts as accepted only when the reply data deserializes to the
                // boolean true; a missing reply, another protocol version, false or any other
                // value is a refusal.
                if (reply == null || reply.MessageVersion != (int)ProtocolVersion.CurrentMessageVersion || !true.Equals(WCFCommsHelper.ByteArrayToObject(reply.Data, typeof(bool))))
                {
                    MessageBox.Show(this, string.Format("The server refused the change to the client licence {0}", licence.Identity), action + " Client Licence", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                _wcfServiceClient.GenericCall(new WCFCommsMessage(0x2d, (int)ProtocolVersion.CurrentMessageVersion, null, Program.LocalSettings.ClientTransport));

                if (_serverReplicationManipulation.IsReplicationActive())
                {
                    List<string> failedServerList;
                    // A replication failure is reported but does not undo the change; the list is
                    // still reloaded below.
                    if (!replicate(_selectedServer, licence, out failedServerList))
                    {
                        MessageBox.Show(this, "Client Licence " + action + " Replication" + HelperFunctions.GenerateFailedOnServersMessage(failedServerList), action + " Client Licence", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // Makes LoadLicences reselect this identity after the reload.
                _editing = licence;
                LoadLicences();
            }
            catch (Exception ex)
            {
                // Errors from the call, the save or replication are shown here, and the list is
                // then not reloaded.
                MessageBox.Show(this, string.Format("Error changing the client licence: {0}", ex.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// May be called from any thread; the list is reloaded on the UI thread.
        /// </summary>
        public void ClientsChanged()
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the call and returns at once; on the UI thread InvokeRequired
                // is false, so the reload runs.
                BeginInvoke(new Action(() => { ClientsChanged(); }));
                return;
            }
            LoadLicences();
        }

        public void ReplicationUpdate()
        {
            // A replication update reloads the list the same way, from any thread.
            ClientsChanged();
        }

        public void SafeClose()
        {
            if (InvokeRequired)
            {
                // Closing is queued onto the UI thread the same way as ClientsChanged.
                BeginInvoke(new Action(() => { SafeClose(); }));
                return;
            }
            Close();
        }
    }
}
