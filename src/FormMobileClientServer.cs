/*
 * Mobile server dialog whose name box is read back as UserName; host, port and encryption come
 * from FormMobileServer.
 */
namespace StreamingServerServiceConfigurationToolWCF
{
    public partial class FormMobileClientServer : FormMobileServer
    {
        public FormMobileClientServer(string host, string userName, int port, int encryption)
            : base(host, userName, port, encryption)
        {
            InitializeComponent();
        }

        public string UserName { get { return txbName.Text; } }
    }
}
