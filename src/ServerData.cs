/*
 * Holds one streaming server's advertised details: machine name, server name, location
 * description, WCF port, last-update time, source endpoint and the servers it replicates to. Each
 * setter stores its value and then raises PropertyChanged through OnPropertyChanged so bound views
 * refresh. ParseStringForData builds an instance from a comma-separated advertisement line.
 * Equality and hashing look only at the machine name, ignoring case, and the port. ToString
 * composes the display text that DisplayString returns.
 */
using System;
using System.Net;
using System.ComponentModel;
using Melledor.StreamingServer.Comms.WCF;

namespace StreamingServerServiceConfigurationToolWCF
{
    public class ServerData : INotifyPropertyChanged
    {
        #region Model binding code
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {

                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        #region Fields
        string _machineName = "";
        string _serverName = "";
        string _serviceLocationDescription = "";
        /// <summary>
        /// The default port applies only to instances made with the parameterless constructor.
        /// </summary>
        int _wcfPort = 8060;
        /// <summary>
        /// Stays MinValue until a value is assigned or the four-argument constructor stamps the
        /// current time.
        /// </summary>
        DateTime _lastUpdated = DateTime.MinValue;
        private BindingList<ServerToReplicate> _serversToReplicateTo = new BindingList<ServerToReplicate>();
        string _manualConnectionDisplayPrefix = "*";


        private bool _manuallyAdded = false;
        private IPEndPoint _ep = null;

        #endregion

        #region Properties
        /// <summary>
        /// XmlSerializer skips this property, so the endpoint is known only from the live
        /// advertisement it came from.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public IPEndPoint EP
        {
            get
            {
                return _ep;
            }
            set
            {
                _ep = value;
                OnPropertyChanged("EP");
            }
        }

        public string ManualConnectionDisplayPrefix
        {
            get
            {
                return _manualConnectionDisplayPrefix ;
            }
            set
            {
                _manualConnectionDisplayPrefix = value;
                OnPropertyChanged("ManualConnectionDisplayPrefix");
            }
        }

        public bool ManuallyAdded
        {
            get
            {
                return _manuallyAdded;
            }
            set
            {
                _manuallyAdded = value;
                OnPropertyChanged("ManuallyAdded");
            }
        }
        /// <summary>
        /// Returns a fixed asterisk and does not read ManualConnectionDisplayPrefix, which ToString
        /// uses instead.
        /// </summary>
        public string ManuallyAddedStringMarker
        {
            get
            {
                if (ManuallyAdded == true)
                    return "*";
                return "";
            }
        }
        public DateTime LastUpdated
        {
            get
            {
                return _lastUpdated;
            }
            set
            {
                _lastUpdated = value;
                OnPropertyChanged("LastUpdated");
            }
        }
        public string MachineName
        {
            get
            {
                return _machineName;
            }
            set
            {
                _machineName = value;
                OnPropertyChanged("MachineName");
            }
        }
        public string ServerName
        {
            get
            {
                return _serverName;
            }
            set
            {
                _serverName = value;
                OnPropertyChanged("ServerName");
            }
        }
        public string ServiceLocationDescription
        {
            get
            {
                return _serviceLocationDescription;
            }
            set
            {
                _serviceLocationDescription = value;
                OnPropertyChanged("ServiceLocationDescription");
            }
        }
        public int WCFPort
        {
            get
            {
                return _wcfPort;
            }
            set
            {
                _wcfPort = value;
                OnPropertyChanged("WCFPort");
            }
        }
        /// <summary>
        /// Derived from the list, so it never raises its own notification; the setter below and
        /// TriggerServersToReplicateToUpdate raise it.
        /// </summary>
        public int NumberOfServersToReplicateTo
        {
            get
            {
                return _serversToReplicateTo.Count;
            }
        }
        public BindingList<ServerToReplicate> ServersToReplicateTo
        {
            get
            {
                return _serversToReplicateTo;
            }
            set
            {
                // Both names are raised because replacing the list also changes the derived count.
                _serversToReplicateTo = value;
                OnPropertyChanged("ServersToReplicateTo");
                OnPropertyChanged("NumberOfServersToReplicateTo");
            }
        }


        /// <summary>
        /// ServerData does not listen to the BindingList's own change events, so after items are
        /// added or removed in place, callers use this to refresh both bindings.
        /// </summary>
        internal void TriggerServersToReplicateToUpdate()
        {
            OnPropertyChanged("ServersToReplicateTo");
            OnPropertyChanged("NumberOfServersToReplicateTo");
        }
        #endregion

        #region Constructors
        public ServerData()
        {
        }
        /// <summary>
        /// Fields are assigned directly, so no PropertyChanged events fire during construction.
        /// </summary>
        public ServerData(string machineName, string serverName, string serviceLocationDesc, int wcfPort)
        {
            _machineName = machineName;
            _serverName = serverName;
            _serviceLocationDescription = serviceLocationDesc;
            _wcfPort = wcfPort;
            _lastUpdated = DateTime.Now;
        }
        #endregion
 


        #region Converters
        public static ServerData ParseStringForData(string input, IPEndPoint ep)
        {
            // format
            // StreamingServerServiceAdvertisementData,_machineName,_serverName,_serviceLocationDescription,_wcfPort, NumberOfServersToReplicateTo,  ServerToReplicateToMachineName,  ServerToReplicateToWCFPort, ServerToReplicateToServerName, ....

            if (input.IndexOf("StreamingServerServiceAdvertisementData") != 0)
                return null;

            // Example:
            // "StreamingServerServiceAdvertisementData,host1,Main,Lab,8060,1,host2,8061,Backup"
            // gives nine items, with the tag at index 0 and the port at index 4.
            string[] items = input.Split(',');
            if (items.Length < 5)
                return null;
            
            try
            {
                // If the port text is not an integer, int.Parse throws, the outer catch swallows
                // it, and the method returns null.
                ServerData returnSD = new ServerData(items[1], items[2], items[3], int.Parse(items[4]));
                returnSD.EP = ep;
                
                if (items.Length >= 6 )
                {
                    int numberOfServersToReplicateTo = 0;
                    // A missing, non-numeric or non-positive count still returns the server, just
                    // with an empty replication list.
                    if ( !int.TryParse(items[5], out numberOfServersToReplicateTo) )
                        return returnSD;
                    if (numberOfServersToReplicateTo < 1)
                        return returnSD;

                    try
                    {
                        for (int i = 0; i < numberOfServersToReplicateTo; i++)
                        {
                            // Each replication target takes three items starting at index 6. In
                            // the example, i = 0 gives checkIndex 6, which yields host2, port 8061
                            // and server name Backup.
                            int checkIndex = (i * 3) + 6 ;
                            // The loop stops once the items run out, even if the advertised count
                            // is larger. A partial last triple makes an index or parse call throw;
                            // the inner catch absorbs it and keeps the targets already added.
                            if ( (checkIndex+ 1) > items.Length )
                                break;

                            ServerToReplicate srv = new ServerToReplicate();
                            srv.MachineName = items[checkIndex];
                            srv.WCFPort = int.Parse(items[checkIndex+1]);
                            srv.ServerName = items[checkIndex+2];
                            returnSD.ServersToReplicateTo.Add(srv);
                        }
                    }
                    catch (Exception) { }
                }
                return returnSD;
            }
            catch(Exception) { }
            return null;
        }
        #endregion




        public override bool Equals(object obj)
        {
            
            ServerData sd = obj as ServerData;
            if ((object)sd == null)
                return false; // Automatically fails
            // Two entries are the same server when their machine names match ignoring case and
            // their ports match. The server name and endpoint are not compared.
            if (sd.MachineName.ToLower() == MachineName.ToLower() && sd.WCFPort == WCFPort)
                return true;
            return false;
        }

        public static bool operator ==(ServerData a, ServerData b)
        {
            // If either is null, they are equal only when both are, so x == null tests for null
            if (((object)a == null) || ((object)b == null))
            {
                return (object)a == (object)b;
            }

            return a.Equals(b);
        }

        public static bool operator !=(ServerData a, ServerData b)
        {
            return !(a == b);
        }

        public override string ToString()
        {
            string ret = "";
            // Example: manually added, prefix "*", server "Main", machine "host1", port 8060 gives
            // "* Main - host1:8060". Without a server name the result would be "* host1:8060".
            if (ManuallyAdded == true && _manualConnectionDisplayPrefix.Length > 0)
                ret = ret + _manualConnectionDisplayPrefix + " ";
            if (ServerName != null && ServerName.Length > 0)
                ret += string.Format("{2} - {0}:{1}", MachineName, WCFPort, ServerName);
            else
                ret += string.Format("{0}:{1}", MachineName, WCFPort);
            return ret;
        }
        public override int GetHashCode()
        {
            // The hash combines the same lowercased name and port that Equals compares, so servers
            // that compare equal get equal hash codes.
            return MachineName.ToLower().GetHashCode() ^ WCFPort;
        }

        public string DisplayString
        {
            get
            {
                // Exposes ToString as a property so binding paths can display it.
                return ToString();
            }
        }
    }
}
