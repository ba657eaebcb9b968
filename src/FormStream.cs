/*
 * Lets the user add or edit an encoder stream, then sends it to the selected server in one
 * GenericCall message. Only once that server accepts it is the create or update repeated on the
 * replicated servers, when replication is active. All edits go into _stream, a Stream object owned
 * by this dialog, which the OK handler fills from the controls and serializes. StreamStateChange,
 * StreamEncryptionStatusChange and SafeClose may be called from any thread; each re-posts itself
 * onto the UI thread before touching controls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Melledor.StreamingServer.Comms.WCF;
using StreamingServerServiceWCFInterface;

namespace StreamingServerServiceConfigurationToolWCF
{
    /// <summary>
    /// Add/edit encoder (stream) dialog. It edits a copy of the stream, sends it to the selected
    /// server and, when replication is active, to the replicated servers.
    /// </summary>
    public partial class FormStream : Form, IDialogSafeClose
    {
        private IStreamingServerServiceWCFInterface _wcfServiceClient;
        private IServerReplicationManipulation _serverReplicationManipulation;
        private ServerData _selectedServer;
        private Stream _stream;
        private bool _isNew;
        /// <summary>
        /// Set only while the mobile configuration editor's ShowDialog is running, so that
        /// SafeClose can close it.
        /// </summary>
        private FormEditMobileEncoderConfig _formEditMobileEncoderConfig;

        public FormStream(IStreamingServerServiceWCFInterface wcfServiceClient, IServerReplicationManipulation serverReplicationManipulation, ServerData selectedServer, ServerLicence licence, string externalHostName)
            : this(null, wcfServiceClient, serverReplicationManipulation, selectedServer, licence, externalHostName)
        {
        }

        /// <summary>
        /// A null stream means a new stream is being added. It gets its Guid here, so the
        /// replicated servers are given the same one.
        /// </summary>
        public FormStream(Stream stream, IStreamingServerServiceWCFInterface wcfServiceClient, IServerReplicationManipulation serverReplicationManipulation, ServerData selectedServer, ServerLicence licence, string externalHostName)
        {
            InitializeComponent();
            _wcfServiceClient = wcfServiceClient;
            _serverReplicationManipulation = serverReplicationManipulation;
            _selectedServer = selectedServer;
            _isNew = stream == null;
            // _stream is always a new object owned by this dialog and is never the instance the
            // caller passed in.
            _stream = new Stream();
            if (_isNew)
                _stream.Guid = Guid.NewGuid().ToString();
            else
                Stream.Copy(_stream, stream);

            Text = _isNew ? "Add Encoder" : "Edit Encoder";
            groupBoxStatus.Visible = !_isNew;
            // The status box is hidden when adding, so the form is shrunk by its height plus 6
            // pixels. For example, 247 - 76 - 6 gives 165, and the bottom-anchored OK and Cancel
            // buttons move up with it.
            if (_isNew)
                ClientSize = new System.Drawing.Size(ClientSize.Width, ClientSize.Height - groupBoxStatus.Height - 6);
            // The items are boxed enum values, so assigning SelectedItem on the next line matches
            // by value. That selection raises SelectedIndexChanged, which sets whether the mobile
            // button is enabled.
            cmbLicenceType.Items.AddRange(Enum.GetValues(typeof(EncoderLicenceType)).Cast<object>().ToArray());
            cmbLicenceType.SelectedItem = _stream.EncoderLicenceType;
            txbName.Text = _stream.Name;
            txbAddress.Text = externalHostName;
            txbState.Text = _stream.StreamState.ToString();
            txbEncryption.Text = _stream.Encryption;
        }

        public void SafeClose()
        {
            // BeginInvoke only posts the call to the UI thread and returns without waiting for it
            // to run.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => { SafeClose(); }));
                return;
            }

            // Closing the editor makes its ShowDialog return in the waiting click handler.
            if (_formEditMobileEncoderConfig != null)
            {
                _formEditMobileEncoderConfig.Close();
                _formEditMobileEncoderConfig = null;
            }

            Close();
        }

        public void StreamStateChange(Stream stream)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => { StreamStateChange(stream); }));
                return;
            }

            // Notifications for other streams are ignored. The match is by Guid because the
            // incoming object is a different instance from _stream.
            if (stream.Guid == _stream.Guid)
                txbState.Text = stream.StreamState.ToString();
        }

        public void StreamEncryptionStatusChange(Stream stream)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => { StreamEncryptionStatusChange(stream); }));
                return;
            }

            if (stream.Guid == _stream.Guid)
                txbEncryption.Text = stream.Encryption;
        }

        /// <summary>
        /// The same set FormEditMobileEncoderConfig treats as mobile encoders.
        /// </summary>
        private static bool IsMobile(EncoderLicenceType type)
        {
            return type == EncoderLicenceType.MobileStandard || type == EncoderLicenceType.MobileLite || type == EncoderLicenceType.MobileEnterprise;
        }

        private void cmbLicenceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast relies on an item being selected; the list is a DropDownList filled with
            // every EncoderLicenceType value.
            btnEditMobileEncoderConfiguration.Enabled = IsMobile((EncoderLicenceType)cmbLicenceType.SelectedItem);
        }

        private void btnEditMobileEncoderConfiguration_Click(object sender, EventArgs e)
        {
            using (FormEditMobileEncoderConfig frm = new FormEditMobileEncoderConfig(_stream.MobileApplictionConfigXml, _stream, _wcfServiceClient))
            {
                // Registered before ShowDialog so that SafeClose can close the editor while it is
                // modal.
                _formEditMobileEncoderConfig = frm;
                // Cancel keeps the previous XML.
                if (frm.ShowDialog(this) == DialogResult.OK)
                    _stream.MobileApplictionConfigXml = frm.MobileApplictionConfigXml;
                // Cleared once ShowDialog returns, whether the editor ended with OK or Cancel, or
                // was closed by SafeClose, which has already set this to null.
                _formEditMobileEncoderConfig = null;
            }
        }

        /// <summary>
        /// Returning keeps the dialog open; DialogResult is set only once the server has taken the
        /// stream. Replication failures are shown, but the dialog still closes as OK.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // A name made only of whitespace is rejected. Returning without setting DialogResult
            // keeps the dialog open, with focus moved back to the name box.
            if (txbName.Text.Trim() == "")
            {
                MessageBox.Show(this, "Encoder name cannot be blank", "Encoder", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txbName.Focus();
                return;
            }

            _stream.Name = txbName.Text.Trim();
            _stream.EncoderLicenceType = (EncoderLicenceType)cmbLicenceType.SelectedItem;
            // Read once so that the stream bytes and, for an update, the outer list are serialized
            // with the same zip flag.
            bool zip = Program.LocalSettings.ZipTransportPayloadData;
            try
            {
                WCFCommsMessage reply;
                // Adding sends message id 0x30 with only the serialized stream. Updating sends
                // UpdateEncoder with a two-item list holding the Guid and the serialized stream.
                if (_isNew)
                    reply = _wcfServiceClient.GenericCall(new WCFCommsMessage(0x30, WCFCommsMessage.csMessageVersion, Stream.ToBytes(_stream, zip), Program.LocalSettings.ClientTransport));
                else
                    reply = _wcfServiceClient.GenericCall(new WCFCommsMessage((int)CommsCallType.UpdateEncoder, WCFCommsMessage.csMessageVersion, WCFCommsHelper.ObjectToByteArray(new List<object> { _stream.Guid, Stream.ToBytes(_stream, zip) }, zip), Program.LocalSettings.ClientTransport));

                // The server counts as accepting only if the reply exists, carries the current
                // message version and its Data deserializes to true. A null reply, or data that is
                // not a bool (which `as bool?` turns into null, then false), is treated as a
                // refusal.
                if (reply == null || reply.MessageVersion != WCFCommsMessage.csMessageVersion || !(WCFCommsHelper.ByteArrayToObject(reply.Data, typeof(bool)) as bool? ?? false))
                {
                    MessageBox.Show(this, "The server did not accept the encoder", "Encoder", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            catch (Exception ex)
            {
                // The dialog stays open so the user can retry, though _stream already holds the
                // new name and licence type.
                MessageBox.Show(this, string.Format("Error saving encoder: {0}", ex.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Replication runs only after the selected server has accepted the stream. On failure,
            // the servers listed in failedServers are added to the error message.
            if (_serverReplicationManipulation.IsReplicationActive())
            {
                List<string> failedServers;
                bool replicated = _isNew ? _serverReplicationManipulation.CreateV264LiveStream(_selectedServer, _stream, out failedServers)
                    : _serverReplicationManipulation.UpdateV264LiveStream(_selectedServer, _stream.Guid, _stream, out failedServers);
                if (!replicated)
                    MessageBox.Show((_isNew ? "Encoder Create Replication" : "Encoder Update Replication") + HelperFunctions.GenerateFailedOnServersMessage(failedServers), "Encoder Update", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reached even when replication failed, so the dialog closes as OK whenever the
            // selected server accepted the stream.
            DialogResult = DialogResult.OK;
        }
    }
}
