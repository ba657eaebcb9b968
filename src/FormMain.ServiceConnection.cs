using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace StreamingServerServiceConfigurationToolWCF
{
    public partial class FormMain : Form, StreamingServerServiceWCFInterface.IMyContractCallback, IServerReplicationManipulation, IMainForm
    {
        /// <summary>
        /// Asks the service whether replication is licensed, and returns false rather than
        /// throwing. A missing client, a null reply, a reply with another message version, or any
        /// exception during the call or the decode all give false. Only a well-formed reply is
        /// decoded as a bool and returned.
        /// </summary>
        bool IsValidLicence()
        {
            // Holding the connection lock for the whole call means ReconnectToService and
            // CloseWCFConnection cannot null or close the client between the null check and
            // GenericCall.
            lock (_wcfConnectionLock)
            {
                try
                {
                    if (_wcfServiceClient == null)
                        return false;

                    StreamingServerServiceWCFInterface.WCFCommsMessage m = _wcfServiceClient.GenericCall(new StreamingServerServiceWCFInterface.WCFCommsMessage((short)Melledor.StreamingServer.Comms.WCF.enCallTypesGeneric.ReplicationCheckLicence, (short)StreamingServerServiceWCFInterface.WCFCommsMessage.csMessageVersion, new byte[] { }, Program.LocalSettings.ClientTransport));

                    if (m == null || m.MessageVersion != StreamingServerServiceWCFInterface.WCFCommsMessage.csMessageVersion)
                        return false;

                    // The reply payload is a serialized bool; if it holds anything else, the cast
                    // throws and the catch below turns that into false.
                    return (bool)Melledor.StreamingServer.Comms.WCF.WCFCommsHelper.ByteArrayToObject(m.Data, typeof(bool));
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Shows the recording column only when the local setting allows recording buttons and the
        /// server licence grants recording. ResetUI nulls _serverLicence before calling this
        /// method, so a disconnect always hides the column.
        /// </summary>
        void UpdateUIBasedOnRecordingLicence()
        {
            if (this.InvokeRequired)
            {
                BeginInvoke((Action)(() =>
                {
                    UpdateUIBasedOnRecordingLicence();
                }));
                return;
            }

            // Comparing with == true is needed if ServerRecording is a nullable bool; either way,
            // the column needs all three conditions to be true.
            ColumnRecording.Visible = Program.LocalSettings.ShowRecordingButtons && _serverLicence != null && _serverLicence.ServerRecording == true;
        }

        /// <summary>
        /// Handles the client's Faulted event by returning the UI to its disconnected state and
        /// starting a new connection. CloseWCFConnection detaches this handler before it closes the
        /// client, so a normal close does not land here.
        /// </summary>
        void FormMain_Faulted(object sender, EventArgs e)
        {
            ResetUI();
            ThreadedConnectWCF();
        }

        /// <summary>
        /// Starts a short-lived thread whose only job is to post InvokeReconnectToService back to
        /// the UI thread. Because of that, Reconnect returns at once, even when it is called on the
        /// UI thread, and the reconnect itself runs later on the UI thread.
        /// </summary>
        void ThreadedReconnect()
        {
            Thread t = new Thread(() =>
            {
                InvokeReconnectToService();
            });

            t.Start();
        }

        /// <summary>
        /// Public entry point for a reconnect, used through the interfaces this form implements. It
        /// does no work of its own beyond queueing ThreadedReconnect.
        /// </summary>
        public void Reconnect()
        {
            ThreadedReconnect();
        }

        /// <summary>
        /// Marshals onto the UI thread through the DelInvokeReconnectToService delegate. When
        /// called from the thread started by ThreadedReconnect, InvokeRequired is always true, so
        /// the call is queued and this method returns.
        /// </summary>
        void InvokeReconnectToService()
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new DelInvokeReconnectToService(InvokeReconnectToService));
                return;
            }

            ReconnectToService();
        }

        /// <summary>
        /// Runs a full reconnect on the UI thread in a fixed order: close any open logon form, stop
        /// the keep-alive timer, close the connection, reset the UI, clear the connection fields,
        /// and start connecting again. GetInitialInformationFromServiceViaWCF also calls this
        /// method, after the licence dialog succeeds and when any exception occurs while loading.
        /// </summary>
        void ReconnectToService()
        {
            try
            {
                // The field is copied into a local first, so the null check and the Close call
                // work on the same form even if the field changes meanwhile. Any error from
                // closing it is ignored so that the reconnect continues.
                FormLogOn form = _frmLogOn;
                if (form != null)
                    form.Close();

            }
            catch (Exception)
            {
            }

            // The keep-alive timer is stopped before the connection is torn down, and it stays off
            // until something later enables it again.
            _wcfCallbackKeepAliveTimer.Enabled = false;
            CloseWCFConnection();

            ResetUI();
            // Passes an empty string as the status detail, after ResetUI has already set the
            // disconnected texts and icons.
            SetGUIItemsNotConnected("");

            // Setting the client and server info to null under the connection lock means
            // IsValidLicence returns false from now on, until a new client is assigned.
            // ThreadedConnectWCF is called while this lock is still held.
            lock (_wcfConnectionLock)
            {
                _wcfServiceClient = null;
                _serverInfo = null;
                ThreadedConnectWCF();
            }    
        }

        /// <summary>
        /// Returns every connection-dependent control and field to its disconnected default. Both
        /// FormMain_Faulted and ReconnectToService call it, and it can be called from any thread.
        /// </summary>
        void ResetUI()
        {
            if (this.InvokeRequired)
            {
                BeginInvoke((Action)(() =>
                {
                    ResetUI();
                }));
                return;
            }

            toolStripStatusLicenceExceeded.Visible = false;
            // Resets the text to a zero count as well as hiding it, so that if the label is shown
            // again before CheckAndUpdateUIForEncoderLicenceExceeded runs, it does not show an old
            // count.
            toolStripStatusLicenceExceeded.Text = "Encoder Licences Exceeded (0)";

            toolStripButtonReplication.Enabled = false;
            txtServerConnectionStatus.Text = "Not Connected To Service";
            panelConnectionStatus.BackgroundImage = StreamingServerServiceConfigurationToolWCF.Properties.Resources.cross;
            toolStripButtonClientLicenses.Visible = false;

            toolStripButtonAddStream.Enabled = false;
            toolStripButtonUsers.Enabled = false;
            toolStripButtonClientLicenses.Enabled = false;
            contextMenuStreams.Enabled = false;
            contextMenuConnections.Enabled = false;

            statusLabelAlertServer.Visible = statusLabelAlertServerConnection.Visible = false;
            statusLabelIComply.Visible = statusLabelIComplyConnection.Visible = false;

            labelPlayerPorts.Text = "";
            labelStreamPorts.Text = "";

            toolStripStatusLabelClientServerVersionMissmatch.Visible = false;
            toolStripStatusInvalidServerInstance.Visible = false;

            _bindingSourceStreamsSortable.Clear();
            SetEncoderColumnsVisibleDependantOnData();
            SetEncoderConnectionInfo();
            // Emptying the binding sources alone does not refresh the filtered views, so the
            // quick-find handlers are re-run with null arguments right after each clear.
            txbQuickFindEncoder_TextChanged(null, null);

            _bindingSourcePlayerItems.Clear();
            txbQuickFindClient_TextChanged(null, null);

            _externalHostName = "";
            // A protocol version of -1 marks the protocol as unknown;
            // GetInitialInformationFromServiceViaWCF uses the same value when the protocol reply
            // is missing.
            _serverProtocolVersion = -1;
            SetServiceName("");

            statusLabelServerReplicationActive.Visible = false;
            // This must be cleared before UpdateUIBasedOnRecordingLicence runs a few lines below,
            // because that method reads _serverLicence to decide whether the recording column is
            // visible.
            _serverLicence = null;

            // Set to "Unknown" before the About window is updated below, so an open About window
            // shows "Unknown" instead of the old server's version.
            _serverVersionInfo = "Unknown";

            UpdateUIBasedOnRecordingLicence();
            // An empty list is passed so that the list of connected admin clients is cleared along
            // with everything else.
            WcfClientsChanged(new List<string>());
            CloseOpenDialogs();

            // The About window is only updated, never closed, unlike the dialogs in
            // CloseOpenDialogs. Its server address, client and version are blanked.
            lock (_formAboutLock)
            {
                if (_formAbout != null)
                {
                    _formAbout.SetServerIPPortAndName("");
                    _formAbout.SetWCFClient(null, null);
                    _formAbout.SetServerVersion(_serverVersionInfo);
                }
            }

            labelPlayerConnectedInfo.Text = "";
            labelPlayerConnectedInfoStreams.Text = "";
        }

        /// <summary>
        /// Closes the stream, users, client-licence and replication dialogs. Each one is handled
        /// under its own lock and its field is set to null, so a later callback that checks the
        /// field, such as Internal_StreamEncryptionStatusChange with _formStream, finds no dialog
        /// and skips it.
        /// </summary>
        void CloseOpenDialogs()
        {
            lock (_formStreamLock)
            {
                if (_formStream != null)
                {
                    _formStream.SafeClose();
                    _formStream = null;
                }
            }

            lock (_formUsersLock)
            {
                if (_formUsers != null)
                {
                    _formUsers.SafeClose();
                    _formUsers = null;
                }
            }

            lock (_formClientLicencesLock)
            {
                if (_formClientLicences != null)
                {
                    _formClientLicences.SafeClose();
                    _formClientLicences = null;
                }
            }

            lock (_formServerReplicationLock)
            {
                if (_formServerReplication != null)
                {
                    _formServerReplication.SafeClose();
                    _formServerReplication = null;
                }
            }
        }

        /// <summary>
        /// Sets the window title from the service name. A null or empty name gives the bare fixed
        /// title; a name such as "Main" gives "Main - " followed by that same fixed title.
        /// </summary>
        void SetServiceName(string serviceName)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke((Action)(() =>
                {
                    SetServiceName(serviceName);
                }));
                return;
            }

            if (serviceName != null && serviceName.Length > 0)
                Text = string.Format("{0} - VSSAdmin", serviceName);
            else
                Text = "VSSAdmin";
        }

        /// <summary>
        /// Applies one status snapshot and the licence to the status bar and counters. The method
        /// does nothing when either argument is null, which happens when the licence request failed
        /// during loading.
        /// </summary>
        void SetGUIStatusData(Melledor.StreamingServer.Comms.WCF.StatusData status, Melledor.StreamingServer.Comms.WCF.ServerLicence serverLicence)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke((Action)(() =>
                {
                    SetGUIStatusData(status, serverLicence);
                }));
                return;
            }

            if (status == null || serverLicence == null)
                return;

            toolStripButtonClientLicenses.Visible = status.ShowClientLicences;

            // The ...Enable flag decides whether each pair of status labels is visible at all,
            // while the ...Enabled flag below chooses which of the connected or disconnected
            // handlers runs.
            statusLabelAlertServer.Visible = statusLabelAlertServerConnection.Visible = status.AlertServerEnable;

            if (status.AlertServerEnabled)
                AlertServer_Connected();
            else
                AlertServer_Disconnected();

            statusLabelIComply.Visible = statusLabelIComplyConnection.Visible = status.IcomplyEnable;

            if (status.IcomplyEnabled)
                IComply_ConnectedEvent();
            else
                IComply_Disconnected();

            labelPlayerPorts.Text = status.PlayerPortDescription;
            labelStreamPorts.Text = status.StreamPortDescription;

            labelStreamCount.Text = string.Format("({0}/{1})", status.NumberOfStreams, status.MaxEncoders);

            // Red is used only when the streams outnumber the licensed maximum. For example, 3
            // streams with a maximum of 4 shows "(3/4)" in the default colour, while 5 streams
            // with a maximum of 4 shows "(5/4)" in red.
            labelStreamCount.ForeColor = status.MaxEncoders >= status.NumberOfStreams ? System.Windows.Forms.Control.DefaultForeColor : System.Drawing.Color.Red;

            // An expiry of DateTime.MaxValue means no expiry and hides the warning. Otherwise, the
            // warning appears once 14 days or less remain, and it stays visible after the date has
            // passed, because a negative time span is also less than or equal to 14 days.
            if (serverLicence.Expiry != DateTime.MaxValue)
            {
                if (serverLicence.Expiry.Subtract(DateTime.Now) <= TimeSpan.FromDays(14))
                {
                    statusLabelLicenceExpires.Text = string.Format("*** Licence Expires {0} ***", serverLicence.Expiry.ToString("dd/MM/yyyy"));
                    statusLabelLicenceExpires.Visible = true;
                }
                else
                    statusLabelLicenceExpires.Visible = false;
            }
            else
                statusLabelLicenceExpires.Visible = false;

            statusLabelServerReplicationActive.Visible = status.ServerReplicationActive;

            Version clientVersion = _clientVersion;

            string serverVersionString = status.ServerVersionInfo;

            // This default is used when the server sends a blank version string. Unless the client
            // version is at least 99.99.99, a blank string leads to the "older than the server"
            // warning below.
            Version serverVersion = new Version(99, 99, 99);

            if (string.IsNullOrWhiteSpace(serverVersionString) == false && serverVersionString.Length > 0)
            {
                // A leading "v" or "V" is stripped before parsing; for example, "v2.3.1" becomes
                // "2.3.1", which Version.TryParse accepts.
                if (serverVersionString[0].ToString().ToLower() == "v")
                    serverVersionString = serverVersionString.Substring(1);

                Version.TryParse(serverVersionString, out serverVersion);
            }

            // There are three outcomes. A newer server shows a warning icon, equal versions hide
            // the label, and an older server shows the green warning icon. For example, with
            // client 2.0.0, a server of 2.1.0 gives the first case and a server of 1.9.0 gives the
            // last.
            if (serverVersion > clientVersion)
            {
                toolStripStatusLabelClientServerVersionMissmatch.Visible = true;
                toolStripStatusLabelClientServerVersionMissmatch.Text = "VSSAdmin is older than Streaming Server";
                toolStripStatusLabelClientServerVersionMissmatch.Image = StreamingServerServiceConfigurationToolWCF.Properties.Resources.warning;
            }
            else if (serverVersion == clientVersion)
                toolStripStatusLabelClientServerVersionMissmatch.Visible = false;
            else
            {
                toolStripStatusLabelClientServerVersionMissmatch.Visible = true;
                toolStripStatusLabelClientServerVersionMissmatch.Text = "VSSAdmin is newer than Streaming Server";
                toolStripStatusLabelClientServerVersionMissmatch.Image = StreamingServerServiceConfigurationToolWCF.Properties.Resources.warning_green;
            }

            toolStripStatusInvalidServerInstance.Visible = !serverLicence.ServerInstanceOkay;

            // An invalid server instance only disables the editing controls; this method never
            // enables them, so a valid instance leaves them in whatever state they are already in.
            if (!serverLicence.ServerInstanceOkay)
            {
                toolStripButtonAddStream.Enabled = false;
                toolStripButtonUsers.Enabled = false;
                toolStripButtonClientLicenses.Enabled = false;
                contextMenuStreams.Enabled = false;
                contextMenuConnections.Enabled = false;
            }

            UpdateUIBasedOnRecordingLicence();
        }

        /// <summary>
        /// Loads the service's complete state onto the UI thread in this order: protocol, status,
        /// replication targets, licence, service name, streams, player connections, external host
        /// name, and users. The calls are synchronous, so the window waits on each reply. A missing
        /// status, replication, streams or users reply makes the method return early, leaving the
        /// later sections as they are, and any exception triggers a full reconnect.
        /// </summary>
        void GetInitialInformationFromServiceViaWCF()
        {
            if (this.InvokeRequired)
            {
                BeginInvoke((Action)(() =>
                {
                    GetInitialInformationFromServiceViaWCF();
                }));
                return;
            }

            try
            {
                SetEncoderColumnsVisibleDependantOnData();
                SetEncoderConnectionInfo();

                StreamingServerServiceWCFInterface.WCFCommsMessage msgGetProtocol = _wcfServiceClient.GenericCall(new StreamingServerServiceWCFInterface.WCFCommsMessage((int)Melledor.StreamingServer.Comms.WCF.enCallTypesGeneric.GetProtocol, StreamingServerServiceWCFInterface.WCFCommsMessage.csMessageVersion, new byte[] { }, Program.LocalSettings.ClientTransport));

                // A reload after a replication update replaces the version shown, not adds another.
                txtServerConnectionStatus.Text = txtServerConnectionStatus.Text.Split(new[] { " - Protocol Version: " }, StringSplitOptions.None)[0];
                // If the protocol reply is missing or has another version, the protocol version is
                // recorded as -1 and the status text says "unknown", but loading continues.
                if (msgGetProtocol == null || msgGetProtocol.MessageVersion != StreamingServerServiceWCFInterface.WCFCommsMessage.csMessageVersion)
                {
                    _serverProtocolVersion = -1;
                    txtServerConnectionStatus.Text += " - Protocol Version: unknown";
                }
                else
                {
                    // The reply payload holds the protocol number in its first four bytes, read in
                    // the platform's byte order.
                    _serverProtocolVersion = BitConverter.ToInt32(msgGetProtocol.Data, 0);
                    txtServerConnectionStatus.Text += " - Protocol Version: " + _serverProtocolVersion.ToString();
                }

                {
                    StreamingServerServiceWCFInterface.WCFCommsMessage m = _wcfServiceClient.GenericCall(new StreamingServerServiceWCFInterface.WCFCommsMessage((short)Melledor.StreamingServer.Comms.WCF.enCallTypesGeneric.GetStatus, (short)StreamingServerServiceWCFInterface.WCFCommsMessage.csMessageVersion, new byte[] { }, Program.LocalSettings.ClientTransport));

                    if (m == null || m.MessageVersion != StreamingServerServiceWCFInterface.WCFCommsMessage.csMessageVersion)
                        return;

                    Melledor.StreamingServer.Comms.WCF.StatusData statusData = Melledor.StreamingServer.Comms.WCF.StatusData.FromBytes(m.Data);

                    // Starts from an empty Version, so when the status data is null the stored
                    // server version is 0.0 while the displayed text is "Unknown".
                    _serverVersion = new Version();
                    if (statusData != null)
                    {
                        _serverVersionInfo = statusData.ServerVersionInfo;

                        Version.TryParse(_serverVersionInfo, out _serverVersion); 
                    }
                    else
                        _serverVersionInfo = "Unknown";
                    // An open About window was given the version before it was read.
                    lock (_formAboutLock)
                        if (_formAbout != null)
                            _formAbout.SetServerVersion(_serverVersionInfo);

                    // The replication-target request is made whether or not a server is selected;
                    // if no server is selected, a valid reply is simply not applied.
                    m = _wcfServiceClient.GenericCall(new StreamingServerServiceWCFInterface.WCFCommsMessage((int)Melledor.StreamingServer.Comms.WCF.enCallTypesGeneric.GetServerToReplicate, StreamingServerServiceWCFInterface.WCFCommsMessage.csMessageVersion, new byte[] { }, Program.LocalSettings.ClientTransport));

                    if (m == null || m.MessageVersion != StreamingServerServiceWCFInterface.WCFCommsMessage.csMessageVersion)
                        return;

                    // Update List of servers this 
                    // one will replicate to
                    if (_selectedServerForConnect != null) {
                        // clear them, because we may have replication slaves that have been removed from master service
                        var serversNewlyReceived = (List<Melledor.StreamingServer.Comms.WCF.ServerToReplicate>)Melledor.StreamingServer.Comms.WCF.WCFCommsHelper.ByteArrayToObject(m.Data, typeof(List<Melledor.StreamingServer.Comms.WCF.ServerToReplicate>));

                        // The list on the selected server object is changed in place, so any other
                        // code holding that same object sees the new targets. Clearing it first
                        // drops any target that is no longer in the reply.
                        _selectedServerForConnect.ServersToReplicateTo.Clear();
                        foreach (var ser in serversNewlyReceived) {
                            _selectedServerForConnect.ServersToReplicateTo.Add(ser);
                        }
                    }

                    // Unlike the earlier requests, this one sends a null payload instead of an
                    // empty array. If the reply is missing, _serverLicence keeps its previous
                    // value; after ResetUI that value is null.
                    m = _wcfServiceClient.GenericCall(new StreamingServerServiceWCFInterface.WCFCommsMessage((short)Melledor.StreamingServer.Comms.WCF.enCallTypesGeneric.ServerLicenseStateGet, (short)StreamingServerServiceWCFInterface.WCFCommsMessage.csMessageVersion, null, Program.LocalSettings.ClientTransport));

                    if (m != null && m.MessageVersion == StreamingServerServiceWCFInterface.WCFCommsMessage.csMessageVersion)
                    {
                        _serverLicence = Melledor.StreamingServer.Comms.WCF.ServerLicence.FromBytes(m.Data);

                        // fallback: set server instance one to valid when it cannot be determined
                        if (_serverLicence != null && _serverLicence.ServerInstance == 0)
                        {
                            // An instance number of 0 becomes instance 1 and is marked valid, so
                            // the check on ServerInstanceOkay further down lets loading continue
                            // with the streams.
                            _serverLicence.ServerInstance = 1;
                            _serverLicence.ServerInstanceOkay = true;
                        }
                    }

                    // This call is already on the UI thread. If the status or the licence came
                    // back null, the call leaves the status bar unchanged.
                    SetGUIStatusData(statusData, _serverLicence);
                }

                // "Unknown" stays as the name whenever the service-name reply is missing or has
                // another version.
                string serviceName = "Unknown";
                {
                    StreamingServerServiceWCFInterface.WCFCommsMessage m = _wcfServiceClient.GenericCall(new StreamingServerServiceWCFInterface.WCFCommsMessage((int)Melledor.StreamingServer.Comms.WCF.enCallTypesGeneric.GetServiceName, StreamingServerServiceWCFInterface.WCFCommsMessage.csMessageVersion, null, Program.LocalSettings.ClientTransport));

                    if (m != null && m.MessageVersion == StreamingServerServiceWCFInterface.WCFCommsMessage.csMessageVersion)
                        serviceName = (string)Melledor.StreamingServer.Comms.WCF.WCFCommsHelper.ByteArrayToObject(m.Data, typeof(string));
                }

                SetServiceName(serviceName);

                #region Streams
                // The list is cleared before the instance check, so an invalid server instance
                // shows an empty stream list.
                _bindingSourceStreamsSortable.Clear();

                // With an invalid instance, only the stream filter is refreshed, and player
                // connections, the external host name and the users are not loaded at all.
                if (!_serverLicence.ServerInstanceOkay)
                {
                    txbQuickFindEncoder_TextChangedTriggerChange();
                    return;
                }

                {
                    StreamingServerServiceWCFInterface.WCFCommsMessage m = _wcfServiceClient.GenericCall(new StreamingServerServiceWCFInterface.WCFCommsMessage((int)Melledor.StreamingServer.Comms.WCF.enCallTypesGeneric.StreamsList, StreamingServerServiceWCFInterface.WCFCommsMessage.csMessageVersion, new byte[] { }, Program.LocalSettings.ClientTransport));

                    if (m == null || m.MessageVersion != StreamingServerServiceWCFInterface.WCFCommsMessage.csMessageVersion)
                        return;

                    List<Melledor.StreamingServer.Comms.WCF.Stream> streams = (List<Melledor.StreamingServer.Comms.WCF.Stream>)Melledor.StreamingServer.Comms.WCF.WCFCommsHelper.ByteArrayToObject(m.Data, typeof(List<Melledor.StreamingServer.Comms.WCF.Stream>));

                    // Streams are appended in the order the service sends them; any later sorting
                    // is left to the sortable binding source.
                    foreach (Melledor.StreamingServer.Comms.WCF.Stream stream in streams)
                        _bindingSourceStreamsSortable.Add(stream);

                    SetEncoderColumnsVisibleDependantOnData();
                    SetEncoderConnectionInfo();
                    txbQuickFindEncoder_TextChanged(null, null);

                    // Passes a synthetic Down key with no sender to the grid's key-up handler,
                    // after the list has been filled and filtered.
                    dataGridViewStreams_KeyUp(null, new KeyEventArgs(Keys.Down));

                    // This comes after the list is filled, because the method counts the
                    // LicenseError states in the bound streams.
                    CheckAndUpdateUIForEncoderLicenceExceeded();
                }

                #endregion

                #region Player Connections
                // Unlike the stream section, a missing reply here does not stop loading; the
                // player list stays empty and its filter is still refreshed.
                _bindingSourcePlayerItems.Clear();

                {
                    StreamingServerServiceWCFInterface.WCFCommsMessage m = _wcfServiceClient.GenericCall(new StreamingServerServiceWCFInterface.WCFCommsMessage((int)Melledor.StreamingServer.Comms.WCF.enCallTypesGeneric.GetPlayerConnections, StreamingServerServiceWCFInterface.WCFCommsMessage.csMessageVersion, new byte[] { }, Program.LocalSettings.ClientTransport));

                    if (m != null && m.MessageVersion == StreamingServerServiceWCFInterface.WCFCommsMessage.csMessageVersion)
                    {
                        List<Melledor.StreamingServer.Comms.WCF.PlayerConnection> players = (List<Melledor.StreamingServer.Comms.WCF.PlayerConnection>)Melledor.StreamingServer.Comms.WCF.WCFCommsHelper.ByteArrayToObject(m.Data, typeof(List<Melledor.StreamingServer.Comms.WCF.PlayerConnection>));

                        foreach (Melledor.StreamingServer.Comms.WCF.PlayerConnection player in players)
                            _bindingSourcePlayerItems.Add(player);
                    }

                    txbQuickFindClient_TextChangedTriggerChange();
                }

                #endregion

                #region Get External Host Name
                _externalHostName = "";
                {
                    StreamingServerServiceWCFInterface.WCFCommsMessage m = _wcfServiceClient.GenericCall(new StreamingServerServiceWCFInterface.WCFCommsMessage((int)Melledor.StreamingServer.Comms.WCF.enCallTypesGeneric.SlaveServerInfoGetWithToken, StreamingServerServiceWCFInterface.WCFCommsMessage.csMessageVersion, new byte[] { }, Program.LocalSettings.ClientTransport));

                    if (m != null && m.MessageVersion == StreamingServerServiceWCFInterface.WCFCommsMessage.csMessageVersion)
                    {
                        List<object> slaveServerInfo = (List<object>)Melledor.StreamingServer.Comms.WCF.WCFCommsHelper.ByteArrayToObject(m.Data, typeof(List<object>));
                        // The host name is read only when the decoded list has at least six
                        // elements, so that index 5 exists; with fewer elements, it stays as the
                        // empty string set above.
                        if (slaveServerInfo.Count > 5)
                            _externalHostName = (string)slaveServerInfo[5];
                    }
                }
                #endregion

                #region Users
                // Despite its name, this is a flag: it becomes true if any user has AllowAdmin
                // set.
                bool validUserCount = false;
                {
                    StreamingServerServiceWCFInterface.WCFCommsMessage m = _wcfServiceClient.GenericCall(new StreamingServerServiceWCFInterface.WCFCommsMessage((int)Melledor.StreamingServer.Comms.WCF.enCallTypesGeneric.GetUsers, StreamingServerServiceWCFInterface.WCFCommsMessage.csMessageVersion, new byte[] { }, Program.LocalSettings.ClientTransport));

                    if (m == null || m.MessageVersion != StreamingServerServiceWCFInterface.WCFCommsMessage.csMessageVersion)
                        return;

                    List<Melledor.StreamingServer.Comms.WCF.User> users = (List<Melledor.StreamingServer.Comms.WCF.User>)Melledor.StreamingServer.Comms.WCF.WCFCommsHelper.ByteArrayToObject(m.Data, typeof(List<Melledor.StreamingServer.Comms.WCF.User>));
                    foreach (Melledor.StreamingServer.Comms.WCF.User user in users)
                    {
                        if (user.AllowAdmin)
                        {
                            validUserCount = true;
                        }
                    }
                }

                // This section runs only when no admin user exists and a licence was read. With no
                // licence at all, the licence dialog is shown; OK pauses the UI thread for three
                // seconds, reconnects and returns. If the dialog is cancelled, the method falls
                // through to the PendingAdmin check, which does not match a NoLicence status.
                if (!validUserCount && _serverLicence != null)
                {
                    if (_serverLicence.LicenceStatus == Melledor.StreamingServer.Comms.WCF.LicenceStatus.NoLicence)
                    {
                        using (FormLicence frm = new FormLicence(_wcfServiceClient, _selectedServerForConnect.ToString()))
                        {
                            if (DialogResult.OK == frm.ShowDialog(this))
                            {
                                Thread.Sleep(3000);
                                ReconnectToService();
                                return;
                            }                        
                        }
                    }

                    // When the licence is waiting for an admin user, the user is told so and the
                    // users dialog is opened directly by calling its toolbar click handler with
                    // null arguments.
                    if (_serverLicence.LicenceStatus == Melledor.StreamingServer.Comms.WCF.LicenceStatus.PendingAdmin)
                    {
                        MessageBox.Show(this, "No Admin User Detected,\r\nPlease set at least One Admin User", "Admin User", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        toolStripButtonUsers_Click(null, null);
                    }
                }

                #endregion
            }
            catch (Exception)
            {
                // Any failure during loading, including a decode or cast error, leads to a full
                // reconnect and a complete reload.
                ReconnectToService();
            }
        }

        /// <summary>
        /// Logs off and closes the service client, then closes the channel factory, and always
        /// leaves the client and server info fields null. If anything escapes the inner steps, the
        /// catch aborts the client instead of closing it and clears the same fields, so both paths
        /// end with no client.
        /// </summary>
        private void CloseWCFConnection()
        {
            try
            {
                lock (_wcfConnectionLock)
                {
                    if (_wcfServiceClient != null)
                    {
                        try
                        {
                            // The Faulted handler is removed first, so a fault raised while
                            // closing does not start a new connection through FormMain_Faulted.
                            _wcfServiceClient.Faulted -= FormMain_Faulted;
                        }
                        catch
                        { }

                        // LogOff is sent only on an opened channel; for any other state, the
                        // client moves straight to Close.
                        if (_wcfServiceClient.State == System.ServiceModel.CommunicationState.Opened)
                            _wcfServiceClient.LogOff();

                        // The close is limited by the configured connection timeout in seconds,
                        // instead of using the channel's default timeout.
                        _wcfServiceClient.Close(TimeSpan.FromSeconds(Program.LocalSettings.GeneralConnectionTimeOut));
                    }

                    _wcfServiceClient = null;
                    _serverInfo = null;

                    if (_wcfChannelFactory != null)
                    {
                        try
                        {
                            _wcfChannelFactory.Close();
                            // The factory field is cleared only when Close succeeds; if Close
                            // throws, the error is ignored and the field keeps the factory.
                            _wcfChannelFactory = null;
                        }
                        catch
                        { }
                    }
                }
            }
            catch (Exception)
            {
                if (_wcfServiceClient != null)
                {
                    try
                    {
                        _wcfServiceClient.Abort();
                    }
                    catch
                    { }
                }

                _wcfServiceClient = null;
                _serverInfo = null;

                if (_wcfChannelFactory != null)
                {
                    try
                    {
                        _wcfChannelFactory.Close();
                    }
                    catch
                    { }
                }
                _wcfChannelFactory = null;
            }
        }

        /// <summary>
        /// On closing the window, the network activity is stopped before the connection is torn
        /// down: first the broadcast timer and its sockets, then the keep-alive timer and the UDP
        /// listener, and finally the service connection with its log-off.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            _broadcastTimer.Stop();

            ShutdownBroadcastNetworkSockets();
            _wcfCallbackKeepAliveTimer.Enabled = false;
            ShutdownUdpListener();
            CloseWCFConnection();
        }
        #region IMyContractCallback Implementation

        /// <summary>
        /// Finds the bound stream whose Guid matches the incoming one and passes both to
        /// Stream.Copy. Only the first match is used; a stream that is not in the list is ignored
        /// rather than added, and a null stream is ignored.
        /// </summary>
        void FindAndUpdateStream(Melledor.StreamingServer.Comms.WCF.Stream newStream)
        {
            if (newStream == null)
                return;

            var bindingSource = _bindingSourceStreamsSortable;
            if (bindingSource != null)
            {
                for (int i = 0; i < bindingSource.Count; i++)
                {
                    if (bindingSource[i].Guid == newStream.Guid)
                    {
                        Melledor.StreamingServer.Comms.WCF.Stream.Copy(bindingSource[i], newStream);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Copies five live fields (state, connections, last-connected time, encoder address and
        /// encryption) onto the bound stream with the same Guid. The quick-find filter is re-run
        /// only when the state actually changed, so a change in connections or address alone leaves
        /// the filtered view as it is.
        /// </summary>
        void FindAndUpdateStreamState(Melledor.StreamingServer.Comms.WCF.Stream newStream)
        {
            if (newStream == null)
                return;

            bool hasStateChanged = false;

            var bindingSource = _bindingSourceStreamsSortable;
            if (bindingSource != null)
            {
                for (int i = 0; i < bindingSource.Count; i++)
                {
                    if (bindingSource[i].Guid == newStream.Guid)
                    {
                        if (bindingSource[i].StreamState != newStream.StreamState)
                        {
                            hasStateChanged = true;
                        }
                        bindingSource[i].StreamState = newStream.StreamState;
                        bindingSource[i].Connections = newStream.Connections;
                        bindingSource[i].LastConnected = newStream.LastConnected;
                        bindingSource[i].EncoderIPAddress = newStream.EncoderIPAddress;
                        bindingSource[i].Encryption = newStream.Encryption;

                        break;
                    }
                }
            }

            if (hasStateChanged)
            {
                txbQuickFindEncoder_TextChanged(null, null);
            }
        }

        /// <summary>
        /// Counts the bound streams in LicenseError state and shows the count on the status bar, or
        /// hides the label at zero; for example, two such streams give "Encoder Licences Exceeded
        /// (2)".
        /// </summary>
        void CheckAndUpdateUIForEncoderLicenceExceeded()
        {
            int exceeded = 0;

            var bindingSource = _bindingSourceStreamsSortable;
            if (bindingSource != null)
            {
                foreach (var stream in bindingSource)
                {
                    if (stream.StreamState == Melledor.StreamingServer.Comms.WCF.StreamState.LicenseError)
                        exceeded++;
                }
            }

            if (exceeded == 0)
                toolStripStatusLicenceExceeded.Visible = false;
            else
            {
                toolStripStatusLicenceExceeded.Visible = true;

                string status = string.Format("Encoder Licences Exceeded ({0})", exceeded);

                toolStripStatusLicenceExceeded.Text = status;
            }
        }

        /// <summary>
        /// Entry point for messages pushed by the service, which decodes each payload by message
        /// type and hands it to a handler. Messages of any version up to csMessageVersion are
        /// accepted here, except WCFClientsUpdate, which must match exactly. Unknown types fall
        /// through the switch, and every exception is swallowed, so a malformed message is dropped
        /// without affecting the callback channel.
        /// </summary>
        void StreamingServerServiceWCFInterface.IMyContractCallback.GenericCallbackFunction(StreamingServerServiceWCFInterface.WCFCommsMessage msg)
        {
            try
            {
                if (msg == null || msg.MessageVersion > StreamingServerServiceWCFInterface.WCFCommsMessage.csMessageVersion)
                    return;


                Melledor.StreamingServer.Comms.WCF.Stream stream = null;
                List<Melledor.StreamingServer.Comms.WCF.Stream> streams = new List<Melledor.StreamingServer.Comms.WCF.Stream>();
                List<object> payload = null;
                Melledor.StreamingServer.Comms.WCF.User u = null;
                Melledor.StreamingServer.Comms.WCF.PlayerConnection player = null; 

                switch ((Melledor.StreamingServer.Comms.WCF.enCallbackMessageTypes)msg.MessageType)
                {

                    case Melledor.StreamingServer.Comms.WCF.enCallbackMessageTypes.ServerStreamEncryptionStatusChange:

                        stream = Melledor.StreamingServer.Comms.WCF.Stream.FromBytes(msg.Data);
                        StreamEncryptionStatusChange(stream);
                        break;

                    case Melledor.StreamingServer.Comms.WCF.enCallbackMessageTypes.ServerStreamStateChanged:

                        // The payload here is a list holding the serialized stream in element 0
                        // and two StreamState values in elements 1 and 2, in the order
                        // StreamStateChanged takes them.
                        payload = (List<object>)Melledor.StreamingServer.Comms.WCF.WCFCommsHelper.ByteArrayToObject(msg.Data, typeof(List<object>));
                        StreamStateChanged(Melledor.StreamingServer.Comms.WCF.Stream.FromBytes((byte[])payload[0]), (Melledor.StreamingServer.Comms.WCF.StreamState)payload[1], (Melledor.StreamingServer.Comms.WCF.StreamState)payload[2]);
                        break;

                    case Melledor.StreamingServer.Comms.WCF.enCallbackMessageTypes.ServerStreamOfflineConnecting:
                        stream = Melledor.StreamingServer.Comms.WCF.Stream.FromBytes(msg.Data);
                        StreamStateChange(stream);
                        break;

                    case Melledor.StreamingServer.Comms.WCF.enCallbackMessageTypes.ServerStreamCountChanged:

                        payload = (List<object>)Melledor.StreamingServer.Comms.WCF.WCFCommsHelper.ByteArrayToObject(msg.Data, typeof(List<object>));
                        // Two integers, passed on in the order they were received.
                        StreamCountChanged((int)payload[0], (int)payload[1]);
                        break;

                    case Melledor.StreamingServer.Comms.WCF.enCallbackMessageTypes.ServerAlertNowConnected:
                        AlertServer_Connected();
                        break;

                    case Melledor.StreamingServer.Comms.WCF.enCallbackMessageTypes.ServerAlertNowDisconnected:

                        AlertServer_Disconnected();
                        break;

                    case Melledor.StreamingServer.Comms.WCF.enCallbackMessageTypes.ServerIComplyNowConnected:

                        IComply_ConnectedEvent();
                        break;

                    case Melledor.StreamingServer.Comms.WCF.enCallbackMessageTypes.ServerIComplyNowDisconnected:

                        IComply_Disconnected();
                        break;

                        case Melledor.StreamingServer.Comms.WCF.enCallbackMessageTypes.ServerStreamAdded:
                        stream = Melledor.StreamingServer.Comms.WCF.Stream.FromBytes(msg.Data);
                        ConfigManager_StreamAddedEvent(stream);
                        break;

                    case Melledor.StreamingServer.Comms.WCF.enCallbackMessageTypes.ServerStreamRemoved:
                        stream = Melledor.StreamingServer.Comms.WCF.Stream.FromBytes(msg.Data);
                        ConfigManager_StreamRemoved(stream);
                        break;

                    case Melledor.StreamingServer.Comms.WCF.enCallbackMessageTypes.ServerStreamReplaced:
                        streams = (List<Melledor.StreamingServer.Comms.WCF.Stream>)Melledor.StreamingServer.Comms.WCF.WCFCommsHelper.ByteArrayToObject(msg.Data, typeof(List<Melledor.StreamingServer.Comms.WCF.Stream>));
                        // The list carries exactly the two streams used here, the first and second
                        // elements, passed in order to ConfigManager_StreamReplaced.
                        ConfigManager_StreamReplaced(streams[0], streams[1]);
                        break;

                    case Melledor.StreamingServer.Comms.WCF.enCallbackMessageTypes.ServerUserAdded:
                        u = Melledor.StreamingServer.Comms.WCF.User.FromBytes(msg.Data);
                        ConfigManager_UserAdded(u);
                        break;

                    case Melledor.StreamingServer.Comms.WCF.enCallbackMessageTypes.ServerUserRemoved:
                        u = Melledor.StreamingServer.Comms.WCF.User.FromBytes(msg.Data);
                        ConfigManager_UserRemoved(u);
                        break;

                    case Melledor.StreamingServer.Comms.WCF.enCallbackMessageTypes.ServerUserStreamsChanged:
                        u = Melledor.StreamingServer.Comms.WCF.User.FromBytes(msg.Data);
                        ConfigManager_UserStreamsChanged(u);
                        break;

                    case Melledor.StreamingServer.Comms.WCF.enCallbackMessageTypes.ServerUserDynamicStreamChanged:
                        u = Melledor.StreamingServer.Comms.WCF.User.FromBytes(msg.Data);
                        ConfigManager_UserDynamicStreamChanged(u);
                        break;

                    case Melledor.StreamingServer.Comms.WCF.enCallbackMessageTypes.ServerUserDetailsChanged:
                        u = Melledor.StreamingServer.Comms.WCF.User.FromBytes(msg.Data);
                        ConfigManager_UserUpdated(u);
                        break;

                    case Melledor.StreamingServer.Comms.WCF.enCallbackMessageTypes.ServerPlayerConnected:
                        player = Melledor.StreamingServer.Comms.WCF.PlayerConnection.FromBytes(msg.Data);
                        PlayerConnectionManager_PlayerConnected(player);
                        break;

                    case Melledor.StreamingServer.Comms.WCF.enCallbackMessageTypes.ServerPlayerDisconnected:
                        player = Melledor.StreamingServer.Comms.WCF.PlayerConnection.FromBytes(msg.Data);
                        PlayerConnectionManager_PlayerDisconnected(player);
                        break;

                    case Melledor.StreamingServer.Comms.WCF.enCallbackMessageTypes.ServerPlayerConnectionStatusUpdate:
                        player = Melledor.StreamingServer.Comms.WCF.PlayerConnection.FromBytes(msg.Data);
                        PlayerConnectionManager_PlayerStatusChange(player);
                        break;

                    case Melledor.StreamingServer.Comms.WCF.enCallbackMessageTypes.ServerUserDynamicStreamAdded:
                        u = Melledor.StreamingServer.Comms.WCF.User.FromBytes(msg.Data);
                        ConfigManager_UserDynamicStreamAdded(u);
                        break;

                    case Melledor.StreamingServer.Comms.WCF.enCallbackMessageTypes.ServerUserDynamicStreamRemoved:
                        u = Melledor.StreamingServer.Comms.WCF.User.FromBytes(msg.Data);
                        ConfigManager_UserDynamicStreamRemoved(u);
                        break;

                    case Melledor.StreamingServer.Comms.WCF.enCallbackMessageTypes.ServerStreamConnectionsChanged:
                        payload = (List<object>)Melledor.StreamingServer.Comms.WCF.WCFCommsHelper.ByteArrayToObject(msg.Data, typeof(List<object>));
                        // The list holds the serialized stream in element 0 and an integer count
                        // in element 1.
                        Internal_StreamClientsChanged(Melledor.StreamingServer.Comms.WCF.Stream.FromBytes((byte[])payload[0]), (int)payload[1]);
                        break;

                    case Melledor.StreamingServer.Comms.WCF.enCallbackMessageTypes.ReplicationUpdate:
                        ReplicationUpdate();
                        break;

                    case Melledor.StreamingServer.Comms.WCF.enCallbackMessageTypes.ServerStart:
                        CoreStreamingServerStart();
                        break;

                    case Melledor.StreamingServer.Comms.WCF.enCallbackMessageTypes.ServerLicencesChanged:
                        ClientLicencesChanged();
                        break;

                    case Melledor.StreamingServer.Comms.WCF.enCallbackMessageTypes.WCFClientsUpdate:

                        if (msg.MessageVersion == StreamingServerServiceWCFInterface.WCFCommsMessage.csMessageVersion)
                        {
                            List<string> clientList = (List<string>)Melledor.StreamingServer.Comms.WCF.WCFCommsHelper.ByteArrayToObject(msg.Data, typeof(List<string>));
                            WcfClientsChanged(clientList);
                        }

                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Forwards to the internal version, which does the null check and the move to the UI
        /// thread.
        /// </summary>
        void StreamEncryptionStatusChange(Melledor.StreamingServer.Comms.WCF.Stream stream)
        {
            Internal_StreamEncryptionStatusChange(stream);
        }

        /// <summary>
        /// Drops a null stream before marshalling, then, on the UI thread, updates the bound copy
        /// of the stream and, under the dialog lock, passes the change to an open stream dialog, if
        /// there is one.
        /// </summary>
        void Internal_StreamEncryptionStatusChange(Melledor.StreamingServer.Comms.WCF.Stream stream)
        {
            if (stream == null)
                return;

            if (this.InvokeRequired)
            {
                BeginInvoke((Action)(() =>
                {
                    Internal_StreamEncryptionStatusChange(stream);
                }));

                return;
            }

            FindAndUpdateStream(stream);

            lock (_formStreamLock)
            {
                if (_formStream != null)
                {
                    _formStream.StreamEncryptionStatusChange(stream);
                }
            }
        }
        #endregion
    }
}
