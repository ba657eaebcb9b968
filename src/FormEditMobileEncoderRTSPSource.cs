using System.Windows.Forms;

namespace StreamingServerServiceConfigurationToolWCF
{
    public partial class FormEditMobileEncoderRTSPSource : Form
    {
        /// <summary>
        /// The transport is the index of the list: 0 UDP, 1 TCP.
        /// </summary>
        public FormEditMobileEncoderRTSPSource(string address, int transport)
        {
            InitializeComponent();
            txbAddress.Text = address;
            cmbTransport.SelectedIndex = transport;
        }

        public string Address { get { return txbAddress.Text; } }

        public int Transport { get { return cmbTransport.SelectedIndex; } }
    }
}
