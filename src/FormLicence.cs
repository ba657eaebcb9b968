/*
 * Dialog that installs a licence file on one server. LoadLicenceFile lets the user pick a file and
 * parses it into a ServerLicence. The load button sends that licence with GenericCall and closes
 * the dialog with OK only when the server replies true. A refusal or an error shows a message and
 * leaves the dialog open for another try.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Melledor.StreamingServer.Comms.WCF;
using StreamingServerServiceWCFInterface;

namespace StreamingServerServiceConfigurationToolWCF
{
    public partial class FormLicence : Form
    {
        /// <summary>
        /// The connection the licence is sent over.
        /// </summary>
        private readonly IStreamingServerServiceWCFInterface _wcfServiceClient;

        public FormLicence(IStreamingServerServiceWCFInterface client, string serverName)
        {
            InitializeComponent();
            _wcfServiceClient = client;
            labelServer.Text = "Server: " + serverName;
        }

        /// <summary>
        /// Returns null when the user cancels or the file holds no licence; the latter is said.
        /// </summary>
        internal static ServerLicence LoadLicenceFile(IWin32Window owner)
        {
            // Static, so it can be called without an instance of this dialog.
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = "Load licence file";
                if (dialog.ShowDialog(owner) != DialogResult.OK)
                    return null;
                // The whole file is read at once; read errors are not caught here and reach the
                // caller, which in buttonLoad_Click shows them.
                ServerLicence licence = ServerLicence.FromBytes(File.ReadAllBytes(dialog.FileName));
                if (licence == null)
                    MessageBox.Show(owner, "The file is not a licence file.", "Licence", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return licence;
            }
        }

        private void buttonLoad_Click(object sender, EventArgs e)
        {
            try
            {
                ServerLicence licence = LoadLicenceFile(this);
                if (licence == null)
                    return;
                WCFCommsMessage reply = _wcfServiceClient.GenericCall(new WCFCommsMessage((int)GenericCallCommands.ServerLicenceSet, 1, ServerLicence.ToBytes(licence, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));
                // Only a reply whose data deserializes to the boolean true is accepted; setting
                // DialogResult then closes the modal dialog.
                if (reply != null && WCFCommsHelper.ByteArrayToObject(reply.Data, typeof(bool)) is true)
                    DialogResult = DialogResult.OK;
                else
                    MessageBox.Show(this, "The server refused the licence.", "Licence", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the dialog when it is shown modally.
            DialogResult = DialogResult.Cancel;
        }
    }
}
