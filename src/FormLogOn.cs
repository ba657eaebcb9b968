/*
 * A log-on dialog for one server and WCF port. When the settings say to remember credentials, it
 * fills in the user name and password from the saved profile whose machine name and port match. On
 * OK it updates that profile, or creates one, and saves the settings. The caller then reads
 * UserName and Password from the text boxes.
 */
using System;
using System.Windows.Forms;
using Melledor.StreamingServer.Comms.WCF;

namespace StreamingServerServiceConfigurationToolWCF
{
    public partial class FormLogOn : Form
    {
        private readonly string _machineName;
        private readonly int _wcfPort;
        private readonly LocalUserSettings _settings;

        public FormLogOn(string machineName, int wcfPort, LocalUserSettings settings)
        {
            InitializeComponent();
            _machineName = machineName;
            _wcfPort = wcfPort;
            _settings = settings;
            labelServer.Text = string.Format("Log on to {0}:{1}", machineName, wcfPort);

            ConnectionProfile profile = _settings.RememberUsernamePassword ? FindProfile() : null;
            if (profile != null)
            {
                txbUserName.Text = profile.UserName;
                txbPassword.Text = profile.Password;
            }
        }

        public string UserName
        {
            get { return txbUserName.Text; }
        }

        public string Password
        {
            get { return txbPassword.Text; }
        }

        /// <summary>
        /// Returns the first profile whose machine name and port both match exactly. It returns
        /// null when none match, including when the list is empty.
        /// </summary>
        private ConnectionProfile FindProfile()
        {
            foreach (ConnectionProfile cp in _settings.ConnectionProfiles)
            {
                if (cp.MachineName == _machineName && cp.ServerPort == _wcfPort)
                    return cp;
            }
            return null;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (_settings.RememberUsernamePassword)
            {
                ConnectionProfile profile = FindProfile();
                if (profile == null)
                {
                    // Creating the profile only when none matches keeps a single entry for each
                    // machine and port pair.
                    profile = new ConnectionProfile();
                    profile.MachineName = _machineName;
                    profile.ServerPort = _wcfPort;
                    _settings.ConnectionProfiles.Add(profile);
                }
                profile.UserName = UserName;
                profile.Password = Password;
                _settings.Save();
            }
            // Setting DialogResult closes the modal dialog and reports OK to ShowDialog's caller.
            DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
