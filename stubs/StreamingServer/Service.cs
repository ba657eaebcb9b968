// Stand-in for the streaming server service: the WCF service side, one instance per session (salt, logon, requests).
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using StreamingServerServiceWCFInterface;

namespace StreamingServer
{
    [ServiceContract(Name = "IStreamingServerServiceWCFInterface", Namespace = "http://tempuri.org/", CallbackContract = typeof(IMyContractCallback), SessionMode = SessionMode.Required)]
    public interface IStreamingServerService
    {
        [OperationContract]
        WCFCommsMessage GenericCall(WCFCommsMessage msg);

        [OperationContract]
        SaltInfo Salt();

        [OperationContract]
        bool LogOn(byte[] credentials);

        [OperationContract]
        void LogOff();
    }

    class Session
    {
        public readonly byte[] Salt = new byte[16];
        public bool LoggedOn;
        public bool Main;
        public string User = "";
        public string Ip = "";
        public IMyContractCallback Callback;

        public Session()
        {
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(Salt);
        }
    }

    class StandInHost : ServiceHost
    {
        public readonly StandInServer Server;

        public StandInHost(StandInServer server) : base(typeof(StreamingService))
        {
            Server = server;
        }
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Multiple)]
    class StreamingService : IStreamingServerService
    {
        readonly Session _session = new Session();

        static StandInServer Server => ((StandInHost)OperationContext.Current.Host).Server;

        public SaltInfo Salt() => new SaltInfo(_session.Salt, StandInServer.Version);

        public bool LogOn(byte[] credentials)
        {
            OperationContext context = OperationContext.Current;
            // Mono's net.tcp gives no RemoteEndpointMessageProperty; its channel's RemoteAddress is net.tcp://peer-ip:port/.
            _session.Ip = context.Channel.RemoteAddress.Uri.Host;
            byte[] hash = credentials.Skip(1).ToArray();
            string user = null;
            if (IPAddress.TryParse(_session.Ip, out IPAddress ip) && IPAddress.IsLoopback(ip) && hash.SequenceEqual(Hash("", "")))
                user = "";
            else
                lock (Server.State)
                    user = Server.State.Users.FirstOrDefault(u => u.AllowAdmin && hash.SequenceEqual(Hash(u.Name, u.Password)))?.Name;
            if (user == null)
                return false;
            _session.User = user;
            _session.Main = credentials[0] == 1;
            _session.LoggedOn = true;
            if (_session.Main)
            {
                _session.Callback = context.GetCallbackChannel<IMyContractCallback>();
                // Mono raises Closed and Faulted on the session's InstanceContext, not on its channel.
                StandInServer server = Server;
                context.InstanceContext.Closed += (s, e) => server.Drop(_session);
                context.InstanceContext.Faulted += (s, e) => server.Drop(_session);
                server.Join(_session);
            }
            return true;
        }

        public void LogOff()
        {
            _session.LoggedOn = false;
            Server.Drop(_session);
        }

        public WCFCommsMessage GenericCall(WCFCommsMessage msg) => _session.LoggedOn ? Server.Handle(_session, msg) : null;

        byte[] Hash(string user, string password)
        {
            byte[] data = _session.Salt.Concat(Encoding.UTF8.GetBytes(user)).Concat(new byte[1]).Concat(Encoding.UTF8.GetBytes(password)).ToArray();
            using (SHA256 sha = SHA256.Create())
                return sha.ComputeHash(data);
        }
    }
}
