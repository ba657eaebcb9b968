/*
 * Dialog showing tool and server details that also runs licence update, backup and restore for the
 * server the caller sets. A loaded licence is not applied here but passed out through
 * ServerLicenceChanged. Backup and restore go through the replication interface against
 * _currentServer, whose presence enables or disables those buttons. After a restore attempt the
 * main form is told to reconnect.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Melledor.StreamingServer.Comms.WCF;
using StreamingServerServiceWCFInterface;

namespace StreamingServerServiceConfigurationToolWCF
{
    /// <summary>
    /// Carries the licence loaded by FormAbout's update button to ServerLicenceChanged subscribers.
    /// </summary>
    public class ServerLicenceEventArgs : EventArgs
    {
        public ServerLicenceEventArgs(ServerLicence serverLicence)
        {
            ServerLicence = serverLicence;
        }

        public ServerLicence ServerLicence { get; }
    }

    internal partial class FormAbout : Form
    {
        private readonly IServerReplicationManipulation _serverReplicationManipulation;
        private readonly IMainForm _mainForm;
        /// <summary>
        /// Target of backup and restore; while it is null those three buttons are disabled, so
        /// their handlers only run with a server set.
        /// </summary>
        private ServerData _currentServer;

        /// <summary>
        /// Raised only when loading yields a licence and someone is subscribed; the form does
        /// nothing else with the licence.
        /// </summary>
        public event EventHandler<ServerLicenceEventArgs> ServerLicenceChanged;

        public FormAbout(IStreamingServerServiceWCFInterface client, string currentServerInfo, SortableBindingList<ServerData> serverData,
            IServerReplicationManipulation serverReplicationManipulation, IMainForm mainForm)
        {
            InitializeComponent();
            _serverReplicationManipulation = serverReplicationManipulation;
            _mainForm = mainForm;
            labelToolVersion.Text = "Version: " + typeof(FormAbout).Assembly.GetName().Version;
            // Licence update needs a client, so it stays disabled when none is given.
            buttonUpdateLicence.Enabled = client != null;
            SetServerIPPortAndName(currentServerInfo);
            // Backup and restore start disabled until SetWCFClient or SetCurrentServerData
            // supplies a server.
            SetCurrentServerData(null);
        }

        public void SetServerVersion(string version)
        {
            labelServerVersion.Text = "Server version: " + version;
        }

        public void SetServerIPPortAndName(string serverInfo)
        {
            labelServer.Text = "Server: " + serverInfo;
        }

        /// <summary>
        /// A null client disables licence update and a null server disables backup and restore,
        /// independently of each other.
        /// </summary>
        public void SetWCFClient(IStreamingServerServiceWCFInterface client, ServerData server)
        {
            buttonUpdateLicence.Enabled = client != null;
            SetCurrentServerData(server);
        }

        public void SetCurrentServerData(ServerData server)
        {
            _currentServer = server;
            bool hasServer = server != null;
            buttonBackupSettings.Enabled = hasServer;
            buttonBackupLogs.Enabled = hasServer;
            buttonRestore.Enabled = hasServer;
        }

        private void buttonUpdateLicence_Click(object sender, EventArgs e)
        {
            try
            {
                // A null result raises no event; errors from loading or from subscribers end in
                // the message box below.
                ServerLicence licence = FormLicence.LoadLicenceFile(this);
                if (licence != null && ServerLicenceChanged != null)
                    ServerLicenceChanged(this, new ServerLicenceEventArgs(licence));
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonBackupSettings_Click(object sender, EventArgs e)
        {
            // SaveBackup treats a null array as a failed backup.
            SaveBackup(_serverReplicationManipulation.BackupServerAsZip(_currentServer), "Backup settings");
        }

        private void buttonBackupLogs_Click(object sender, EventArgs e)
        {
            SaveBackup(_serverReplicationManipulation.BackupServerLogsAsZip(_currentServer), "Backup logs");
        }

        /// <summary>
        /// A null zip shows an error and opens no dialog; cancelling the save dialog writes
        /// nothing, and write errors are shown under the same title.
        /// </summary>
        private void SaveBackup(byte[] zip, string title)
        {
            if (zip == null)
            {
                MessageBox.Show(this, "The backup failed.", title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.Title = title;
                    dialog.Filter = "Zip files (*.zip)|*.zip";
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        File.WriteAllBytes(dialog.FileName, zip);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonRestore_Click(object sender, EventArgs e)
        {
            // Captured before the file dialog opens, so the restore targets the server selected
            // when the button was clicked.
            ServerData server = _currentServer;
            try
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.Title = "Restore settings";
                    dialog.Filter = "Zip files (*.zip)|*.zip";
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                        return;
                    bool restored = _serverReplicationManipulation.RestoreServerWithZip(server, File.ReadAllBytes(dialog.FileName));
                    // Runs whether or not the restore succeeded, before the failure message; an
                    // exception while reading or restoring skips it.
                    _mainForm.Reconnect();
                    if (!restored)
                        MessageBox.Show(this, "The restore failed.", "Restore settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Restore settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
