/*
 * Keeps the configuration tool's per-user settings and stores them as XML in a file under the
 * user's application data folder. The constructor builds that file's path from the executing
 * assembly's company attribute and assembly name, and creates the folder if it does not exist.
 * Save serializes the whole object with XmlSerializer and overwrites the file. Load deserializes a
 * second instance from the file and copies each public property onto this one. Both methods return
 * false on failure instead of throwing, so callers must check the result.
 */
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

using StreamingServerServiceWCFInterface;
using Melledor.StreamingServer.Comms.WCF;

namespace StreamingServerServiceConfigurationToolWCF
{
    [System.Serializable]
    public class LocalUserSettings
    {
        /// <summary>
        /// Only the constructor sets this. It is not a public property, so it is never written to
        /// or read from the XML.
        /// </summary>
        private string _pathToSettings = "";
        /// <summary>
        /// A caller sees these initial values until Load succeeds. Any element missing from the
        /// saved XML also keeps its initial value, because XmlSerializer starts from a freshly
        /// constructed instance.
        /// </summary>
        private string _lastConnectedMachineName = "localhost";
        private int _lastConnectedWcfPort = 8060;
        private bool _rememberUsernamePassword = false;

        private System.Collections.Generic.List<ManuallyAddedServer> _manuallyAddedServers = new System.Collections.Generic.List<ManuallyAddedServer>();
        private int _serverInformationListenPort = 8262;
        private int _serverInformationBroadcastPort = 8263;
        private int _generalConnectionTimeOut = 2;
        private ConnectionProfiles _connectionProfiles=new ConnectionProfiles();

        private bool _showManuallyAddedColumn = true;
        private bool _showRecordingButtons = true;
        private bool _replicationEnabled = false;
        private bool _zipTransportPayloadData = true;
        private bool _resizeToHalfOfScreenOnStartup = true;

        /// <summary>
        /// This field has no initializer, so it starts at the enum's zero value.
        /// </summary>
        private enClientTransport _clientTransport;

        public LocalUserSettings()
        {
            // Any failure here, such as a missing company attribute, is swallowed and leaves the
            // path at its initial value.
            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                AssemblyCompanyAttribute AssemblyCompanyAttribute = System.Attribute.GetCustomAttribute(assembly, typeof(AssemblyCompanyAttribute)) as AssemblyCompanyAttribute;
                AssemblyName assemblyName = assembly.GetName();
                // The folder is ApplicationData, then the company name, then the assembly name.
                // LocalSettings.ls is placed inside it.
                string DataDirectory = System.IO.Path.Combine(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), AssemblyCompanyAttribute.Company), assemblyName.Name);
                if (!System.IO.Directory.Exists(DataDirectory)) System.IO.Directory.CreateDirectory(DataDirectory);
                _pathToSettings = System.IO.Path.Combine(DataDirectory, "LocalSettings.ls");
            }
            catch (System.Exception)
            {
                //ignore
            }
        }

        public bool Save()
        {
            try
            {
                using (StringWriter result = new System.IO.StringWriter())
                {
                    // XmlSerializer writes only the public read/write properties, so the private
                    // path field is left out.
                    XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(this.GetType());
                    serializer.Serialize(result, this);
                    string xml = result.ToString();
                    // This writes the complete XML and replaces any earlier contents of the file.
                    File.WriteAllText(_pathToSettings, xml);
                }
                return true;
            }
            catch (System.Exception)
            {
                // Any error, whether from serialization or from file access, becomes false and no
                // detail is kept.
                return false;
            }
        }

        public bool Load()
        {
            try
            {
                string xml = File.ReadAllText(_pathToSettings);
                // Deserializing runs the parameterless constructor again, so the temporary
                // instance works out its own path and may create the folder.
                XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(GetType());
                TextReader reader = new StringReader(xml);
                LocalUserSettings localSettings = (LocalUserSettings)serializer.Deserialize(reader);

                // Values are copied one property at a time rather than replacing this object. A
                // new setting must be added here as well as being a public read/write property, or
                // it will be saved but never loaded.
                LastConnectedWCFMachineName = localSettings.LastConnectedWCFMachineName;
                LastConnectedWCFPort = localSettings.LastConnectedWCFPort;
                // The list and profile objects are replaced by the deserialized ones. References
                // taken from these properties before Load still point at the old objects.
                ManuallyAddedServers = localSettings.ManuallyAddedServers;
                ReplicationEnabled = localSettings.ReplicationEnabled;
                this.ConnectionProfiles = localSettings.ConnectionProfiles;
                GeneralConnectionTimeOut = localSettings.GeneralConnectionTimeOut;
                RememberUsernamePassword = localSettings.RememberUsernamePassword;
                ServerInformationListenPort = localSettings.ServerInformationListenPort;
                ServerInformationBroadcastPort = localSettings.ServerInformationBroadcastPort;
                ShowManuallyAddedColumn = localSettings.ShowManuallyAddedColumn;
                ShowRecordingButtons = localSettings.ShowRecordingButtons;
                ClientTransport = localSettings.ClientTransport;
                ZipTransportPayloadData = localSettings.ZipTransportPayloadData;
                ResizeToHalfOfScreenOnStartup = localSettings.ResizeToHalfOfScreenOnStartup;
                return true;
            }
            catch (System.Exception)
            {
                // ignore
            }
            // This is reached only after an exception. The copy step only assigns fields, so a
            // failure leaves every current value as it was.
            return false;
        }

        public bool ResizeToHalfOfScreenOnStartup
        {
            get { return _resizeToHalfOfScreenOnStartup; }
            set { _resizeToHalfOfScreenOnStartup = value; }
        }

        public bool ShowRecordingButtons
        {
            get { return _showRecordingButtons; }
            set { _showRecordingButtons = value; }
        }

        public bool ShowManuallyAddedColumn
        {
            get { return _showManuallyAddedColumn; }
            set { _showManuallyAddedColumn = value; }
        }

        public bool RememberUsernamePassword
        {
            get { return _rememberUsernamePassword; }
            set { _rememberUsernamePassword = value; }
        }

        public string LastConnectedWCFMachineName
        {
            get { return _lastConnectedMachineName; }
            set { _lastConnectedMachineName = value; }
        }

        public int LastConnectedWCFPort
        {
            get { return _lastConnectedWcfPort; }
            set { _lastConnectedWcfPort = value; }
        }

        public bool ReplicationEnabled
        {
            get { return _replicationEnabled; }
            set { _replicationEnabled = value; }
        }

        public int ServerInformationListenPort
        {
            get { return _serverInformationListenPort; }
            set { _serverInformationListenPort = value; }
        }

        public int ServerInformationBroadcastPort
        {
            get { return _serverInformationBroadcastPort; }
            set { _serverInformationBroadcastPort = value; }
        }

        public int GeneralConnectionTimeOut
        {
            get { return _generalConnectionTimeOut; }
            set { _generalConnectionTimeOut = value; }
        }

        public ConnectionProfiles ConnectionProfiles
        {
            get { return _connectionProfiles; }
            set { _connectionProfiles = value; }
        }

        /// <summary>
        /// A public getter and setter are needed so XmlSerializer can round-trip the list and Load
        /// can replace it.
        /// </summary>
        public System.Collections.Generic.List<ManuallyAddedServer> ManuallyAddedServers
        {
            get { return _manuallyAddedServers; }
            set { _manuallyAddedServers = value; }
        }

        public enClientTransport ClientTransport
        {
            get { return _clientTransport; }
            set { _clientTransport = value; }
        }

        public bool ZipTransportPayloadData
        {
            get { return _zipTransportPayloadData; }
            set { _zipTransportPayloadData = value; }
        }
    }
}
