// Stand-in for the streaming server service: an unlicensed server that hosts the tool's WCF contract on
// net.tcp://localhost:PORT/StreamingServerService, does the real work on its state and sends the callbacks.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using Melledor.StreamingServer.Comms.WCF;
using StreamingServerServiceWCFInterface;
using Stream = Melledor.StreamingServer.Comms.WCF.Stream;

namespace StreamingServer
{
    public partial class StandInServer : IDisposable
    {
        internal static readonly string Version = typeof(StandInServer).Assembly.GetName().Version.ToString();

        readonly StandInHost _host;
        readonly UdpResponder _udp;
        readonly string _stateFile;
        readonly string _logFile;
        readonly List<Session> _sessions = new List<Session>();
        readonly BlockingCollection<WCFCommsMessage> _callbacks = new BlockingCollection<WCFCommsMessage>();
        readonly CancellationTokenSource _stop = new CancellationTokenSource();

        public int Port { get; }
        public string Name { get; }
        public string Address => string.Format("net.tcp://localhost:{0}/StreamingServerService", Port);

        /// <summary>
        /// The live state. Lock it when touching it.
        /// </summary>
        public ServerState State { get; } = new ServerState();

        StandInServer(int port, string name, string stateFile)
        {
            Port = port;
            Name = name ?? Environment.MachineName;
            _stateFile = stateFile;
            _logFile = stateFile == null ? Path.Combine(Path.GetTempPath(), "StreamingServer-" + port + ".log")
                : Path.Combine(Path.GetDirectoryName(Path.GetFullPath(stateFile)), "StreamingServer.log");
            if (File.Exists(stateFile))
                using (FileStream input = File.OpenRead(stateFile))
                    State.Replace(ServerState.FromXml(input));

            NetTcpBinding binding = new NetTcpBinding(SecurityMode.None)
            {
                MaxBufferSize = 104857600,
                MaxReceivedMessageSize = 104857600,
                ReceiveTimeout = TimeSpan.FromMinutes(10)
            };
            binding.ReaderQuotas.MaxArrayLength = 104857600;
            _host = new StandInHost(this);
            CustomBinding serialSend = new CustomBinding(binding);
            serialSend.Elements.Insert(0, new SerialSendBindingElement());
            _host.AddServiceEndpoint(typeof(IStreamingServerService), serialSend, Address);
            _host.Open();
            _udp = new UdpResponder(Advert);
            new Thread(SendCallbacks) { IsBackground = true, Name = "Callbacks" }.Start();
        }

        public static StandInServer Start(int port, string name = null, string stateFile = null) => new StandInServer(port, name, stateFile);

        public void Dispose()
        {
            _stop.Cancel();
            _udp.Dispose();
            _host.Abort();
        }

        /// <summary>
        /// A player connects to a stream (the stand-in has no player port).
        /// </summary>
        public void ConnectPlayer(PlayerConnection player)
        {
            lock (State)
            {
                State.Players.Add(player);
                Notify(enCallbackMessageTypes.ServerPlayerConnected, player);
                CountPlayers(player.StreamName);
            }
        }

        /// <summary>
        /// Sets the named stream's Connections to the number of its players and tells the clients.
        /// </summary>
        void CountPlayers(string streamName)
        {
            Stream stream = State.Streams.Find(s => s.Name == streamName);
            if (stream == null)
                return;
            stream.Connections = State.Players.Count(p => p.StreamName == streamName);
            Notify(enCallbackMessageTypes.ServerStreamConnectionsChanged, new List<object> { Stream.ToBytes(stream, true), stream.Connections });
        }

        /// <summary>
        /// A stream's encoder changes state (the stand-in has no encoder port).
        /// </summary>
        public void SetStreamState(string streamGuid, StreamState state)
        {
            lock (State)
                ChangeState(State.Streams.Find(s => s.Guid == streamGuid), state);
        }

        void ChangeState(Stream stream, StreamState state)
        {
            StreamState old = stream.StreamState;
            stream.StreamState = state;
            Notify(enCallbackMessageTypes.ServerStreamStateChanged, new List<object> { Stream.ToBytes(stream, true), state, old });
        }

        string Advert()
        {
            List<ServerToReplicate> servers;
            lock (State)
                servers = State.ServersToReplicateTo.ToList();
            return string.Join(",", new object[] { "StreamingServerServiceAdvertisementData", Environment.MachineName.Replace(',', ' '), Name, "Stand-in server", Port, servers.Count }
                .Concat(servers.SelectMany(s => new object[] { s.MachineName, s.WCFPort, s.ServerName })));
        }

        internal void Join(Session session)
        {
            lock (_sessions)
            {
                if (_sessions.Contains(session))
                    return;
                _sessions.Add(session);
                NotifyClients();
            }
        }

        internal void Drop(Session session)
        {
            lock (_sessions)
                if (_sessions.Remove(session))
                    NotifyClients();
        }

        void NotifyClients() => Notify(enCallbackMessageTypes.WCFClientsUpdate, _sessions.Select(s => s.Ip + "|" + s.User).ToList());

        /// <summary>
        /// Queues a callback for every main connection; the payload is encoded now.
        /// </summary>
        void Notify(enCallbackMessageTypes type, object payload = null)
        {
            byte[] data = payload == null ? null : WCFCommsHelper.ObjectToByteArray(payload, true);
            _callbacks.Add(new WCFCommsMessage((int)type, WCFCommsMessage.csMessageVersion, data, enClientTransport.NetTcp));
        }

        void SendCallbacks()
        {
            try
            {
                foreach (WCFCommsMessage msg in _callbacks.GetConsumingEnumerable(_stop.Token))
                {
                    List<Session> sessions;
                    lock (_sessions)
                        sessions = _sessions.ToList();
                    foreach (Session session in sessions)
                    {
                        try
                        {
                            session.Callback.GenericCallbackFunction(msg);
                        }
                        catch (Exception)
                        {
                            Drop(session);
                        }
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        static void Main(string[] args)
        {
            int port = 8060;
            string name = null, stateFile = null;
            for (int i = 0; i < args.Length; i += 2)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                if (args[i] == "--port" && int.TryParse(value, out port)) continue;
                if (args[i] == "--name" && value != null) name = value;
                else if (args[i] == "--state" && value != null) stateFile = value;
                else
                {
                    Console.Error.WriteLine("Usage: StreamingServer.exe [--port 8060] [--name NAME] [--state FILE]");
                    Environment.Exit(2);
                }
            }
            using (StandInServer server = Start(port, name, stateFile))
            {
                Console.WriteLine("Streaming server stand-in \"{0}\" (unlicensed) at {1}; close stdin or press Ctrl+C to stop.", server.Name, server.Address);
                ManualResetEvent done = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
                new Thread(() => { while (Console.ReadLine() != null) { } done.Set(); }) { IsBackground = true }.Start();
                done.WaitOne();
            }
        }
    }
}
