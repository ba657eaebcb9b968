/*
 * Shows the local user settings in check boxes and numeric fields and writes them back only when
 * OK is pressed. The constructor copies each setting into its control. The OK handler copies every
 * control back into the same LocalUserSettings object, saves it and closes the dialog as OK.
 * Cancel only sets DialogResult, so the object keeps its earlier values.
 */
using System;
using System.Windows.Forms;

namespace StreamingServerServiceConfigurationToolWCF
{
    public partial class FormOptions : Form
    {
        /// <summary>
        /// This is the caller's object, not a copy, so anything written here on OK is visible to
        /// the caller as soon as the dialog returns.
        /// </summary>
        private readonly LocalUserSettings _settings;

        public FormOptions(LocalUserSettings settings)
        {
            InitializeComponent();
            _settings = settings;
            chkReplicationEnabled.Checked = settings.ReplicationEnabled;
            chkShowRecordingButtons.Checked = settings.ShowRecordingButtons;
            chkZipTransportPayloadData.Checked = settings.ZipTransportPayloadData;
            chkResizeToHalfOfScreenOnStartup.Checked = settings.ResizeToHalfOfScreenOnStartup;
            chkRememberUsernamePassword.Checked = settings.RememberUsernamePassword;
            // Assigning NumericUpDown.Value throws ArgumentOutOfRangeException if the stored
            // setting is outside the control's Minimum to Maximum range.
            numericUpDownConnectionTimeOut.Value = settings.GeneralConnectionTimeOut;
            numericUpDownListenPort.Value = settings.ServerInformationListenPort;
            numericUpDownBroadcastPort.Value = settings.ServerInformationBroadcastPort;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            _settings.ReplicationEnabled = chkReplicationEnabled.Checked;
            _settings.ShowRecordingButtons = chkShowRecordingButtons.Checked;
            _settings.ZipTransportPayloadData = chkZipTransportPayloadData.Checked;
            _settings.ResizeToHalfOfScreenOnStartup = chkResizeToHalfOfScreenOnStartup.Checked;
            _settings.RememberUsernamePassword = chkRememberUsernamePassword.Checked;
            // The (int) cast drops any fractional part of the control's decimal Value.
            _settings.GeneralConnectionTimeOut = (int)numericUpDownConnectionTimeOut.Value;
            _settings.ServerInformationListenPort = (int)numericUpDownListenPort.Value;
            _settings.ServerInformationBroadcastPort = (int)numericUpDownBroadcastPort.Value;
            // Save runs before DialogResult is set. Setting DialogResult on a modal form closes
            // it, so the values are persisted before the dialog returns OK.
            _settings.Save();
            DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
