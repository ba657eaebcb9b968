// Stand-in for the outside contract library of the streaming server service: the WCF contract and request ids.
using System.Runtime.Serialization;
using System.ServiceModel;

namespace StreamingServerServiceWCFInterface
{
    [ServiceContract(CallbackContract = typeof(IMyContractCallback), SessionMode = SessionMode.Required)]
    public interface IStreamingServerServiceWCFInterface : ICommunicationObject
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

    [ServiceContract]
    public interface IMyContractCallback
    {
        [OperationContract(IsOneWay = true)]
        void GenericCallbackFunction(WCFCommsMessage msg);
    }

    [DataContract]
    public class WCFCommsMessage
    {
        public const int csMessageVersion = 1;

        public WCFCommsMessage(int messageType, int messageVersion, byte[] data, enClientTransport transport)
        {
            MessageType = messageType;
            MessageVersion = messageVersion;
            Data = data;
            Transport = transport;
        }

        [DataMember]
        public int MessageType { get; set; }

        [DataMember]
        public int MessageVersion { get; set; }

        [DataMember]
        public byte[] Data { get; set; }

        [DataMember]
        public enClientTransport Transport { get; set; }
    }

    [DataContract]
    public class SaltInfo
    {
        public SaltInfo(byte[] salt, string parameters)
        {
            Salt = salt;
            Params = parameters;
        }

        [DataMember]
        public byte[] Salt { get; set; }

        [DataMember]
        public string Params { get; set; }
    }

    public enum enClientTransport
    {
        NetTcp
    }

    public enum GenericCallCommands
    {
        StreamGetList = 3,
        UsersGetList = 5,
        StreamDelete = 7,
        PlayerConnectionForceDisconnect = 9,
        StreamConnectionForceDisconnect = 10,
        ServerLicenceSet = 11,
        ServerToReplicateAdd = 20,
        ServerToReplicateRemove = 21,
        ServerToReplicateSync = 22,
        ClientLicencesGetList = 24,
        StreamRecordingSet = 25
    }

    public enum WCFCommands
    {
        StatusData = 1,
        ServerLicence = 26
    }

    public enum WCFMessageType
    {
        ServiceClientGetStatus = 1,
        ServiceClientGetUsers = 5,
        ServiceClientDeleteUser = 14,
        ServiceClientUpdateUser = 16,
        ServiceClientGetLicenceDetails = 26
    }

    public enum CommsCallType
    {
        GetEncoders = 3,
        UpdateEncoder = 0x31
    }

    public enum ProtocolVersion
    {
        CurrentMessageVersion = 1
    }

    public enum Reply
    {
        Success = 1
    }
}
