// Stand-in for the streaming server service: answers the tool's GenericCall requests from the state.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Melledor.StreamingServer.Comms.WCF;
using StreamingServerServiceWCFInterface;
using Stream = Melledor.StreamingServer.Comms.WCF.Stream;
using CB = Melledor.StreamingServer.Comms.WCF.enCallbackMessageTypes;

namespace StreamingServer
{
    public partial class StandInServer
    {
        const string StateEntry = "state.xml";
        readonly object _logLock = new object();

        internal WCFCommsMessage Handle(Session session, WCFCommsMessage msg)
        {
            byte[] data;
            lock (_logLock)
                File.AppendAllText(_logFile, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2}\n", DateTime.Now, msg.MessageType, session.User));
            try
            {
                lock (State)
                    data = Answer(msg.MessageType, msg.Data);
            }
            catch (Exception)
            {
                // A payload it cannot read gets a reply without data.
                data = null;
            }
            return new WCFCommsMessage(msg.MessageType, WCFCommsMessage.csMessageVersion, data, msg.Transport);
        }

        static byte[] Zip(object x) => WCFCommsHelper.ObjectToByteArray(x, true);

        static T Arg<T>(byte[] data) where T : class => WCFCommsHelper.ByteArrayToObject(data, typeof(T)) as T;

        static T Clone<T>(T x) where T : class => Arg<T>(WCFCommsHelper.ObjectToByteArray(x, false));

        static bool SameName(User a, User b) => string.Equals(a.Name, b.Name, StringComparison.OrdinalIgnoreCase);

        byte[] Answer(int id, byte[] d)
        {
            ServerState s = State;
            switch (id)
            {
                case 1:
                    return Zip(new StatusData
                    {
                        NumberOfStreams = s.Streams.Count,
                        MaxEncoders = 0,
                        ShowClientLicences = true,
                        ServerReplicationActive = s.ServersToReplicateTo.Count > 0,
                        PlayerPortDescription = "No player port",
                        StreamPortDescription = "No stream port",
                        ServerVersionInfo = Version
                    });
                case 2: return BitConverter.GetBytes(1);
                case 3: return Zip(s.Streams);
                case 4: return Zip(s.Players);
                case 5: return Zip(s.Users);
                case 6: return Zip(Name);
                case 12: return Zip(new List<object> { "", "", "", "", "", Environment.MachineName });
                case 19: return Zip(s.ServersToReplicateTo);
                // The stand-in is unlicensed, always: no licence check passes, every licence sent is refused.
                case 11:
                case 23:
                    return Zip(false);
                case 26:
                    return Zip(new ServerLicence { LicenceStatus = LicenceStatus.NoLicence, ServerInstance = 0, ServerRecording = false, Expiry = DateTime.MaxValue });

                case 7:
                case 50:
                {
                    string guid = Arg<string>(d);
                    bool found = Remove(s.Streams, x => x.Guid == guid, CB.ServerStreamRemoved);
                    if (found)
                        Notify(CB.ServerStreamCountChanged, new List<object> { s.Streams.Count, 0 });
                    return Zip(found);
                }
                case 0x30:
                {
                    Stream stream = Stream.FromBytes(d);
                    if (string.IsNullOrEmpty(stream.Guid))
                        stream.Guid = Guid.NewGuid().ToString();
                    if (s.Streams.Exists(x => x.Guid == stream.Guid))
                        return Zip(false);
                    stream.StreamState = StreamState.Offline;
                    s.Streams.Add(stream);
                    Notify(CB.ServerStreamAdded, stream);
                    Notify(CB.ServerStreamCountChanged, new List<object> { s.Streams.Count, 0 });
                    return Zip(true);
                }
                case 0x31:
                case 25:
                {
                    List<object> args = Arg<List<object>>(d);
                    Stream stream = s.Streams.Find(x => x.Guid == (string)args[0]);
                    if (stream == null)
                        return Zip(false);
                    Stream old = Clone(stream);
                    if (id == 25)
                        stream.Recording = (bool)args[1];
                    else
                    {
                        Stream given = Stream.FromBytes((byte[])args[1]);
                        stream.Name = given.Name;
                        stream.EncoderLicenceType = given.EncoderLicenceType;
                        stream.IsPoolLicence = given.IsPoolLicence;
                        stream.MobileApplictionConfigXml = given.MobileApplictionConfigXml;
                    }
                    Notify(CB.ServerStreamReplaced, new List<Stream> { old, stream });
                    return Zip(true);
                }
                case 9:
                {
                    PlayerConnection player = s.Players.Find(x => x.Id == PlayerConnection.FromBytes(d).Id);
                    if (!Remove(s.Players, x => x == player, CB.ServerPlayerDisconnected))
                        return Zip(false);
                    CountPlayers(player.StreamName);
                    return Zip(true);
                }
                case 10:
                {
                    Stream stream = s.Streams.Find(x => x.Guid == Stream.FromBytes(d).Guid);
                    if (stream == null)
                        return Zip(false);
                    stream.EncoderIPAddress = "";
                    stream.Connections = 0;
                    ChangeState(stream, StreamState.Offline);
                    return Zip(true);
                }

                case 15:
                case 0x33:
                {
                    User user = User.FromBytes(d);
                    if (s.Users.Exists(x => SameName(x, user)))
                        return null;
                    user.Guid = Guid.NewGuid().ToString();
                    user.Streams = user.Streams ?? new List<string>();
                    s.Users.Add(user);
                    Notify(CB.ServerUserAdded, user);
                    return Zip(user);
                }
                case 16:
                case 0x34:
                {
                    User user = User.FromBytes(d);
                    User stored = s.Users.Find(x => x.Guid == user.Guid) ?? (id == 0x34 ? s.Users.Find(x => SameName(x, user)) : null);
                    if (stored == null || s.Users.Exists(x => x != stored && SameName(x, user)))
                        return null;
                    user.Guid = stored.Guid;
                    if (user.Streams == null)
                    {
                        user.Streams = stored.Streams;
                        user.DynamicStream = stored.DynamicStream;
                    }
                    s.Users[s.Users.IndexOf(stored)] = user;
                    Notify(CB.ServerUserDetailsChanged, user);
                    return Zip(user);
                }
                case 13:
                case 0x35:
                {
                    UserStreams streams = UserStreams.FromBytes(d);
                    User user = s.Users.Find(x => x.Guid == streams.UserGuid);
                    if (user == null)
                        return null;
                    user.Streams = streams.StreamGuids ?? new List<string>();
                    Notify(CB.ServerUserStreamsChanged, user);
                    return Zip(user);
                }
                case 17:
                case 0x36:
                case 18:
                case 0x37:
                {
                    bool remove = id == 17 || id == 0x36;
                    List<object> args = remove ? new List<object> { Arg<string>(d), "" } : Arg<List<object>>(d);
                    User user = s.Users.Find(x => x.Guid == (string)args[0]);
                    if (user == null)
                        return Zip(false);
                    user.DynamicStream = (string)args[1];
                    Notify(remove ? CB.ServerUserDynamicStreamRemoved : CB.ServerUserDynamicStreamChanged, user);
                    return Zip(true);
                }
                case 14:
                case 0x38:
                {
                    string guid = Arg<string>(d);
                    return Zip(Remove(s.Users, x => x.Guid == guid, CB.ServerUserRemoved));
                }

                case 24: return Zip(s.ClientLicences);
                case 0x2c:
                case 0x2e:
                case 0x2f:
                {
                    ClientLicence licence = ClientLicence.FromBytes(d);
                    ClientLicence stored = s.ClientLicences.Find(x => x.Identity == licence.Identity);
                    if (id == 0x2c ? stored != null : stored == null)
                        return Zip(false);
                    if (id == 0x2c)
                        s.ClientLicences.Add(licence);
                    else if (id == 0x2e)
                        stored.Name = licence.Name;
                    else
                        s.ClientLicences.Remove(stored);
                    Notify(CB.ServerLicencesChanged);
                    return Zip(true);
                }
                case 0x2d:
                    if (_stateFile != null)
                        using (FileStream output = File.Create(_stateFile))
                            s.ToXml(output);
                    return Zip(true);

                case 20:
                {
                    ServerToReplicate server = ServerToReplicate.FromBytes(d);
                    if (IsSelf(server) || s.ServersToReplicateTo.Contains(server))
                        return Zip(false);
                    s.ServersToReplicateTo.Add(server);
                    Notify(CB.ReplicationUpdate);
                    return Zip(true);
                }
                case 21:
                    if (!s.ServersToReplicateTo.Remove(Arg<ServerToReplicate>(d)))
                        return Zip(false);
                    Notify(CB.ReplicationUpdate);
                    return Zip(true);
                case 22:
                    s.ServersToReplicateTo = Arg<List<ServerToReplicate>>(d).Where(x => !IsSelf(x)).ToList();
                    Notify(CB.ReplicationUpdate);
                    return Zip(true);
                case 0x2a:
                    return Zip(ConfigCopy(s));
                case 0x2b:
                {
                    ReplicationData given = ReplicationData.FromBytes(d);
                    s.Streams = given.Streams;
                    s.Users = given.Users;
                    s.ClientLicences = given.ClientLicences;
                    Notify(CB.ReplicationUpdate);
                    return Zip(true);
                }

                case 0x29:
                    using (MemoryStream xml = new MemoryStream())
                    {
                        s.ToXml(xml);
                        return ZipOneEntry(StateEntry, xml.ToArray());
                    }
                case 60:
                    try
                    {
                        using (ZipArchive zip = new ZipArchive(new MemoryStream(d)))
                        using (System.IO.Stream entry = zip.GetEntry(StateEntry).Open())
                            s.Replace(ServerState.FromXml(entry));
                    }
                    catch (Exception)
                    {
                        return Zip(false);
                    }
                    Notify(CB.ServerStart);
                    return Zip(true);
                case 0x45:
                    lock (_logLock)
                        return ZipOneEntry(Path.GetFileName(_logFile), File.ReadAllBytes(_logFile));
                default:
                    return null;
            }
        }

        bool Remove<T>(List<T> list, Predicate<T> match, CB removed) where T : class
        {
            T item = list.Find(match);
            if (item == null)
                return false;
            list.Remove(item);
            Notify(removed, item);
            return true;
        }

        bool IsSelf(ServerToReplicate server) => server.WCFPort == Port &&
            new[] { Environment.MachineName, "localhost", "127.0.0.1" }.Contains(server.MachineName, StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The configuration without the live fields, so that two servers with the same configuration give equal data.
        /// </summary>
        static ReplicationData ConfigCopy(ServerState s)
        {
            ReplicationData data = new ReplicationData { Streams = s.Streams.Select(Clone).ToList(), Users = s.Users.Select(Clone).ToList(), ClientLicences = s.ClientLicences.ToList() };
            foreach (Stream stream in data.Streams)
            {
                stream.StreamState = StreamState.Offline;
                stream.Connections = 0;
                stream.LastConnected = null;
                stream.EncoderIPAddress = "";
                stream.Encryption = "";
                stream.Recording = false;
            }
            foreach (User user in data.Users)
                user.LastConnectedDisplay = "";
            return data;
        }

        static byte[] ZipOneEntry(string name, byte[] content)
        {
            using (MemoryStream output = new MemoryStream())
            {
                using (ZipArchive zip = new ZipArchive(output, ZipArchiveMode.Create, true))
                using (System.IO.Stream entry = zip.CreateEntry(name).Open())
                    entry.Write(content, 0, content.Length);
                return output.ToArray();
            }
        }
    }
}
