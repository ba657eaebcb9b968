/*
 * Drives configuration changes across the servers listed for replication, plus a few single-server
 * tasks, each over a short-lived duplex WCF connection opened with CreateQuickWCFConnection and
 * handed to SafeCloseQuickWCFClient on both the success path and the exception path. Every request
 * is a WCFCommsMessage built with a numeric request type, version 1, an optional serialized
 * payload and the client transport from Program.LocalSettings. A reply is used only when it is
 * non-null and its MessageVersion is 1. The methods that act on many servers walk
 * selected.ServersToReplicateTo one server at a time and never stop at the first failure; they
 * report each failed server's ToString text in failedUpdates and return false overall. The
 * replication methods read data from one server and compare it with, or push it to, another.
 */
namespace StreamingServerServiceConfigurationToolWCF
{
    using StreamingServerServiceWCFInterface;
    using System;
    using System.ServiceModel;
    using System.Windows.Forms;
    using Melledor.StreamingServer.Comms.WCF;

    public partial class FormMain : Form, IMyContractCallback, IServerReplicationManipulation, IMainForm
    {
        /// <summary>
        /// Connects to both servers and sends each the same request for its replication data.
        /// Returns true only when both replies parse and compare equal with ==. Every other outcome
        /// returns false, and errorMessage then says why. errorMessage stays empty when both
        /// configurations were read, whether or not they matched.
        /// </summary>
        public bool IsReplicationConfigurationDataTheSame(ServerData selectedServerData, ServerToReplicate selected, out string errorMessage)
        {
            bool isSame = false;
            errorMessage = "";
            // The client and factory variables are declared outside the try block so that the
            // catch block can close whichever connections were actually opened.
            IStreamingServerServiceWCFInterface sourceClient = null;
            DuplexChannelFactory<IStreamingServerServiceWCFInterface> sourceFactory = null;
            IStreamingServerServiceWCFInterface targetClient = null;
            DuplexChannelFactory<IStreamingServerServiceWCFInterface> targetFactory = null;
            try
            {
                // Null arguments are rejected before any connection is opened, so nothing needs
                // closing on this path.
                if ((selectedServerData == null) || (selected == null))
                {
                    errorMessage = "Invalid parameters";
                    return false;
                }
                ServerInfo serverInfo = null;
                ServerInfo localServerInfo = null;
                // Both connections are opened before either is checked. If the source cannot be
                // reached, the target connection may already be open, and the catch block closes
                // it. The ServerInfo outputs are not used in this method.
                sourceClient = CreateQuickWCFConnection(selectedServerData.MachineName, selectedServerData.WCFPort, out serverInfo, out sourceFactory);
                targetClient = CreateQuickWCFConnection(selected.MachineName, selected.WCFPort, out localServerInfo, out targetFactory);
                // A null client is turned into an exception whose text names the machine and port.
                // The catch block copies that text into errorMessage.
                if (sourceClient == null)
                {
                    throw new Exception(string.Format("Failed to create connection to {0} : {1}", selectedServerData.MachineName, selectedServerData.WCFPort));
                }
                if (targetClient == null)
                {
                    throw new Exception(string.Format("Failed to create connection to {0} : {1}", selected.MachineName, selected.WCFPort));
                }
                ReplicationData sourceData = null;
                ReplicationData targetData = null;
                // Request type 0x2a carries no payload, and a version-1 reply is parsed with
                // ReplicationData.FromBytes. Any other reply leaves sourceData null, which is
                // reported below as a message rather than thrown.
                WCFCommsMessage message = sourceClient.GenericCall(new WCFCommsMessage(0x2a, 1, null, Program.LocalSettings.ClientTransport));
                if ((message != null) && (message.MessageVersion == 1))
                {
                    sourceData = ReplicationData.FromBytes(message.Data);
                }
                // The target is asked with the identical request, so both sides are read the same
                // way before they are compared.
                message = targetClient.GenericCall(new WCFCommsMessage(0x2a, 1, null, Program.LocalSettings.ClientTransport));
                if ((message != null) && (message.MessageVersion == 1))
                {
                    targetData = ReplicationData.FromBytes(message.Data);
                }
                // Missing data on either side gives false with an explanatory message instead of
                // an exception.
                if ((sourceData == null) || (targetData == null))
                {
                    errorMessage = "Cannot evaluate configurations as replication may not be enabled on one or both servers";
                    isSame = false;
                }
                else
                {
                    // The comparison uses the == operator on the two parsed ReplicationData
                    // objects.
                    isSame = sourceData == targetData;
                }
                // Both connections are closed on the normal path before returning. The catch block
                // repeats these calls for the failure path.
                SafeCloseQuickWCFClient(sourceClient, sourceFactory);
                SafeCloseQuickWCFClient(targetClient, targetFactory);
                return isSame;
            }
            catch (Exception exception)
            {
                // Any exception, including the connection failures thrown above, becomes a false
                // result carrying the exception's message. Nothing is rethrown to the caller.
                errorMessage = exception.Message;
                SafeCloseQuickWCFClient(sourceClient, sourceFactory);
                SafeCloseQuickWCFClient(targetClient, targetFactory);
                return false;
            }
        }

        /// <summary>
        /// Copies the replication data of selectedServerData onto the selected server. It reads the
        /// data from the source with the same 0x2a request the comparison uses, then sends it to
        /// the target with request 0x2b, and returns the target's bool reply. Unlike the comparison
        /// method, it does not check its arguments for null and reports failures by throwing.
        /// </summary>
        public bool PushReplicationConfigurationData(ServerData selectedServerData, ServerToReplicate selected)
        {
            IStreamingServerServiceWCFInterface sourceClient = null;
            IStreamingServerServiceWCFInterface targetClient = null;
            DuplexChannelFactory<IStreamingServerServiceWCFInterface> sourceFactory = null;
            DuplexChannelFactory<IStreamingServerServiceWCFInterface> targetFactory = null;
            try
            {
                ServerInfo serverInfo = null;
                ServerInfo localServerInfo = null;
                sourceClient = CreateQuickWCFConnection(selectedServerData.MachineName, selectedServerData.WCFPort, out serverInfo, out sourceFactory);
                targetClient = CreateQuickWCFConnection(selected.MachineName, selected.WCFPort, out localServerInfo, out targetFactory);
                if (sourceClient == null)
                {
                    throw new Exception(string.Format("Failed to create connection to {0} : {1}", selectedServerData.MachineName, selectedServerData.WCFPort));
                }
                if (targetClient == null)
                {
                    throw new Exception(string.Format("Failed to create connection to {0} : {1}", selected.MachineName, selected.WCFPort));
                }
                bool accepted = false;
                ReplicationData data = null;
                // The source is read first. Nothing is sent to the target until readable source
                // data exists.
                WCFCommsMessage message = sourceClient.GenericCall(new WCFCommsMessage(0x2a, 1, null, Program.LocalSettings.ClientTransport));
                if ((message != null) && (message.MessageVersion == 1))
                {
                    data = ReplicationData.FromBytes(message.Data);
                }
                // Without source data there is nothing to push, so the method throws and the
                // target never receives a write request.
                if (data == null)
                {
                    throw new Exception(string.Format("Failed to get replication data from {0} : {1}", selectedServerData.MachineName, selectedServerData.WCFPort));
                }
                // The data is serialized again with ReplicationData.ToBytes, with the
                // ZipTransportPayloadData setting passed through, before it is sent to the target.
                message = targetClient.GenericCall(new WCFCommsMessage(0x2b, 1, ReplicationData.ToBytes(data, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));
                // A null or wrong-version reply leaves accepted false, so the push counts as failed
                // without an exception.
                if ((message != null) && (message.MessageVersion == 1))
                {
                    // The reply body is deserialized as a bool, and that bool becomes the method's
                    // return value.
                    accepted = (bool) WCFCommsHelper.ByteArrayToObject(message.Data, typeof(bool));
                }
                SafeCloseQuickWCFClient(sourceClient, sourceFactory);
                SafeCloseQuickWCFClient(targetClient, targetFactory);
                return accepted;
            }
            catch (Exception exception)
            {
                SafeCloseQuickWCFClient(sourceClient, sourceFactory);
                SafeCloseQuickWCFClient(targetClient, targetFactory);
                // The connections are closed first. Then a new Exception carrying only the
                // original message is thrown, so callers see the message text but not the original
                // exception type or stack trace.
                throw new Exception(exception.Message);
            }
        }

        /// <summary>
        /// Asks the selected server for one byte array with request 0x29 and returns it unchanged.
        /// Returns null when no connection was made, when the reply is missing or not version 1, or
        /// when the call throws. Exceptions inside the try are swallowed, so null is the only
        /// failure signal from that part.
        /// </summary>
        public byte[] BackupServerAsZip(ServerData selected)
        {
            byte[] data = null;
            ServerInfo localServerInfo;
            DuplexChannelFactory<IStreamingServerServiceWCFInterface> myChannelFactory;
            // The connection is opened outside the try block, so an exception thrown while
            // connecting reaches the caller instead of becoming a null result.
            IStreamingServerServiceWCFInterface client = CreateQuickWCFConnection(selected.MachineName, selected.WCFPort, out localServerInfo, out myChannelFactory);
            try
            {
                // A null client skips the request and leaves data null.
                if (client != null)
                {
                    WCFCommsMessage message = client.GenericCall(new WCFCommsMessage(0x29, 1, null, Program.LocalSettings.ClientTransport));
                    if ((message != null) && (message.MessageVersion == 1))
                    {
                        data = message.Data;
                    }
                }
                SafeCloseQuickWCFClient(client, myChannelFactory);
            }
            catch (Exception)
            {
                SafeCloseQuickWCFClient(client, myChannelFactory);
            }
            // data is still null here after any failure, because it is assigned only from a
            // version-1 reply.
            return data;
        }

        /// <summary>
        /// Follows the same flow as BackupServerAsZip, using request type 0x45. Returns the reply's
        /// bytes, or null when there is no connection, when the reply is missing or has the wrong
        /// version, or when the call throws.
        /// </summary>
        public byte[] BackupServerLogsAsZip(ServerData selected)
        {
            byte[] data = null;
            ServerInfo localServerInfo;
            DuplexChannelFactory<IStreamingServerServiceWCFInterface> myChannelFactory;
            // As in BackupServerAsZip, connection errors occur outside the try block and propagate
            // to the caller.
            IStreamingServerServiceWCFInterface client = CreateQuickWCFConnection(selected.MachineName, selected.WCFPort, out localServerInfo, out myChannelFactory);
            try
            {
                if (client != null)
                {
                    WCFCommsMessage message = client.GenericCall(new WCFCommsMessage(0x45, 1, null, Program.LocalSettings.ClientTransport));
                    if ((message != null) && (message.MessageVersion == 1))
                    {
                        data = message.Data;
                    }
                }
                SafeCloseQuickWCFClient(client, myChannelFactory);
            }
            catch (Exception)
            {
                SafeCloseQuickWCFClient(client, myChannelFactory);
            }
            return data;
        }

        /// <summary>
        /// Sends zipData to the selected server with request type 60 and returns the server's bool
        /// answer. False also covers a missing connection, an unusable reply and any exception
        /// during the call.
        /// </summary>
        public bool RestoreServerWithZip(ServerData selected, byte[] zipData)
        {
            bool accepted = false;
            // CloseWCFConnection and ResetUI run before the quick connection is opened. They
            // therefore take effect even if the restore later fails or is refused.
            CloseWCFConnection();
            ResetUI();
            ServerInfo localServerInfo = null;
            DuplexChannelFactory<IStreamingServerServiceWCFInterface> myChannelFactory = null;
            IStreamingServerServiceWCFInterface client = CreateQuickWCFConnection(selected.MachineName, selected.WCFPort, out localServerInfo, out myChannelFactory);
            try
            {
                if (client != null)
                {
                    // zipData is passed as the payload exactly as given, with no serialization
                    // step in this method.
                    WCFCommsMessage message = client.GenericCall(new WCFCommsMessage(60, 1, zipData, Program.LocalSettings.ClientTransport));
                    if ((message != null) && (message.MessageVersion == 1))
                    {
                        accepted = (bool) WCFCommsHelper.ByteArrayToObject(message.Data, typeof(bool));
                    }
                }
                SafeCloseQuickWCFClient(client, myChannelFactory);
                return accepted;
            }
            catch (Exception)
            {
                SafeCloseQuickWCFClient(client, myChannelFactory);
            }
            // Reached only when the call threw. The catch block has already closed the connection,
            // and the method falls through to false.
            return false;
        }

        /// <summary>
        /// Sends the licence to each server in selected.ServersToReplicateTo with request 0x2c.
        /// When a server answers true, the method follows with request 0x2d, the same request Save
        /// sends. A server that answers false, gives no usable reply or throws is added to
        /// failedUpdates and makes the result false, and the loop goes on to the next server. With
        /// an empty server list, the result is true and failedUpdates is empty.
        /// </summary>
        public bool AddAndSaveClientLicence(ServerData selected, ClientLicence clientLicence, out System.Collections.Generic.List<string> failedUpdates)
        {
            // failedUpdates is created before anything else, so callers get an empty list rather
            // than null even when the arguments are rejected.
            failedUpdates = new System.Collections.Generic.List<string>();
            // Null arguments give false, contact no server and leave failedUpdates empty. An empty
            // list therefore does not by itself mean success.
            if ((selected == null) || (clientLicence == null))
            {
                return false;
            }
            bool flag = true;
            foreach (ServerToReplicate replicate in selected.ServersToReplicateTo)
            {
                IStreamingServerServiceWCFInterface iface2 = null;
                DuplexChannelFactory<IStreamingServerServiceWCFInterface> myChannelFactory = null;
                try
                {
                    ServerInfo localServerInfo = null;
                    // A null client makes the GenericCall below throw, and the catch block then
                    // records this server as failed.
                    iface2 = CreateQuickWCFConnection(replicate.MachineName, replicate.WCFPort, out localServerInfo, out myChannelFactory);
                    bool flag2 = false;
                    // The licence is serialized with ClientLicence.ToBytes on every pass of the
                    // loop, once for each server.
                    WCFCommsMessage message = iface2.GenericCall(new WCFCommsMessage(0x2c, 1, ClientLicence.ToBytes(clientLicence, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));
                    if ((message != null) && (message.MessageVersion == 1))
                    {
                        flag2 = (bool) WCFCommsHelper.ByteArrayToObject(message.Data, typeof(bool));
                    }
                    // The reply to the follow-up request is not read. Once the first request is
                    // answered true, this server counts as succeeded unless the follow-up itself
                    // throws.
                    if (flag2)
                    {
                        iface2.GenericCall(new WCFCommsMessage(0x2d, 1, null, Program.LocalSettings.ClientTransport));
                    }
                    else
                    {
                        // The entry is the server's ToString text, so the list holds text, not
                        // ServerToReplicate objects.
                        failedUpdates.Add(replicate.ToString());
                        flag = false;
                    }
                    SafeCloseQuickWCFClient(iface2, myChannelFactory);
                }
                catch (Exception)
                {
                    // An exception anywhere in this server's exchange, including one from the
                    // follow-up request, lands here. The server is recorded and the loop moves on.
                    failedUpdates.Add(replicate.ToString());
                    SafeCloseQuickWCFClient(iface2, myChannelFactory);
                    flag = false;
                }
            }
            // For example, with three servers where the second answers false, failedUpdates holds
            // the second server's text. The first and third servers still receive both requests,
            // and the result is false.
            return flag;
        }

        /// <summary>
        /// Follows the same flow as AddAndSaveClientLicence, using request 0x2e for the licence and
        /// the same 0x2d follow-up after a true answer. Failures are collected per server without
        /// stopping the loop.
        /// </summary>
        public bool UpdateAndSaveClientLicence(ServerData selected, ClientLicence clientLicence, out System.Collections.Generic.List<string> failedUpdates)
        {
            failedUpdates = new System.Collections.Generic.List<string>();
            if ((selected == null) || (clientLicence == null))
            {
                return false;
            }
            bool flag = true;
            foreach (ServerToReplicate replicate in selected.ServersToReplicateTo)
            {
                IStreamingServerServiceWCFInterface iface2 = null;
                DuplexChannelFactory<IStreamingServerServiceWCFInterface> myChannelFactory = null;
                try
                {
                    ServerInfo localServerInfo = null;
                    iface2 = CreateQuickWCFConnection(replicate.MachineName, replicate.WCFPort, out localServerInfo, out myChannelFactory);
                    bool flag2 = false;
                    WCFCommsMessage message = iface2.GenericCall(new WCFCommsMessage(0x2e, 1, ClientLicence.ToBytes(clientLicence, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));
                    if ((message != null) && (message.MessageVersion == 1))
                    {
                        flag2 = (bool) WCFCommsHelper.ByteArrayToObject(message.Data, typeof(bool));
                    }
                    if (flag2)
                    {
                        // As in the add case, the reply to this follow-up is not checked.
                        iface2.GenericCall(new WCFCommsMessage(0x2d, 1, null, Program.LocalSettings.ClientTransport));
                    }
                    else
                    {
                        failedUpdates.Add(replicate.ToString());
                        flag = false;
                    }
                    SafeCloseQuickWCFClient(iface2, myChannelFactory);
                }
                catch (Exception)
                {
                    failedUpdates.Add(replicate.ToString());
                    SafeCloseQuickWCFClient(iface2, myChannelFactory);
                    flag = false;
                }
            }
            return flag;
        }

        /// <summary>
        /// Follows the same flow again, using request 0x2f. The whole serialized licence is sent,
        /// not just an identifier, and a true answer is followed by 0x2d.
        /// </summary>
        public bool DeleteAndSaveClientLicence(ServerData selected, ClientLicence clientLicence, out System.Collections.Generic.List<string> failedUpdates)
        {
            failedUpdates = new System.Collections.Generic.List<string>();
            if ((selected == null) || (clientLicence == null))
            {
                return false;
            }
            bool flag = true;
            foreach (ServerToReplicate replicate in selected.ServersToReplicateTo)
            {
                IStreamingServerServiceWCFInterface iface2 = null;
                DuplexChannelFactory<IStreamingServerServiceWCFInterface> myChannelFactory = null;
                try
                {
                    ServerInfo localServerInfo = null;
                    iface2 = CreateQuickWCFConnection(replicate.MachineName, replicate.WCFPort, out localServerInfo, out myChannelFactory);
                    bool flag2 = false;
                    WCFCommsMessage message = iface2.GenericCall(new WCFCommsMessage(0x2f, 1, ClientLicence.ToBytes(clientLicence, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));
                    if ((message != null) && (message.MessageVersion == 1))
                    {
                        flag2 = (bool) WCFCommsHelper.ByteArrayToObject(message.Data, typeof(bool));
                    }
                    if (flag2)
                    {
                        iface2.GenericCall(new WCFCommsMessage(0x2d, 1, null, Program.LocalSettings.ClientTransport));
                    }
                    else
                    {
                        failedUpdates.Add(replicate.ToString());
                        flag = false;
                    }
                    SafeCloseQuickWCFClient(iface2, myChannelFactory);
                }
                catch (Exception)
                {
                    failedUpdates.Add(replicate.ToString());
                    SafeCloseQuickWCFClient(iface2, myChannelFactory);
                    flag = false;
                }
            }
            return flag;
        }

        /// <summary>
        /// Sends the serialized stream with request 0x30 to each server to replicate to and
        /// requires a true answer from each one. Unlike the licence methods, no follow-up request
        /// is sent.
        /// </summary>
        public bool CreateV264LiveStream(ServerData selected, Melledor.StreamingServer.Comms.WCF.Stream stream, out System.Collections.Generic.List<string> failedUpdates)
        {
            failedUpdates = new System.Collections.Generic.List<string>();
            if ((selected == null) || (stream == null))
            {
                return false;
            }
            bool allSucceeded = true;
            foreach (ServerToReplicate replicate in selected.ServersToReplicateTo)
            {
                IStreamingServerServiceWCFInterface client = null;
                DuplexChannelFactory<IStreamingServerServiceWCFInterface> myChannelFactory = null;
                try
                {
                    ServerInfo localServerInfo = null;
                    client = CreateQuickWCFConnection(replicate.MachineName, replicate.WCFPort, out localServerInfo, out myChannelFactory);
                    // Stream.ToBytes runs inside the try block. A serialization error is therefore
                    // caught and counted as a failure for each server in turn, rather than ending
                    // the method.
                    WCFCommsMessage message = client.GenericCall(new WCFCommsMessage(0x30, 1, Melledor.StreamingServer.Comms.WCF.Stream.ToBytes(stream, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));
                    // A null or wrong-version reply lists this server as failed and goes on with the
                    // remaining servers.
                    if ((message == null) || (message.MessageVersion != 1))
                    {
                        failedUpdates.Add(replicate.ToString());
                        SafeCloseQuickWCFClient(client, myChannelFactory);
                        allSucceeded = false;
                        continue;
                    }
                    // Only a version-1 reply gets this far. If its body does not yield a bool, the
                    // cast throws and the catch block records the server as failed.
                    bool accepted = (bool) WCFCommsHelper.ByteArrayToObject(message.Data, typeof(bool));
                    if (!accepted)
                    {
                        failedUpdates.Add(replicate.ToString());
                        allSucceeded = false;
                    }
                    SafeCloseQuickWCFClient(client, myChannelFactory);
                }
                catch (Exception)
                {
                    failedUpdates.Add(replicate.ToString());
                    SafeCloseQuickWCFClient(client, myChannelFactory);
                    allSucceeded = false;
                }
            }
            return allSucceeded;
        }

        /// <summary>
        /// Sends a replacement definition for the stream identified by guid to each server, using
        /// request 0x31. Only selected and stream are checked for null. guid goes into the payload
        /// as given.
        /// </summary>
        public bool UpdateV264LiveStream(ServerData selected, string guid, Melledor.StreamingServer.Comms.WCF.Stream stream, out System.Collections.Generic.List<string> failedUpdates)
        {
            failedUpdates = new System.Collections.Generic.List<string>();
            if ((selected == null) || (stream == null))
            {
                return false;
            }
            bool allSucceeded = true;
            foreach (ServerToReplicate replicate in selected.ServersToReplicateTo)
            {
                IStreamingServerServiceWCFInterface client = null;
                DuplexChannelFactory<IStreamingServerServiceWCFInterface> myChannelFactory = null;
                try
                {
                    ServerInfo localServerInfo = null;
                    client = CreateQuickWCFConnection(replicate.MachineName, replicate.WCFPort, out localServerInfo, out myChannelFactory);
                    bool accepted = false;
                    // The payload is a two-item list: guid first, then the already serialized
                    // stream bytes. ObjectToByteArray serializes the whole list again, so the
                    // stream bytes are nested inside the outer payload. Changing the item order
                    // changes what each server receives.
                    System.Collections.Generic.List<object> payload = new System.Collections.Generic.List<object>();
                    payload.Add(guid);
                    payload.Add(Melledor.StreamingServer.Comms.WCF.Stream.ToBytes(stream, Program.LocalSettings.ZipTransportPayloadData));
                    // A server succeeds only if its version-1 reply deserializes to true. A
                    // missing reply leaves accepted false.
                    WCFCommsMessage message = client.GenericCall(new WCFCommsMessage(0x31, 1, WCFCommsHelper.ObjectToByteArray(payload, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));
                    if ((message != null) && (message.MessageVersion == 1))
                    {
                        accepted = (bool) WCFCommsHelper.ByteArrayToObject(message.Data, typeof(bool));
                    }
                    if (!accepted)
                    {
                        failedUpdates.Add(replicate.ToString());
                        allSucceeded = false;
                    }
                    SafeCloseQuickWCFClient(client, myChannelFactory);
                }
                catch (Exception)
                {
                    failedUpdates.Add(replicate.ToString());
                    SafeCloseQuickWCFClient(client, myChannelFactory);
                    allSucceeded = false;
                }
            }
            return allSucceeded;
        }

        /// <summary>
        /// Asks each server to remove the stream with this guid, using request 50. A server counts
        /// as failed unless it answers true. Only selected is checked for null.
        /// </summary>
        public bool RemoveStream(ServerData selected, string guid, out System.Collections.Generic.List<string> failedUpdates)
        {
            failedUpdates = new System.Collections.Generic.List<string>();
            if (selected == null)
            {
                return false;
            }
            bool allSucceeded = true;
            foreach (ServerToReplicate replicate in selected.ServersToReplicateTo)
            {
                IStreamingServerServiceWCFInterface client = null;
                DuplexChannelFactory<IStreamingServerServiceWCFInterface> myChannelFactory = null;
                try
                {
                    ServerInfo localServerInfo = null;
                    client = CreateQuickWCFConnection(replicate.MachineName, replicate.WCFPort, out localServerInfo, out myChannelFactory);
                    bool accepted = false;
                    // The payload is only the serialized guid. The update method, by contrast,
                    // wraps guid and stream together in a list.
                    WCFCommsMessage message = client.GenericCall(new WCFCommsMessage(50, 1, WCFCommsHelper.ObjectToByteArray(guid, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));
                    if ((message != null) && (message.MessageVersion == 1))
                    {
                        accepted = (bool) WCFCommsHelper.ByteArrayToObject(message.Data, typeof(bool));
                    }
                    if (!accepted)
                    {
                        failedUpdates.Add(replicate.ToString());
                        allSucceeded = false;
                    }
                    SafeCloseQuickWCFClient(client, myChannelFactory);
                }
                catch (Exception)
                {
                    failedUpdates.Add(replicate.ToString());
                    SafeCloseQuickWCFClient(client, myChannelFactory);
                    allSucceeded = false;
                }
            }
            return allSucceeded;
        }

        /// <summary>
        /// Builds a User from the arguments and sends it with request 0x33 to each server to
        /// replicate to. A server succeeds when its reply parses back into a User with
        /// User.FromBytes. Here the reply is not read as a bool.
        /// </summary>
        public bool CreateUser(ServerData selectedServer, string userName, string password, System.Collections.Generic.List<string> streams, string dynamicStream, bool ptz, bool profile, bool input, bool allowFileAccess, bool allowEventAccess, bool allowFileDelete, bool allowEventDelete, bool allowAlarmOutput, bool allowAudioOutput, bool allowUserConfiguration, bool allowAdmin, bool allowRecordControl, bool allowLocalRecord, bool allowLocalSnapshot, bool allowEncryptionServices, bool allowRemoteServices, string mobileApplictionConfigXml, bool isSuperUser, bool allowVB1xViewer, bool allowWebViewer, bool allowWebAdvancedViewer, out System.Collections.Generic.List<string> failedUpdates)
        {
            failedUpdates = new System.Collections.Generic.List<string>();
            if (selectedServer == null)
            {
                return false;
            }
            bool allSucceeded = true;
            foreach (ServerToReplicate replicate in selectedServer.ServersToReplicateTo)
            {
                IStreamingServerServiceWCFInterface client = null;
                DuplexChannelFactory<IStreamingServerServiceWCFInterface> myChannelFactory = null;
                try
                {
                    ServerInfo localServerInfo = null;
                    client = CreateQuickWCFConnection(replicate.MachineName, replicate.WCFPort, out localServerInfo, out myChannelFactory);
                    // A new User is built on every pass, one for each server, from the same
                    // arguments, so every server receives the same user data.
                    User user = new User(userName, password, streams, dynamicStream, ptz, profile, input, allowFileAccess, allowEventAccess, allowFileDelete, allowEventDelete, allowAlarmOutput, allowAudioOutput, allowUserConfiguration, allowAdmin, allowRecordControl, allowLocalRecord, allowLocalSnapshot, allowEncryptionServices, allowRemoteServices, mobileApplictionConfigXml, isSuperUser, allowVB1xViewer, allowWebViewer, allowWebAdvancedViewer);
                    WCFCommsMessage message = client.GenericCall(new WCFCommsMessage(0x33, 1, User.ToBytes(user, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));
                    // user is cleared after sending so the variable can hold the reply. If the
                    // reply is missing or not version 1, user stays null and the server counts as
                    // failed.
                    user = null;
                    if ((message != null) && (message.MessageVersion == 1))
                    {
                        user = User.FromBytes(message.Data);
                    }
                    // A null here means no User came back from this server.
                    if (user == null)
                    {
                        failedUpdates.Add(replicate.ToString());
                        allSucceeded = false;
                    }
                    SafeCloseQuickWCFClient(client, myChannelFactory);
                }
                catch (Exception)
                {
                    failedUpdates.Add(replicate.ToString());
                    SafeCloseQuickWCFClient(client, myChannelFactory);
                    allSucceeded = false;
                }
            }
            return allSucceeded;
        }

        /// <summary>
        /// Sends changed settings for the user identified by guid, using request 0x34. Unlike
        /// CreateUser, it takes no stream list or dynamic stream. The User is built with null for
        /// the streams and an empty string for the dynamic stream.
        /// </summary>
        public bool UpdateUser(ServerData selectedServer, string guid, string userName, string password, bool ptz, bool profile, bool input, bool allowFileAccess, bool allowEventAccess, bool allowFileDelete, bool allowEventDelete, bool allowAlarmOutput, bool allowAudioOutput, bool allowUserConfiguration, bool allowAdmin, bool allowRecordControl, bool allowLocalRecord, bool allowLocalSnapshot, bool allowEncryptionServices, bool allowRemoteServices, string mobileApplictionConfigXml, bool isSuperUser, bool allowVB1xViewer, bool allowWebViewer, bool allowWebAdvancedViewer, out System.Collections.Generic.List<string> failedUpdates)
        {
            failedUpdates = new System.Collections.Generic.List<string>();
            if (selectedServer == null)
            {
                return false;
            }
            bool allSucceeded = true;
            foreach (ServerToReplicate replicate in selectedServer.ServersToReplicateTo)
            {
                IStreamingServerServiceWCFInterface client = null;
                DuplexChannelFactory<IStreamingServerServiceWCFInterface> myChannelFactory = null;
                try
                {
                    ServerInfo localServerInfo = null;
                    client = CreateQuickWCFConnection(replicate.MachineName, replicate.WCFPort, out localServerInfo, out myChannelFactory);
                    User user = new User(userName, password, null, "", ptz, profile, input, allowFileAccess, allowEventAccess, allowFileDelete, allowEventDelete, allowAlarmOutput, allowAudioOutput, allowUserConfiguration, allowAdmin, allowRecordControl, allowLocalRecord, allowLocalSnapshot, allowEncryptionServices, allowRemoteServices, mobileApplictionConfigXml, isSuperUser, allowVB1xViewer, allowWebViewer, allowWebAdvancedViewer);
                    // The Guid is set after construction so that the request carries the caller's
                    // guid.
                    user.Guid = guid;
                    WCFCommsMessage message = client.GenericCall(new WCFCommsMessage(0x34, 1, User.ToBytes(user, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));
                    user = null;
                    if ((message != null) && (message.MessageVersion == 1))
                    {
                        user = User.FromBytes(message.Data);
                    }
                    if (user == null)
                    {
                        failedUpdates.Add(replicate.ToString());
                        allSucceeded = false;
                    }
                    SafeCloseQuickWCFClient(client, myChannelFactory);
                }
                catch (Exception)
                {
                    failedUpdates.Add(replicate.ToString());
                    SafeCloseQuickWCFClient(client, myChannelFactory);
                    allSucceeded = false;
                }
            }
            return allSucceeded;
        }

        /// <summary>
        /// Sends a UserStreams object holding guid, the stream list and the save flag to each
        /// server, using request 0x35. As with the other user requests, a server succeeds only when
        /// its reply parses into a User.
        /// </summary>
        public bool UpdateUserStreams(ServerData selectedServer, string guid, System.Collections.Generic.List<string> streams, bool save, out System.Collections.Generic.List<string> failedUpdates)
        {
            failedUpdates = new System.Collections.Generic.List<string>();
            if (selectedServer == null)
            {
                return false;
            }
            bool allSucceeded = true;
            foreach (ServerToReplicate replicate in selectedServer.ServersToReplicateTo)
            {
                IStreamingServerServiceWCFInterface client = null;
                DuplexChannelFactory<IStreamingServerServiceWCFInterface> myChannelFactory = null;
                try
                {
                    ServerInfo localServerInfo = null;
                    client = CreateQuickWCFConnection(replicate.MachineName, replicate.WCFPort, out localServerInfo, out myChannelFactory);
                    User user = null;
                    UserStreams objToSend = new UserStreams(guid, streams, save);
                    WCFCommsMessage message = client.GenericCall(new WCFCommsMessage(0x35, 1, UserStreams.ToBytes(objToSend, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));
                    if ((message != null) && (message.MessageVersion == 1))
                    {
                        // The reply is parsed as a User, even though the request carried a
                        // UserStreams object.
                        user = User.FromBytes(message.Data);
                    }
                    if (user == null)
                    {
                        failedUpdates.Add(replicate.ToString());
                        allSucceeded = false;
                    }
                    SafeCloseQuickWCFClient(client, myChannelFactory);
                }
                catch (Exception)
                {
                    failedUpdates.Add(replicate.ToString());
                    SafeCloseQuickWCFClient(client, myChannelFactory);
                    allSucceeded = false;
                }
            }
            return allSucceeded;
        }

        /// <summary>
        /// Sends the serialized guid to each server with request 0x36 and ignores the reply
        /// entirely. A server is recorded as failed only when something in the try block throws. A
        /// null or refusing reply still counts as success.
        /// </summary>
        public bool RemoveUserDynamicStream(ServerData selectedServer, string guid, out System.Collections.Generic.List<string> failedUpdates)
        {
            failedUpdates = new System.Collections.Generic.List<string>();
            if (selectedServer == null)
            {
                return false;
            }
            bool allSucceeded = true;
            foreach (ServerToReplicate replicate in selectedServer.ServersToReplicateTo)
            {
                IStreamingServerServiceWCFInterface client = null;
                DuplexChannelFactory<IStreamingServerServiceWCFInterface> myChannelFactory = null;
                try
                {
                    ServerInfo localServerInfo = null;
                    client = CreateQuickWCFConnection(replicate.MachineName, replicate.WCFPort, out localServerInfo, out myChannelFactory);
                    // The return value of GenericCall is discarded, so the server's answer plays
                    // no part in the result.
                    client.GenericCall(new WCFCommsMessage(0x36, 1, WCFCommsHelper.ObjectToByteArray(guid, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));
                    SafeCloseQuickWCFClient(client, myChannelFactory);
                }
                catch (Exception)
                {
                    failedUpdates.Add(replicate.ToString());
                    SafeCloseQuickWCFClient(client, myChannelFactory);
                    allSucceeded = false;
                }
            }
            return allSucceeded;
        }

        /// <summary>
        /// Sends guid and streamGuid to each server with request 0x37. Like
        /// RemoveUserDynamicStream, it ignores the reply, so only exceptions mark a server as
        /// failed.
        /// </summary>
        public bool SetUserDynamicStreamByGuid(ServerData selectedServer, string guid, string streamGuid, out System.Collections.Generic.List<string> failedUpdates)
        {
            failedUpdates = new System.Collections.Generic.List<string>();
            if (selectedServer == null)
            {
                return false;
            }
            bool allSucceeded = true;
            foreach (ServerToReplicate replicate in selectedServer.ServersToReplicateTo)
            {
                IStreamingServerServiceWCFInterface client = null;
                DuplexChannelFactory<IStreamingServerServiceWCFInterface> myChannelFactory = null;
                try
                {
                    ServerInfo localServerInfo = null;
                    client = CreateQuickWCFConnection(replicate.MachineName, replicate.WCFPort, out localServerInfo, out myChannelFactory);
                    // The two identifiers go into a list in the order guid, then streamGuid, and
                    // the list is serialized as one payload.
                    System.Collections.Generic.List<object> payload = new System.Collections.Generic.List<object>(new object[] { guid, streamGuid });
                    client.GenericCall(new WCFCommsMessage(0x37, 1, WCFCommsHelper.ObjectToByteArray(payload, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));
                    SafeCloseQuickWCFClient(client, myChannelFactory);
                }
                catch (Exception)
                {
                    failedUpdates.Add(replicate.ToString());
                    SafeCloseQuickWCFClient(client, myChannelFactory);
                    allSucceeded = false;
                }
            }
            return allSucceeded;
        }

        /// <summary>
        /// Removes the user with this guid on every server to replicate to.
        /// </summary>
        public bool RemoveUser(ServerData selectedServer, string guid, out System.Collections.Generic.List<string> failedUpdates)
        {
            // The guid is serialized once, before the shared helper runs, and the same byte array
            // is sent to every server.
            return SendToServersToReplicateTo(selectedServer, 0x38, WCFCommsHelper.ObjectToByteArray(guid, Program.LocalSettings.ZipTransportPayloadData), out failedUpdates);
        }

        /// <summary>
        /// Asks every server to replicate to to save its configuration.
        /// </summary>
        public bool Save(ServerData selectedServer, out System.Collections.Generic.List<string> failedUpdates)
        {
            // Request 0x2d with no payload is the same follow-up request the licence methods send
            // after a true answer.
            return SendToServersToReplicateTo(selectedServer, 0x2d, null, out failedUpdates);
        }

        /// <summary>
        /// Sends one request to each server to replicate to; a server fails unless it answers true.
        /// </summary>
        private bool SendToServersToReplicateTo(ServerData selected, int messageType, byte[] data, out System.Collections.Generic.List<string> failedUpdates)
        {
            // Every caller gets a new list. It is empty when selected is null or when the server
            // list is empty.
            failedUpdates = new System.Collections.Generic.List<string>();
            if (selected == null)
            {
                return false;
            }
            bool allSucceeded = true;
            // Servers are contacted one after another in list order. A slow or failing server
            // delays the rest but never stops them from being tried.
            foreach (ServerToReplicate replicate in selected.ServersToReplicateTo)
            {
                IStreamingServerServiceWCFInterface client = null;
                DuplexChannelFactory<IStreamingServerServiceWCFInterface> myChannelFactory = null;
                try
                {
                    ServerInfo localServerInfo = null;
                    client = CreateQuickWCFConnection(replicate.MachineName, replicate.WCFPort, out localServerInfo, out myChannelFactory);
                    bool accepted = false;
                    // data may be null, as it is for Save. The same message contents are sent to
                    // every server.
                    WCFCommsMessage message = client.GenericCall(new WCFCommsMessage(messageType, 1, data, Program.LocalSettings.ClientTransport));
                    if ((message != null) && (message.MessageVersion == 1))
                    {
                        // A version-1 reply must carry a bool, and true is the only answer that
                        // counts as success for this server.
                        accepted = (bool) WCFCommsHelper.ByteArrayToObject(message.Data, typeof(bool));
                    }
                    if (!accepted)
                    {
                        failedUpdates.Add(replicate.ToString());
                        allSucceeded = false;
                    }
                    SafeCloseQuickWCFClient(client, myChannelFactory);
                }
                catch (Exception)
                {
                    // For example, with servers A, B and C where B throws, B's text is added here.
                    // A and C are still tried, and the method returns false with one entry in
                    // failedUpdates.
                    failedUpdates.Add(replicate.ToString());
                    SafeCloseQuickWCFClient(client, myChannelFactory);
                    allSucceeded = false;
                }
            }
            return allSucceeded;
        }
    }
}
