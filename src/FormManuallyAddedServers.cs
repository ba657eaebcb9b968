/*
 * Edits a list of manually added servers as private copies shown in the grid through a
 * BindingSource. Selecting a row fills the edit boxes. Add and Update run the boxes through
 * ReadServer, which rejects an empty machine name or a duplicate. Each edit sets a flag that
 * reaches DataChanged only on OK. SafeClose lets any thread close the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace StreamingServerServiceConfigurationToolWCF
{
    public partial class FormManuallyAddedServers : Form, IDialogSafeClose
    {
        /// <summary>
        /// Copies of the caller's servers, so Cancel leaves the caller's objects as they were.
        /// </summary>
        private readonly BindingList<ServerData> _servers = new BindingList<ServerData>();
        /// <summary>
        /// Held by reference and only read, for the duplicate check in ReadServer.
        /// </summary>
        private readonly List<ServerData> _otherServers;
        private readonly BindingSource _serversBindingSource = new BindingSource();
        /// <summary>
        /// Set by each successful add, update or remove, and copied to DataChanged only in
        /// buttonOK_Click.
        /// </summary>
        private bool _changed;

        public FormManuallyAddedServers(BindingList<ServerData> manualServers, List<ServerData> otherServers)
        {
            InitializeComponent();
            foreach (var server in manualServers)
                _servers.Add(NewServer(server.MachineName, server.ServerName, server.WCFPort));
            _otherServers = otherServers;

            dataGridViewServers.AutoGenerateColumns = false;
            // Wired before DataSource is set, so the handler is already in place when binding
            // picks the first current row.
            _serversBindingSource.CurrentChanged += _serversBindingSource_CurrentChanged;
            _serversBindingSource.DataSource = _servers;
            dataGridViewServers.DataSource = _serversBindingSource;
        }

        /// <summary>
        /// True only when OK was clicked after a change.
        /// </summary>
        public bool DataChanged { get; private set; }

        public IEnumerable<ServerData> Data
        {
            // These are the working copies themselves, edits included, even after Cancel, so check
            // DataChanged before using them.
            get { return _servers; }
        }

        private static ServerData NewServer(string machineName, string serverName, int wcfPort)
        {
            var server = new ServerData(machineName, serverName, "", wcfPort);
            // Every entry made here, whether copied or new, is flagged as manually added.
            server.ManuallyAdded = true;
            return server;
        }

        private void _serversBindingSource_CurrentChanged(object sender, EventArgs e)
        {
            var sd = _serversBindingSource.Current as ServerData;
            // Null when the list is empty, for example after the last row is removed, and the
            // boxes then keep their last text.
            if (sd is null)
                return;
            txbMachineName.Text = sd.MachineName;
            txbServerName.Text = sd.ServerName;
            numericUpDownWCFPort.Value = sd.WCFPort;
        }

        /// <summary>
        /// Returns the server the boxes describe, or null when it has no machine name or when
        /// another listed server (manual or not) has its machine name and port.
        /// </summary>
        private ServerData ReadServer(ServerData edited)
        {
            var server = NewServer(txbMachineName.Text.Trim(), txbServerName.Text.Trim(), (int)numericUpDownWCFPort.Value);
            if (server.MachineName.Length == 0)
            {
                MessageBox.Show("Please enter a machine name", "Manually Added Servers", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }
            // The edited row is skipped by reference, so Update can keep its own machine name and
            // port. Add passes null, so every manual entry counts.
            if (_servers.Any(s => !ReferenceEquals(s, edited) && s.Equals(server)) || _otherServers.Contains(server))
            {
                MessageBox.Show(string.Format("{0}:{1} is already in the server list", server.MachineName, server.WCFPort), "Manually Added Servers", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return null;
            }
            return server;
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            var server = ReadServer(null);
            if (server is null)
                return;
            _servers.Add(server);
            _changed = true;
        }

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            var current = _serversBindingSource.Current as ServerData;
            if (current is null)
                return;
            var server = ReadServer(current);
            if (server is null)
                return;
            // The current object is changed in place rather than replaced, so fields ReadServer
            // does not set stay as they were.
            current.MachineName = server.MachineName;
            current.ServerName = server.ServerName;
            current.WCFPort = server.WCFPort;
            _changed = true;
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            if (_serversBindingSource.Current == null)
                return;
            _serversBindingSource.RemoveCurrent();
            _changed = true;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            DataChanged = _changed;
        }

        public void SafeClose()
        {
            // May be called from any thread; the form is closed on its own thread.
            if (InvokeRequired)
            {
                // BeginInvoke only queues the call and returns. On the form's thread
                // InvokeRequired is false and Close runs.
                BeginInvoke(new Action(() => { SafeClose(); }));
                return;
            }
            Close();
        }
    }
}
