/*
 * Handles the stream, player, user, licence, about and replication commands of the main form, and
 * finds streaming servers on the local network. Stream and connection commands go to the connected
 * service through GenericCall, and the longer ones run on worker threads. Discovery runs in a
 * loop: a timer broadcasts a request string over one UDP socket per IPv4 address, servers reply to
 * the listen port, replies are parsed and merged into _serverData on the UI thread, and a second
 * timer drops entries that stop answering. Replication edits open a short-lived logged-on WCF
 * connection to each target server, send one command, then close it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using StreamingServerServiceWCFInterface;
using Melledor.StreamingServer.Comms.WCF;

namespace StreamingServerServiceConfigurationToolWCF
{
    public partial class FormMain : Form, IMyContractCallback, IServerReplicationManipulation, IMainForm
    {
        /// <summary>
        /// Asks for confirmation, then deletes the stream on the connected server, and on
        /// replication targets if replication is on; a null stream does nothing.
        /// </summary>
        private void DeleteStream(Stream stream)
		{
            if (stream == null)
                return;

            // A LUI-licenced stream can only be deleted once it is Offline; any other state is
            // refused before the confirmation dialog appears.
            if (stream.LUI_Licenced && stream.StreamState != StreamState.Offline)
            {
                MessageBox.Show("Cannot delete a encoder that is LUI licenced while online", "LUI Licence", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // The default button is the second one (No), so pressing Enter does not delete; only
            // an explicit Yes goes on, and No or Cancel leave the stream alone.
            if(DialogResult.Yes.Equals(MessageBox.Show("Are you sure you want to delete this encoder?", "Confirm Delete - " + stream.Name, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)))
			{
				try
				{
                    // The service calls run on a separate thread so the UI stays responsive while
                    // the server answers; errors raised there are reported by the inner catch, not
                    // the outer one.
                    Thread deleteThread = new Thread(new ThreadStart(() =>
                    {
                        try
                        {
                            // The payload is only the stream's Guid, serialized with the local zip
                            // setting, under the StreamDelete command.
                            this._wcfServiceClient.GenericCall(new StreamingServerServiceWCFInterface.WCFCommsMessage((int)GenericCallCommands.StreamDelete, WCFCommsMessage.csMessageVersion, WCFCommsHelper.ObjectToByteArray(stream.Guid, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));

                            // do 2nd delete, use replication to delete off the other servers
                            if (IsReplicationActive() && _selectedServerForConnect != null)
                            {
                                List<string> failedServers = new List<string>();
                                // failedServers is filled with the servers where removal did not
                                // succeed, and those names are used to build the warning text
                                // below.
                                bool removed = RemoveStream(_selectedServerForConnect, stream.Guid, out failedServers);
                                if (!removed)
                                {
                                    MessageBox.Show("Stream Delete Replication" + HelperFunctions.GenerateFailedOnServersMessage(failedServers), "Stream Update", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(string.Format("Error deleting encoder: {0}", ex.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }));
                    deleteThread.Start();
                }
                catch (Exception ex)
				{
					// This catch only covers creating and starting the thread; failures of the
					// delete itself are caught inside the lambda.
					MessageBox.Show(this, string.Format("Error deleting encoder: {0}", ex.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}


		/// <summary>
		/// Edit and Delete are enabled only while the binding source's current item is a Stream, so
		/// an empty list leaves both disabled.
		/// </summary>
		private void bindingSourceStreams_CurrentItemChanged(object sender, EventArgs e)
		{
			Stream stream = bindingSourceStreams.Current as Stream;
			this.toolStripButtonEditStream.Enabled = stream != null;
			this.toolStripButtonDeleteStream.Enabled = stream != null;
		}

		/// <summary>
		/// Checks the licence limit against the server's current stream count before opening the
		/// add dialog; the menu-item path below calls AddStream directly without this check.
		/// </summary>
		private void toolStripButtonAddStream_Click(object sender, EventArgs e)
		{
			try
			{
                // The field is copied to a local so that the null check and the later MaxEncoders
                // read use the same licence object.
                ServerLicence licence = this._serverLicence;
                if (licence == null)
                {
                    MessageBox.Show(this, string.Format("No licence information. Contact {0} for licensing information.", Branding.Resources.CompanyName), "Licence", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // The list request has an empty payload; a null reply or a reply with a different
                // message version ends the click silently.
                StreamingServerServiceWCFInterface.WCFCommsMessage response = this._wcfServiceClient.GenericCall(new StreamingServerServiceWCFInterface.WCFCommsMessage((int)GenericCallCommands.StreamGetList, 1, new byte[0], Program.LocalSettings.ClientTransport));
                if (response == null || response.MessageVersion != 1)
                    return;

                List<Stream> streams = (List<Stream>)WCFCommsHelper.ByteArrayToObject(response.Data, typeof(List<Stream>));
                int streamCount = streams.Count;
                // Adding is refused once the count reaches the limit: with MaxEncoders 4 and 4
                // existing streams, 4 >= 4 blocks the add, while 3 streams would let it through.
                if (streamCount >= licence.MaxEncoders)
                {
                    MessageBox.Show(this, string.Format("You cannot exceed the maximimum number of allowed encoders. Contact {0} for licensing information.", Branding.Resources.CompanyName), "Maximum encoder limit reached", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                AddStream();
            }
			catch(Exception ex)
			{
				MessageBox.Show(this, string.Format("Error adding stream: {0}", ex.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void addStreamToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.AddStream();
		}

		/// <summary>
		/// Opens the stream dialog in add mode, modal to this form; it does nothing unless both a
		/// service client and a selected server exist.
		/// </summary>
		public void AddStream()
		{
            if (_wcfServiceClient == null || _selectedServerForConnect == null)
                return;

            using (FormStream frm = new FormStream(_wcfServiceClient, this, _selectedServerForConnect, _serverLicence, _externalHostName))
            {
                // The open dialog is published in _formStream under _formStreamLock, so any other
                // code that takes the same lock sees either this form or null, never a half-set
                // value.
                lock (_formStreamLock)
                {
                    _formStream = frm;
                }

                frm.ShowDialog(this);

                lock (_formStreamLock)
                {
                    // The reference is cleared before the using block disposes the form, so
                    // _formStream never points at a disposed dialog.
                    _formStream = null;
                }
            }
        }



		private void toolStripButtonEditStream_Click(object sender, EventArgs e)
		{
			// The toolbar edits the stream in _selectedStreamForSort, while the context menu below
			// edits _contextStreamConnection.
			this.EditStream(_selectedStreamForSort);
        }

		private void editStreamToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.EditStream(_contextStreamConnection);
        }

        /// <summary>
        /// Opens the stream dialog in edit mode for the given stream, publishing it in _formStream
        /// for the dialog's lifetime just as AddStream does.
        /// </summary>
        private void EditStream(Stream stream)
		{
			if(stream != null && _wcfServiceClient != null && _selectedServerForConnect != null)
			{
                using (FormStream frm = new FormStream(stream, _wcfServiceClient, this, _selectedServerForConnect, _serverLicence, _externalHostName))
                {
                    lock (_formStreamLock)
                    {
                        _formStream = frm;
                    }

                    frm.ShowDialog(this);

                    lock (_formStreamLock)
                    {
                        _formStream = null;
                    }
                }
            }
		}

		/// <summary>
		/// Sends a forced disconnect for the player connection picked in the context menu; the call
		/// runs on its own thread and the result is not read.
		/// </summary>
		private void disconnectPlayerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(_contextPlayerConnection != null)
			{
                Thread disconnectThread = new Thread(new ThreadStart(() =>
                {
                    try
                    {
                        // The serialized PlayerConnection is sent as the payload, so the server
                        // identifies the connection from the object itself.
                        if(_wcfServiceClient != null)
                            _wcfServiceClient.GenericCall(new StreamingServerServiceWCFInterface.WCFCommsMessage((int)GenericCallCommands.PlayerConnectionForceDisconnect, WCFCommsMessage.csMessageVersion, PlayerConnection.ToBytes(_contextPlayerConnection, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));
                    }
                    catch(Exception ex)
                    {
                        MessageBox.Show(string.Format("Error disconnecting player: {0}", ex.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }));
                disconnectThread.Start();
            }
		}

        /// <summary>
        /// Forces the server to drop the encoder connection held in _contextStreamConnection, using
        /// the same worker-thread pattern as the player disconnect.
        /// </summary>
        private void disconnectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(_contextStreamConnection != null)
			{
                Thread disconnectThread = new Thread(new ThreadStart(() =>
                {
                    try
                    {
                        if(_wcfServiceClient != null)
                            _wcfServiceClient.GenericCall(new StreamingServerServiceWCFInterface.WCFCommsMessage((int)GenericCallCommands.StreamConnectionForceDisconnect, WCFCommsMessage.csMessageVersion, Stream.ToBytes(_contextStreamConnection, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));
                    }
                    catch(Exception ex)
                    {
                        MessageBox.Show(string.Format("Error disconnecting encoder: {0}", ex.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }));
                disconnectThread.Start();
            }
		}

        /// <summary>
        /// Shows the users dialog, and once it closes asks the server for the user list again and
        /// warns if no user has AllowAdmin.
        /// </summary>
        private void toolStripButtonUsers_Click(object sender, EventArgs e)
        {
            if (_wcfServiceClient == null || _selectedServerForConnect == null)
                return;

            using (FormUsers frm = new FormUsers(_wcfServiceClient, this, _selectedServerForConnect))
            {
                lock (_formUsersLock)
                {
                    _formUsers = frm;
                }

                frm.ShowDialog(this);

                lock (_formUsersLock)
                {
                    _formUsers = null;
                }
            }

            // check there is an admin user, and if there is not, warn the end-user
            try
            {
                StreamingServerServiceWCFInterface.WCFCommsMessage response = this._wcfServiceClient.GenericCall(new StreamingServerServiceWCFInterface.WCFCommsMessage((int)GenericCallCommands.UsersGetList, WCFCommsMessage.csMessageVersion, new byte[0], Program.LocalSettings.ClientTransport));
                if (response == null || response.MessageVersion != WCFCommsMessage.csMessageVersion)
                    return;

                // Any single user with AllowAdmin is enough to suppress the warning; an empty list
                // leaves adminUserFound false, so the warning is shown.
                List<User> users = (List<User>)WCFCommsHelper.ByteArrayToObject(response.Data, typeof(List<User>));
                bool adminUserFound = false;
                foreach (User user in users)
                {
                    if (user.AllowAdmin)
                        adminUserFound = true;
                }

                if (!adminUserFound)
                    MessageBox.Show(this, "No Admin User Detected,\r\nPlease set at least One Admin User", "Admin User", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch(Exception)
            {}



        }

        /// <summary>
        /// Shows the client licences dialog modally; the form is created and later disposed under
        /// _formClientLicencesLock, and set back to null once the dialog closes.
        /// </summary>
        private void toolStripButtonClientLicenses_Click(object sender, EventArgs e)
        {
            if (_wcfServiceClient == null || _selectedServerForConnect == null)
                return;

            lock (_formClientLicencesLock)
            {
                _formClientLicences = new FormClientLicenses(_wcfServiceClient, this, _selectedServerForConnect);
            }

            _formClientLicences.ShowDialog(this);

            lock (_formClientLicencesLock)
            {
                _formClientLicences?.Dispose();
                _formClientLicences = null;
            }
        }

        private void toolStripButtonAbout_Click(object sender, EventArgs e)
        {
            string currentServerInfo = "";
            if (_selectedServerForConnect != null)
                currentServerInfo = _selectedServerForConnect.ToString();

            // The form is passed twice, once in each of the two roles the About form's constructor
            // takes.
            using (FormAbout frm = new FormAbout(_wcfServiceClient, currentServerInfo, _serverData, this, this))
            {
                lock (_formAboutLock)
                {
                    // The licence-changed handler is attached while the dialog is open and
                    // detached under the same lock afterwards, so the closed form keeps no
                    // reference to this one.
                    frm.ServerLicenceChanged += this.OnServerLicenceChanged;
                    _formAbout = frm;
                    // The About form is given the cached server version as soon as it is
                    // published, before it is shown.
                    _formAbout.SetServerVersion(_serverVersionInfo);
                }

                frm.SetCurrentServerData(_selectedServerForConnect);

                frm.Owner = this;
                frm.ShowDialog(this);

                lock (_formAboutLock)
                {
                    _formAbout = null;
                    frm.ServerLicenceChanged -= this.OnServerLicenceChanged;
                }
            }
        }

        /// <summary>
        /// Sends a licence from the About dialog to the server under ServerLicenceSet, then
        /// reconnects so the client picks up the new state; any error is shown in a message box.
        /// </summary>
        private void OnServerLicenceChanged(object sender, ServerLicenceEventArgs e)
        {
            try
            {
                if (_wcfServiceClient != null)
                {
                    _wcfServiceClient.GenericCall(new StreamingServerServiceWCFInterface.WCFCommsMessage((int)GenericCallCommands.ServerLicenceSet, 1, ServerLicence.ToBytes(e.ServerLicence, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));
                    ReconnectToService();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

		/// <summary>
		/// The menu only opens over a PlayerConnection; with no current connection the Opening
		/// event is cancelled and nothing appears.
		/// </summary>
		private void contextMenuConnections_Opening(object sender, CancelEventArgs e)
		{
			PlayerConnection playerConnection =  bindingSourceConnectedClients.Current as PlayerConnection;

			this.disconnectToolStripMenuItem1.Enabled = playerConnection != null;
			if(playerConnection == null)
				e.Cancel = true;
        }

        /// <summary>
        /// Runs SetupReplicationGui from a new thread; since that method immediately posts itself
        /// back with BeginInvoke, the real work is queued onto the UI thread and the caller does
        /// not wait for it.
        /// </summary>
        public void ThreadedReplicationGuiSet()
        {
            Thread t = new Thread(new ThreadStart(() =>
            {
                SetupReplicationGui();
            }));
            t.Start();
        }

        /// <summary>
        /// Restarts UDP discovery and shows the replication button according to the saved setting;
        /// it must run on the UI thread because it touches toolbar controls.
        /// </summary>
        private void SetupReplicationGui()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DelSetupReplicationGui(SetupReplicationGui));
                return;
            }

            try
            {
                bool isReplicationEnabled = Program.LocalSettings.ReplicationEnabled;
                // The listener and broadcast sockets are set up on every call, even when the
                // replication flag has not changed, so changes to the ports in the settings take
                // effect here.
                StartUdpListener();
                SetupBroadcastNetworkSockets();

                // The button's visibility is only touched when the saved flag differs from the
                // cached _isReplicationEnabled, which IsReplicationActive returns.
                if (isReplicationEnabled == this._isReplicationEnabled)
                    return;

                this._isReplicationEnabled = isReplicationEnabled;
                this.toolStripButtonReplication.Visible = this._isReplicationEnabled;
            }
            catch (Exception)
            { }
        }

        private void toolStripButtonReplication_Click(object sender, EventArgs e)
        {
            lock (_formServerReplicationLock)
            {
                this._formServerReplication = new FormServerReplication(_serverData, this, this._selectedServerForConnect, Program.LocalSettings);
                this._formServerReplication.Owner = this;
            }

            this._formServerReplication.ShowDialog();

            lock (_formServerReplicationLock)
            {
                this._formServerReplication?.Dispose();
                this._formServerReplication = null;
            }
        }



        /// <summary>
        /// Drops discovered servers that have stopped advertising; it is marshalled onto the UI
        /// thread because _serverData also backs the server combo box.
        /// </summary>
        private void _checkServersTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Del_checkServersTimer_Elapsed(_checkServersTimer_Elapsed), new object[] { sender, e });
                return;
            }

            lock (_serverDataLock)
            {
                // The local machine's entry is compared using the machine name with commas
                // replaced by spaces.
                string machineName = System.Environment.MachineName.Replace(',', ' ');
                try
                {
                    DateTime now = DateTime.Now;
                    // The loop runs backwards so that RemoveAt does not shift entries that are
                    // still to be checked.
                    for (int i = _serverData.Count - 1; i >= 0; i--)
                    {
                        ServerData server = _serverData[i];
                        // An entry is removed only if it is not this machine, was not added by
                        // hand and was last updated more than 5 seconds ago; for example, an entry
                        // updated at 10:00:00 survives a check at 10:00:04 and is removed at
                        // 10:00:06.
                        if (server.MachineName != machineName && now - server.LastUpdated > new TimeSpan(0, 0, 5) && !server.ManuallyAdded)
                        {
                            _serverData.RemoveAt(i);
                        }
                    }
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Creates the UDP socket that receives server adverts, or keeps the existing one if the
        /// configured port has not changed, then starts the stale-server timer.
        /// </summary>
        public void StartUdpListener()
        {
            try
            {
                int serverInfoUDPListenPort = Program.LocalSettings.ServerInformationListenPort;
                if (_udpListener != null)
                {
                    // A port change closes the old listener, and the block below creates a new one
                    // on the new port.
                    if (serverInfoUDPListenPort != _udpListenPort)
                    {
                        this._udpListener.Close();
                        this._udpListener.Dispose();
                        this._udpListener = null;
                    }
                }


                if (this._udpListener == null)
                {
                    this._udpListener = new UdpClient();
                    // ExclusiveAddressUse off plus ReuseAddress lets another socket on this
                    // machine bind the same port, for example a second copy of this tool.
                    this._udpListener.ExclusiveAddressUse = false; // only if you want to send/receive on same machine.
                    this._udpListener.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                    this._udpListener.Client.Bind(new IPEndPoint(IPAddress.Any, serverInfoUDPListenPort));
                    _udpListenPort = serverInfoUDPListenPort;

                    // Starts the receive loop; each callback re-arms itself, so only this first
                    // BeginReceive is needed per socket.
                    _udpListener.BeginReceive(new AsyncCallback(UdpListenerReceiveCallback), this);
                }

                _checkServersTimer.Start();
                // The status warning can be hidden from any thread, because this method is reached
                // from the UI thread and possibly others.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() => { this.toolStripStatusUDPWarning.Visible = false; }));
                }
                else
                {
                    this.toolStripStatusUDPWarning.Visible = false;
                }
            }
            catch (SocketException)
            {
                this._udpListener?.Close();
                this._udpListener = null;
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() => { this.toolStripStatusUDPWarning.Visible = true; }));
                }
                else
                {
                    this.toolStripStatusUDPWarning.Visible = true;
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Stops the stale-server timer and closes the listener; the field is set to null even when
        /// closing throws, so a later StartUdpListener creates a fresh socket.
        /// </summary>
        public void ShutdownUdpListener()
        {
            try
            {
                this._checkServersTimer.Stop();
                if (this._udpListener != null)
                {
                    this._udpListener.Close();
                    this._udpListener.Dispose();
                    this._udpListener = null;
                }
            }
            catch (Exception)
            {
                this._udpListener = null;
            }
        }

        /// <summary>
        /// One socket per up IPv4 interface, sending to that interface's broadcast address, and one
        /// to this machine; servers answer each request with their advert on the listen port.
        /// </summary>
        private void SetupBroadcastNetworkSockets()
        {
            // Existing sockets are closed first, so calling this again replaces the set rather
            // than adding duplicates.
            ShutdownBroadcastNetworkSockets();
            lock (_broadcastSockets)
            {
                try
                {
                    int port = Program.LocalSettings.ServerInformationBroadcastPort;
                    foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
                    {
                        // An interface is skipped only when it is both not Up and not Loopback, so
                        // a loopback interface is kept whatever its status.
                        if (networkInterface.OperationalStatus != OperationalStatus.Up && networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                            continue;

                        foreach (UnicastIPAddressInformation address in networkInterface.GetIPProperties().UnicastAddresses)
                        {
                            // Only IPv4 addresses with a subnet mask are used, because the
                            // broadcast address is computed from that mask.
                            if (address.Address.AddressFamily != AddressFamily.InterNetwork || address.IPv4Mask == null)
                                continue;

                            byte[] broadcast = address.Address.GetAddressBytes();
                            byte[] mask = address.IPv4Mask.GetAddressBytes();
                            for (int i = 0; i < broadcast.Length; i++)
                                broadcast[i] |= (byte)~mask[i];

                            // Binding to the interface's own address with port 0 makes requests
                            // leave through that interface from a port the system picks.
                            UdpClient client = new UdpClient(new IPEndPoint(address.Address, 0));
                            client.EnableBroadcast = true;
                            // Connect fixes the default destination, which lets the broadcast
                            // timer call Send without an endpoint.
                            client.Connect(new IPEndPoint(new IPAddress(broadcast), port));
                            _broadcastSockets.Add(client);
                        }
                    }

                    // One more socket targets LOCAL_SERVER_IP on the same port, so a server on the
                    // local machine is asked too.
                    UdpClient local = new UdpClient();
                    local.Connect(IPAddress.Parse(LOCAL_SERVER_IP), port);
                    _broadcastSockets.Add(local);
                }
                catch (Exception)
                { }
            }
            _broadcastTimer.Start();
        }

        private void ShutdownBroadcastNetworkSockets()
        {
            lock (_broadcastSockets)
            {
                foreach (UdpClient client in _broadcastSockets)
                {
                    client.Close();
                }
                _broadcastSockets.Clear();
            }
        }

        /// <summary>
        /// On each tick, sends the advert request string on every broadcast socket; servers reply
        /// to the listen port, where UdpListenerReceiveCallback picks the replies up.
        /// </summary>
        private void _broadcastTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            byte[] request = Encoding.ASCII.GetBytes("StreamingServerServiceAdvertisementRequest");
            // The same lock guards setup and shutdown, so the list cannot be rebuilt while
            // requests are being sent.
            lock (_broadcastSockets)
            {
                foreach (UdpClient client in _broadcastSockets)
                {
                    // Each send has its own try, so one failing interface does not stop requests
                    // on the others.
                    try
                    {
                        client.Send(request, request.Length);
                    }
                    catch (Exception)
                    { }
                }
            }
        }

        /// <summary>
        /// Completes one UDP receive, hands the text and sender endpoint to the parser, then starts
        /// the next receive.
        /// </summary>
        private void UdpListenerReceiveCallback(IAsyncResult ar)
        {
            try
            {
                string fromUDP = "";
                IPEndPoint ep = null;
                if (this._udpListener != null)
                {
                    ep = new IPEndPoint(IPAddress.Any, _udpListenPort);
                    // EndReceive replaces ep with the endpoint the datagram came from, which the
                    // parser receives along with the text.
                    byte[] receivedBytes = this._udpListener.EndReceive(ar, ref ep);
                    fromUDP = Encoding.ASCII.GetString(receivedBytes);
                }

                ParseStringForReplicationItem(fromUDP, ep);
            }
            catch (Exception)
            { }

            // Re-arming sits in its own try after the parse, so a bad packet or a parse error does
            // not end the receive loop; after ShutdownUdpListener the field is null and the loop
            // stops.
            try
            {
                if (this._udpListener != null)
                    this._udpListener.BeginReceive(new AsyncCallback(UdpListenerReceiveCallback), this);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Merges one received advert into _serverData on the UI thread: an unknown server is
        /// added, and a known one has its replication list brought into line with the advert and
        /// its timestamp refreshed.
        /// </summary>
        private void ParseStringForReplicationItem(string dataFromUDP, IPEndPoint ep)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DelParseStringForReplicationItem(ParseStringForReplicationItem), new object[] { dataFromUDP, ep });
                return;
            }

            ServerData receivedServer = ServerData.ParseStringForData(dataFromUDP, ep);
            if (receivedServer == null)
                return;

            lock (_serverDataLock)
            {
                // Whether the server is already known depends on the equality that ServerData
                // defines, not on object identity.
                if (!_serverData.Contains(receivedServer))
                {
                    if(receivedServer.MachineName == _thisMachineName)
                    {
                        // The local machine's own server is marked with a "^ " prefix on its
                        // display name.
                        receivedServer.ServerName = "^ " + receivedServer.ServerName;
                    }
                    _serverData.Add(receivedServer);
                    // Sorting can move the selected entry, so the combo box selection is set again
                    // right after.
                    _serverData.Sort("DisplayString", ListSortDirection.Ascending);
                    serversComboBox.SelectedItem = _selectedServerForConnect;

                    // When this is the first server found, it is selected and the same handler a
                    // user selection would fire is called, so the tool connects automatically.
                    if (_serverData.Count == 1)
                    {
                        serversComboBox.SelectedIndex = 0;
                        serversComboBox_SelectionChangeCommitted(null, null);
                    }

                    return;
                }

                int index = _serverData.IndexOf(receivedServer);
                if (index > -1 && index < _serverData.Count)
                {
                    // First pass: every target named in the advert that the stored entry lacks is
                    // added.
                    for (int i = 0; i < receivedServer.ServersToReplicateTo.Count; i++)
                    {
                        if (!_serverData[index].ServersToReplicateTo.Contains(receivedServer.ServersToReplicateTo[i]))
                        {
                            _serverData[index].ServersToReplicateTo.Add(receivedServer.ServersToReplicateTo[i]);
                        }
                    }

                    // Second pass, run backwards so removals do not skip entries: targets the
                    // advert no longer names are removed, leaving the stored list with the
                    // advert's contents in its own order.
                    for (int i = _serverData[index].ServersToReplicateTo.Count - 1; i > -1; i--)
                    {
                        if (!receivedServer.ServersToReplicateTo.Contains(_serverData[index].ServersToReplicateTo[i]))
                        {
                            _serverData[index].ServersToReplicateTo.RemoveAt(i);
                        }
                    }

                    _serverData[index].TriggerServersToReplicateToUpdate();
                    // Refreshing LastUpdated keeps the entry from being pruned by
                    // _checkServersTimer_Elapsed for another 5 seconds.
                    _serverData[index].LastUpdated = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Opens a logged-on duplex WCF channel to a server by machine name and port, returning
        /// null if it cannot open, the user cancels the logon or the logon is rejected. The caller
        /// owns the returned client and the factory and must hand both to SafeCloseQuickWCFClient.
        /// </summary>
        private StreamingServerServiceWCFInterface.IStreamingServerServiceWCFInterface CreateQuickWCFConnection(string machineName, int wcfPort, out ServerInfo serverInfo, out DuplexChannelFactory<IStreamingServerServiceWCFInterface> wcfChannelFactory)
        {
            StreamingServerServiceWCFInterface.IStreamingServerServiceWCFInterface wcfServiceClient = null;
            serverInfo = null;
            wcfChannelFactory = null;
            try
            {
                // Every timeout on the binding comes from the same setting, in seconds, and is
                // also used for the open wait below.
                int connectionTimeOut = Program.LocalSettings.GeneralConnectionTimeOut;
                var myNetTcpBinding = new MyNetTcpBinding();
                myNetTcpBinding.Security.Mode = SecurityMode.None;
                myNetTcpBinding.OpenTimeout = new TimeSpan(0, 0, connectionTimeOut);
                myNetTcpBinding.SetConnectionTimeOut(connectionTimeOut);
                myNetTcpBinding.MaxBufferSize = WCF_MAX_BYTES_RECEIVE;
                myNetTcpBinding.MaxReceivedMessageSize = WCF_MAX_BYTES_RECEIVE;
                myNetTcpBinding.ReaderQuotas.MaxArrayLength = WCF_MAX_BYTES_RECEIVE;
                myNetTcpBinding.OpenTimeout = new TimeSpan(0, 0, connectionTimeOut);
                myNetTcpBinding.ReceiveTimeout = new TimeSpan(0, 0, connectionTimeOut);
                myNetTcpBinding.SendTimeout = new TimeSpan(0, 0, connectionTimeOut);
                myNetTcpBinding.CloseTimeout = new TimeSpan(0, 0, connectionTimeOut);

                var myServiceAddress = new EndpointAddress(HelperFunctions.GenerateWCFConnectionAddressForSSS(machineName, wcfPort));
                // The form itself is passed as the callback instance for the duplex channel.
                wcfChannelFactory = new DuplexChannelFactory<IStreamingServerServiceWCFInterface>(this, myNetTcpBinding, myServiceAddress);
                wcfServiceClient = wcfChannelFactory.CreateChannel();
                IAsyncResult openResult = ((IClientChannel)wcfServiceClient).BeginOpen(null, null);
                // The open is waited on for the timeout converted to milliseconds; if it does not
                // finish in time the client reference is cleared, and the method returns null by
                // way of the catch below.
                if (!openResult.AsyncWaitHandle.WaitOne(connectionTimeOut * 1000, true))
                    wcfServiceClient = null;
                else
                    ((IClientChannel)wcfServiceClient).EndOpen(openResult);

                // A server counts as remote when its machine name differs from this one, ignoring
                // case; only remote servers ask for credentials, and local ones log on with empty
                // ones.
                bool isRemotingAService = _thisMachineName.ToLower() != machineName.ToLower();

                // Salt returns both the salt used to secure the credentials and the parameters
                // parsed into serverInfo.
                StreamingServerServiceWCFInterface.SaltInfo saltInfo = wcfServiceClient.Salt();
                serverInfo = ParseServerInfo(saltInfo.Params);

                string userName = "";
                string password = "";
                if (isRemotingAService)
                {
                    // setup logon form with remembered usernames and passwords
                    if (Program.LocalSettings.ConnectionProfiles == null)
                    {
                        Program.LocalSettings.ConnectionProfiles = new Melledor.StreamingServer.Comms.WCF.ConnectionProfiles();
                    }

                    bool userConnectionProfileExists = false;
                    foreach (Melledor.StreamingServer.Comms.WCF.ConnectionProfile profile in Program.LocalSettings.ConnectionProfiles)
                    {
                        // A saved profile is used only when both machine name and port match, and
                        // the first match wins.
                        if (profile.MachineName == machineName && profile.ServerPort == wcfPort)
                        {
                            userName = profile.UserName;
                            password = profile.Password;
                            userConnectionProfileExists = true;
                            break;
                        }
                    }

                    if (!userConnectionProfileExists)
                    {
                        FormLogOn frm = new FormLogOn(machineName, wcfPort, Program.LocalSettings);
                        frm.Owner = this;
                        // Cancelling the logon dialog closes the half-open connection before
                        // returning null.
                        if (frm.ShowDialog() != DialogResult.OK)
                        {
                            frm.Dispose();
                            SafeCloseQuickWCFClient(wcfServiceClient, wcfChannelFactory);
                            return null;
                        }

                        userName = frm.UserName;
                        password = frm.Password;
                        frm.Dispose();
                        frm = null;
                    }
                }

                // The credentials are turned into bytes together with the server's salt before
                // LogOn is called.
                byte[] encUserPass = this.GenerateSecureRawBytesFromUserNamePassword(userName, password, saltInfo.Salt, false);
                if (!wcfServiceClient.LogOn(encUserPass))
                {
                    SafeCloseQuickWCFClient(wcfServiceClient, wcfChannelFactory);
                    return null;
                }

                return wcfServiceClient;
            }
            catch (Exception)
            {
                // On any failure the channel is aborted, not closed, and errors from the abort
                // itself are ignored.
                try
                {
                    ((IClientChannel)wcfServiceClient).Abort();
                }
                catch
                { }

                return null;
            }
        }

        /// <summary>
        /// Ends a connection made by CreateQuickWCFConnection: logs off and closes the channel
        /// within the configured timeout, aborting if that fails, then closes the factory and
        /// ignores its errors.
        /// </summary>
        private void SafeCloseQuickWCFClient(IStreamingServerServiceWCFInterface client, DuplexChannelFactory<IStreamingServerServiceWCFInterface> wcfChannelFactory)
        {
            if (client == null && wcfChannelFactory == null)
            {
                return;
            }

            if (client != null)
            {
                try
                {
                    client.LogOff();
                    ((IClientChannel)client).Close(TimeSpan.FromSeconds(Program.LocalSettings.GeneralConnectionTimeOut));
                }
                catch (Exception)
                {
                    ((IClientChannel)client).Abort();
                }
                client = null;
            }

            if (wcfChannelFactory != null)
            {
                try
                {
                    wcfChannelFactory.Close();
                }
                catch
                { }
            }
            wcfChannelFactory = null;
        }

        public bool IsReplicationActive()
        {
            return this._isReplicationEnabled;
        }

        /// <summary>
        /// Connects to the selected server, sends one ServerToReplicateAdd request and returns the
        /// server's bool answer; a failed connection, an unexpected message version or an exception
        /// all return false.
        /// </summary>
        public bool AddReplicationToServer(ServerData selected, ServerToReplicate newServerToAdd)
        {
            if (selected == null || newServerToAdd == null)
                return false;

            ServerInfo serverInfo = null;
            DuplexChannelFactory<IStreamingServerServiceWCFInterface> wcfChannelFactory = null;
            IStreamingServerServiceWCFInterface client = this.CreateQuickWCFConnection(selected.MachineName, selected.WCFPort, out serverInfo, out wcfChannelFactory);
            try
            {
                bool success = false;
                if (client != null)
                {
                    StreamingServerServiceWCFInterface.WCFCommsMessage response = client.GenericCall(new StreamingServerServiceWCFInterface.WCFCommsMessage((int)GenericCallCommands.ServerToReplicateAdd, WCFCommsMessage.csMessageVersion, ServerToReplicate.ToBytes(newServerToAdd, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));
                    if (response != null && response.MessageVersion == WCFCommsMessage.csMessageVersion)
                    {
                        success = (bool)WCFCommsHelper.ByteArrayToObject(response.Data, typeof(bool));
                    }
                }
                // The connection is closed on both the success path and the exception path, so no
                // quick channel is left open.
                SafeCloseQuickWCFClient(client, wcfChannelFactory);
                return success;
            }
            catch (Exception)
            {
                SafeCloseQuickWCFClient(client, wcfChannelFactory);
            }
            return false;
        }

        /// <summary>
        /// Same flow as AddReplicationToServer, sending ServerToReplicateRemove with the target
        /// serialized as the payload.
        /// </summary>
        public bool RemoveReplicationToServer(ServerData selected, ServerToReplicate serverToRemove)
        {
            if (selected == null || serverToRemove == null)
                return false;

            ServerInfo serverInfo = null;
            DuplexChannelFactory<IStreamingServerServiceWCFInterface> wcfChannelFactory = null;
            IStreamingServerServiceWCFInterface client = this.CreateQuickWCFConnection(selected.MachineName, selected.WCFPort, out serverInfo, out wcfChannelFactory);
            try
            {
                bool success = false;
                if (client != null)
                {
                    StreamingServerServiceWCFInterface.WCFCommsMessage response = client.GenericCall(new StreamingServerServiceWCFInterface.WCFCommsMessage((int)GenericCallCommands.ServerToReplicateRemove, WCFCommsMessage.csMessageVersion, WCFCommsHelper.ObjectToByteArray(serverToRemove, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));
                    if (response != null && response.MessageVersion == WCFCommsMessage.csMessageVersion)
                    {
                        success = (bool)WCFCommsHelper.ByteArrayToObject(response.Data, typeof(bool));
                    }
                }
                SafeCloseQuickWCFClient(client, wcfChannelFactory);
                return success;
            }
            catch (Exception)
            {
                SafeCloseQuickWCFClient(client, wcfChannelFactory);
            }
            return false;
        }

        /// <summary>
        /// Sends the whole servers list to every target in selectedServerData.ServersToReplicateTo,
        /// one connection each, and collects the names of targets that did not confirm.
        /// </summary>
        public bool SyncReplicationServers(ServerData selectedServerData, List<ServerToReplicate> servers, out List<string> failedUpdates)
        {
            failedUpdates = new List<string>();
            if (selectedServerData == null || servers == null)
                return false;

            bool success = true;
            foreach (ServerToReplicate serverToUpdate in selectedServerData.ServersToReplicateTo)
            {
                StreamingServerServiceWCFInterface.IStreamingServerServiceWCFInterface client = null;
                DuplexChannelFactory<IStreamingServerServiceWCFInterface> wcfChannelFactory = null;
                try
                {
                    ServerInfo serverInfo = null;
                    // If the connection cannot be made, the GenericCall below throws and the catch
                    // counts that target as failed.
                    client = this.CreateQuickWCFConnection(serverToUpdate.MachineName, serverToUpdate.WCFPort, out serverInfo, out wcfChannelFactory);
                    bool updated = false;
                    StreamingServerServiceWCFInterface.WCFCommsMessage response = client.GenericCall(new StreamingServerServiceWCFInterface.WCFCommsMessage((int)GenericCallCommands.ServerToReplicateSync, WCFCommsMessage.csMessageVersion, WCFCommsHelper.ObjectToByteArray(servers, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));
                    if (response != null && response.MessageVersion == WCFCommsMessage.csMessageVersion)
                    {
                        updated = (bool)WCFCommsHelper.ByteArrayToObject(response.Data, typeof(bool));
                    }

                    // A false reply or an unexpected message version marks the target as failed
                    // without stopping the loop, so the other targets are still updated.
                    if (!updated)
                    {
                        success = false;
                        failedUpdates.Add(serverToUpdate.ToString());
                    }

                    SafeCloseQuickWCFClient(client, wcfChannelFactory);
                }
                catch (Exception)
                {
                    SafeCloseQuickWCFClient(client, wcfChannelFactory);
                    success = false;
                    failedUpdates.Add(serverToUpdate.ToString());
                }
            }
            // True only when every target confirmed; with no targets the loop does not run and the
            // result is true.
            return success;
        }

        /// <summary>
        /// Replaces the server's stored replication list with the one fetched from that server,
        /// then raises the list-update notification; a failed fetch leaves the stored list
        /// unchanged.
        /// </summary>
        public void RefreshServerReplication(ServerData selectedServerData)
        {
            if (selectedServerData == null)
                return;

            ServerInfo serverInfo = null;
            DuplexChannelFactory<IStreamingServerServiceWCFInterface> wcfChannelFactory = null;
            IStreamingServerServiceWCFInterface client = this.CreateQuickWCFConnection(selectedServerData.MachineName, selectedServerData.WCFPort, out serverInfo, out wcfChannelFactory);
            try
            {
                if (client != null)
                {
                    StreamingServerServiceWCFInterface.WCFCommsMessage response = client.GenericCall(new StreamingServerServiceWCFInterface.WCFCommsMessage((int)enCallTypesGeneric.GetServerToReplicate, WCFCommsMessage.csMessageVersion, new byte[0], Program.LocalSettings.ClientTransport));
                    if (response != null && response.MessageVersion == WCFCommsMessage.csMessageVersion)
                    {
                        List<ServerToReplicate> servers = (List<ServerToReplicate>)WCFCommsHelper.ByteArrayToObject(response.Data, typeof(List<ServerToReplicate>));
                        // The list is cleared and refilled in place rather than swapped, keeping
                        // the same collection object on selectedServerData.
                        selectedServerData.ServersToReplicateTo.Clear();
                        foreach (ServerToReplicate server in servers)
                        {
                            selectedServerData.ServersToReplicateTo.Add(server);
                        }
                        selectedServerData.TriggerServersToReplicateToUpdate();
                    }
                }
            }
            catch (Exception)
            { }
            // The close runs after the try, whether the fetch worked or threw.
            SafeCloseQuickWCFClient(client, wcfChannelFactory);
        }

        /// <summary>
        /// Stores the hand-added servers in the settings and rebuilds them in the server list.
        /// </summary>
        public void UpdateManualServersConfigurationFileAndServersDataSource(List<ServerData> manualServerData)
        {
            // Only machine name, server name and port are copied into the settings; every other
            // field of the entries is left out.
            List<ManuallyAddedServer> servers = new List<ManuallyAddedServer>();
            foreach (ServerData serverData in manualServerData)
            {
                servers.Add(new ManuallyAddedServer() { MachineName = serverData.MachineName, ServerName = serverData.ServerName, WCFPort = serverData.WCFPort });
            }
            Program.LocalSettings.ManuallyAddedServers = servers;
            Program.LocalSettings.Save();

            lock (_serverDataLock)
            {
                // Every manual entry is removed, backwards so the indexes stay valid, and then
                // reloaded from the saved settings, so the list matches what was just stored.
                for (int i = _serverData.Count - 1; i >= 0; i--)
                {
                    if (_serverData[i].ManuallyAdded)
                        _serverData.RemoveAt(i);
                }
                LoadManuallyAddedServers();
                // The reload can replace the entries the combo box was showing, so the current
                // server is selected again.
                serversComboBox.SelectedItem = _selectedServerForConnect;
            }
        }
    }
}
