// Stand-in for the streaming server service: what the stand-in holds, kept as XML in a state file or a backup.
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Melledor.StreamingServer.Comms.WCF;
using Stream = Melledor.StreamingServer.Comms.WCF.Stream;

namespace StreamingServer
{
    public class ServerState
    {
        public List<Stream> Streams { get; set; } = new List<Stream>();
        public List<PlayerConnection> Players { get; set; } = new List<PlayerConnection>();
        public List<User> Users { get; set; } = new List<User>();
        public List<ClientLicence> ClientLicences { get; set; } = new List<ClientLicence>();
        public List<ServerToReplicate> ServersToReplicateTo { get; set; } = new List<ServerToReplicate>();

        static readonly XmlSerializer Serializer = new XmlSerializer(typeof(ServerState));

        public static ServerState FromXml(System.IO.Stream input) => (ServerState)Serializer.Deserialize(input);

        public void ToXml(System.IO.Stream output) => Serializer.Serialize(output, this);

        /// <summary>
        /// Takes over every list of the other state, so that holders of this object see the change.
        /// </summary>
        public void Replace(ServerState other)
        {
            Streams = other.Streams;
            Players = other.Players;
            Users = other.Users;
            ClientLicences = other.ClientLicences;
            ServersToReplicateTo = other.ServersToReplicateTo;
        }
    }
}
