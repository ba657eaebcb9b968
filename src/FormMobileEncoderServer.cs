/*
 * Mobile server dialog whose name box is read back as StreamID; host, port and encryption come
 * from FormMobileServer.
 */
namespace StreamingServerServiceConfigurationToolWCF
{
    public partial class FormMobileEncoderServer : FormMobileServer
    {
        public FormMobileEncoderServer(string host, string streamId, int port, int encryption)
            : base(host, streamId, port, encryption)
        {
            InitializeComponent();
        }

        public string StreamID { get { return txbName.Text; } }
    }
}
