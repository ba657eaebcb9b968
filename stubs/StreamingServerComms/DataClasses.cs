// Stand-in for the outside contract library of the streaming server service: the data classes sent over the wire.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Melledor.StreamingServer.Comms.WCF
{
    [Serializable]
    public class Stream
    {
        public string Guid { get; set; } = "";
        public string Name { get; set; } = "";
        public StreamState StreamState { get; set; }
        public EncoderLicenceType EncoderLicenceType { get; set; }
        public bool IsPoolLicence { get; set; }
        public bool LUI_Licenced { get; set; }
        public bool LUI_LicenceRevoked { get; set; }
        public bool Lui_LicenceHasBeenSentTurnedOn { get; set; }
        public bool Recording { get; set; }
        public string MobileApplictionConfigXml { get; set; } = "";
        public int Connections { get; set; }
        public DateTime? LastConnected { get; set; }
        public string EncoderIPAddress { get; set; } = "";
        public string Encryption { get; set; } = "";

        public static void Copy(Stream target, Stream source)
        {
            WCFCommsHelper.CopyProperties(target, source);
        }

        public static Stream FromBytes(byte[] data) => WCFCommsHelper.ByteArrayToObject(data, typeof(Stream)) as Stream;

        public static byte[] ToBytes(Stream stream, bool zip) => WCFCommsHelper.ObjectToByteArray(stream, zip);
    }

    [Serializable]
    public class PlayerConnection
    {
        public int Id { get; set; }
        public string CipherText { get; set; } = "";
        public string ConnectionTimeDisplay { get; set; } = "";
        public ConnectionType ConnectionType { get; set; }
        public bool IsStreaming { get; set; }
        public string RemoteEndPoint { get; set; } = "";
        public string StreamName { get; set; } = "";
        public string User { get; set; } = "";

        public static void Copy(PlayerConnection target, PlayerConnection source)
        {
            WCFCommsHelper.CopyProperties(target, source);
        }

        public static PlayerConnection FromBytes(byte[] data) => WCFCommsHelper.ByteArrayToObject(data, typeof(PlayerConnection)) as PlayerConnection;

        public static byte[] ToBytes(PlayerConnection player, bool zip) => WCFCommsHelper.ObjectToByteArray(player, zip);
    }

    [Serializable]
    public class User
    {
        public User()
        {
        }

        public User(string name, string password, List<string> streams, string dynamicStream, bool ptz, bool profile, bool input, bool allowFileAccess, bool allowEventAccess, bool allowFileDelete, bool allowEventDelete,
                    bool allowAlarmOutput, bool allowAudioOutput, bool allowUserConfiguration, bool allowAdmin, bool allowRecordControl, bool allowLocalRecord, bool allowLocalSnapshot, bool allowEncryptionServices, bool allowRemoteServices,
                    string mobileApplictionConfigXml, bool isSuperUser, bool allowVB1xViewer, bool allowWebViewer, bool allowWebAdvancedViewer)
        {
            Name = name;
            Password = password;
            Streams = streams;
            DynamicStream = dynamicStream;
            AllowPTZ = ptz;
            AllowProfile = profile;
            AllowInput = input;
            AllowFileAccess = allowFileAccess;
            AllowEventAccess = allowEventAccess;
            AllowFileDelete = allowFileDelete;
            AllowEventDelete = allowEventDelete;
            AllowAlarmOutput = allowAlarmOutput;
            AllowAudioOutput = allowAudioOutput;
            AllowUserConfiguration = allowUserConfiguration;
            AllowAdmin = allowAdmin;
            AllowRecordControl = allowRecordControl;
            AllowLocalRecord = allowLocalRecord;
            AllowLocalSnapshot = allowLocalSnapshot;
            AllowFileEncryptionControl = allowEncryptionServices;
            AllowRemoteServices = allowRemoteServices;
            MobileApplictionConfigXml = mobileApplictionConfigXml;
            IsSuperUser = isSuperUser;
            AllowVB1XViewer = allowVB1xViewer;
            AllowWebViewer = allowWebViewer;
            AllowWebAdvancedViewer = allowWebAdvancedViewer;
        }

        public string Guid { get; set; } = "";
        public string Name { get; set; } = "";
        public string Password { get; set; } = "";
        public List<string> Streams { get; set; } = new List<string>();
        public string DynamicStream { get; set; } = "";
        public string LastConnectedDisplay { get; set; } = "";
        public string MobileApplictionConfigXml { get; set; } = "";
        public bool IsSuperUser { get; set; }
        public bool AllowAdmin { get; set; }
        public bool AllowPTZ { get; set; }
        public bool AllowProfile { get; set; }
        public bool AllowInput { get; set; }
        public bool AllowFileAccess { get; set; }
        public bool AllowEventAccess { get; set; }
        public bool AllowFileDelete { get; set; }
        public bool AllowEventDelete { get; set; }
        public bool AllowAlarmOutput { get; set; }
        public bool AllowAudioOutput { get; set; }
        public bool AllowUserConfiguration { get; set; }
        public bool AllowRecordControl { get; set; }
        public bool AllowLocalRecord { get; set; }
        public bool AllowLocalSnapshot { get; set; }
        public bool AllowFileEncryptionControl { get; set; }
        public bool AllowRemoteServices { get; set; }
        public bool AllowVB1XViewer { get; set; }
        public bool AllowWebViewer { get; set; }
        public bool AllowWebAdvancedViewer { get; set; }

        public static User FromBytes(byte[] data) => WCFCommsHelper.ByteArrayToObject(data, typeof(User)) as User;

        public static byte[] ToBytes(User user, bool zip) => WCFCommsHelper.ObjectToByteArray(user, zip);
    }

    [Serializable]
    public class UserStreams
    {
        public UserStreams(string userGuid, List<string> streamGuids, bool save)
        {
            UserGuid = userGuid;
            StreamGuids = streamGuids;
            Save = save;
        }

        public string UserGuid { get; set; }
        public List<string> StreamGuids { get; set; }
        public bool Save { get; set; }

        public static UserStreams FromBytes(byte[] data) => WCFCommsHelper.ByteArrayToObject(data, typeof(UserStreams)) as UserStreams;

        public static byte[] ToBytes(UserStreams userStreams, bool zip) => WCFCommsHelper.ObjectToByteArray(userStreams, zip);
    }

    [Serializable]
    public class ServerLicence
    {
        public DateTime Expiry { get; set; } = DateTime.MaxValue;
        public LicenceStatus LicenceStatus { get; set; }
        public int MaxEncoders { get; set; }
        public int MaxUsers { get; set; }
        public int AdminLicenceCount { get; set; }
        public int MaxVB10Users { get; set; }
        public int MaxWebUsers { get; set; }
        public int MaxWebAdvancedUsers { get; set; }
        public int MaxDesktopSuperUserConnections { get; set; }
        public int MaxVB10SuperUserConnections { get; set; }
        public int MaxWebSuperUserConnections { get; set; }
        public int MaxWebAdvancedSuperUserConnections { get; set; }
        public int ServerInstance { get; set; }
        public bool ServerInstanceOkay { get; set; }
        public bool ServerRecording { get; set; }

        public static ServerLicence FromBytes(byte[] data) => WCFCommsHelper.ByteArrayToObject(data, typeof(ServerLicence)) as ServerLicence;

        public static byte[] ToBytes(ServerLicence licence, bool zip) => WCFCommsHelper.ObjectToByteArray(licence, zip);
    }

    [Serializable]
    public class StatusData
    {
        public bool ShowClientLicences { get; set; }
        public bool AlertServerEnable { get; set; }
        public bool AlertServerEnabled { get; set; }
        public bool IcomplyEnable { get; set; }
        public bool IcomplyEnabled { get; set; }
        public bool ServerReplicationActive { get; set; }
        public string PlayerPortDescription { get; set; } = "";
        public string StreamPortDescription { get; set; } = "";
        public int NumberOfStreams { get; set; }
        public int MaxEncoders { get; set; }
        public string ServerVersionInfo { get; set; } = "";

        public static StatusData FromBytes(byte[] data) => WCFCommsHelper.ByteArrayToObject(data, typeof(StatusData)) as StatusData;

        public static byte[] ToBytes(StatusData status, bool zip) => WCFCommsHelper.ObjectToByteArray(status, zip);
    }

    [Serializable]
    public class ServerToReplicate
    {
        public string MachineName { get; set; } = "";
        public int WCFPort { get; set; }
        public string ServerName { get; set; } = "";

        /// <summary>
        /// Like ServerData, the machine name ignoring case and the port decide equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            ServerToReplicate other = obj as ServerToReplicate;
            return other != null && string.Equals(other.MachineName, MachineName, StringComparison.OrdinalIgnoreCase) && other.WCFPort == WCFPort;
        }

        public override int GetHashCode() => (MachineName ?? "").ToLowerInvariant().GetHashCode() ^ WCFPort;

        public override string ToString() => string.Format("{0} - {1}:{2}", ServerName, MachineName, WCFPort);

        public static ServerToReplicate FromBytes(byte[] data) => WCFCommsHelper.ByteArrayToObject(data, typeof(ServerToReplicate)) as ServerToReplicate;

        public static byte[] ToBytes(ServerToReplicate server, bool zip) => WCFCommsHelper.ObjectToByteArray(server, zip);
    }

    [Serializable]
    public class ClientLicence
    {
        public string Name { get; set; } = "";
        public string Identity { get; set; } = "";

        public static ClientLicence FromBytes(byte[] data) => WCFCommsHelper.ByteArrayToObject(data, typeof(ClientLicence)) as ClientLicence;

        public static byte[] ToBytes(ClientLicence licence, bool zip) => WCFCommsHelper.ObjectToByteArray(licence, zip);
    }

    /// <summary>
    /// The configuration one server copies to another. Two instances are equal when the XML
    /// forms of their lists are the same.
    /// </summary>
    [Serializable]
    public class ReplicationData
    {
        public List<Stream> Streams { get; set; } = new List<Stream>();
        public List<User> Users { get; set; } = new List<User>();
        public List<ClientLicence> ClientLicences { get; set; } = new List<ClientLicence>();

        string ToXml()
        {
            using (StringWriter writer = new StringWriter())
            {
                foreach (object list in new object[] { Streams, Users, ClientLicences })
                    new XmlSerializer(list.GetType()).Serialize(writer, list);
                return writer.ToString();
            }
        }

        public override bool Equals(object obj) => obj is ReplicationData other && other.ToXml() == ToXml();

        public override int GetHashCode() => ToXml().GetHashCode();

        public static bool operator ==(ReplicationData a, ReplicationData b) => ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && a.Equals(b));

        public static bool operator !=(ReplicationData a, ReplicationData b) => !(a == b);

        public static ReplicationData FromBytes(byte[] data) => WCFCommsHelper.ByteArrayToObject(data, typeof(ReplicationData)) as ReplicationData;

        public static byte[] ToBytes(ReplicationData data, bool zip) => WCFCommsHelper.ObjectToByteArray(data, zip);
    }

    [Serializable]
    public class ConnectionProfile
    {
        public string MachineName { get; set; } = "";
        public int ServerPort { get; set; }
        public string UserName { get; set; } = "";
        public string Password { get; set; } = "";
    }

    [Serializable]
    public class ConnectionProfiles : List<ConnectionProfile>
    {
    }
}
