// Stand-in for the outside contract library of the streaming server service: enums and request ids.
namespace Melledor.StreamingServer.Comms.WCF
{
    public enum StreamState
    {
        Offline,
        ConnectedInput,
        Live,
        Stuttering,
        Recovery,
        Dead,
        Disabled,
        LicenseError
    }

    public enum EncoderLicenceType
    {
        Any,
        WindowsWPF,
        Mobile,
        Linux,
        WindowsSplitEncoder,
        Unrestricted,
        VB3X,
        VB2X,
        VB1X,
        MobileStandard,
        MobileLite,
        MobileEnterprise
    }

    public enum ConnectionType
    {
        Desktop,
        Mobile,
        Proxy,
        RTSP,
        ONVIF_Proxy,
        WebClient,
        WebClient_AdvancedTab,
        WebClient_Video,
        WebClient_Quad
    }

    public enum LicenceStatus
    {
        NoLicence,
        PendingAdmin
    }

    /// <summary>
    /// Request ids of GenericCall that the main window sends.
    /// </summary>
    public enum enCallTypesGeneric
    {
        GetStatus = 1,
        GetProtocol = 2,
        StreamsList = 3,
        GetPlayerConnections = 4,
        GetUsers = 5,
        GetServiceName = 6,
        SlaveServerInfoGetWithToken = 12,
        GetServerToReplicate = 19,
        ReplicationCheckLicence = 23,
        ServerLicenseStateGet = 26
    }

    /// <summary>
    /// Ids of the messages the server sends through IMyContractCallback.
    /// </summary>
    public enum enCallbackMessageTypes
    {
        ServerStreamEncryptionStatusChange = 1,
        ServerStreamStateChanged,
        ServerStreamOfflineConnecting,
        ServerStreamCountChanged,
        ServerAlertNowConnected,
        ServerAlertNowDisconnected,
        ServerIComplyNowConnected,
        ServerIComplyNowDisconnected,
        ServerStreamAdded,
        ServerStreamRemoved,
        ServerStreamReplaced,
        ServerUserAdded,
        ServerUserRemoved,
        ServerUserStreamsChanged,
        ServerUserDynamicStreamChanged,
        ServerUserDetailsChanged,
        ServerPlayerConnected,
        ServerPlayerDisconnected,
        ServerPlayerConnectionStatusUpdate,
        ServerUserDynamicStreamAdded,
        ServerUserDynamicStreamRemoved,
        ServerStreamConnectionsChanged,
        ReplicationUpdate,
        ServerStart,
        ServerLicencesChanged,
        WCFClientsUpdate
    }
}
