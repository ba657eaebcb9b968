using System.Windows.Forms;

namespace StreamingServerServiceConfigurationToolWCF
{
    /// <summary>
    /// A server of a mobile configuration: host, a name (the encoder ID or the description), port
    /// and encryption (0 off, 1 on).
    /// </summary>
    public partial class FormMobileServer : Form
    {
        protected FormMobileServer(string host, string name, int port, int encryption)
        {
            InitializeComponent();
            txbHost.Text = host;
            txbName.Text = name;
            numericPort.Value = port;
            chkEncryption.Checked = encryption != 0;
        }

        public string Host { get { return txbHost.Text; } }

        public int Port { get { return (int)numericPort.Value; } }

        public int Encryption { get { return chkEncryption.Checked ? 1 : 0; } }
    }
}
