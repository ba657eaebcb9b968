/*
 * A serializable record of a machine name, a server name and a WCF port. It is stored both in the
 * per-user settings list and in the standalone server list file.
 */
namespace StreamingServerServiceConfigurationToolWCF
{
    [System.Serializable]
    public class ManuallyAddedServer
    {
        private string _machineName = "";
        private string _serverName = "";
        private int _wcfPort = 8060;

        public string MachineName
        {
            get { return _machineName; }
            set { _machineName = value; }
        }

        public string ServerName
        {
            get { return _serverName; }
            set { _serverName = value; }
        }

        public int WCFPort
        {
            get { return _wcfPort; }
            set { _wcfPort = value; }
        }
    }
}
