/*
 * Main admin window for a streaming server service. It lists known servers, connects to one over a
 * duplex WCF net.tcp channel, logs on with a salted SHA-256 hash, and keeps status and licence
 * data current while showing streams and player connections in two grids. Start-up runs the
 * constructor (bindings, timers, settings, saved servers) and then FormMain_Shown, which restores
 * the last-used server and calls ThreadedConnectWCF. That shows the connecting state and runs
 * ConnectWCF on a worker thread. A local server logs on at once in FinalLogonPhase, a remote one
 * goes through the dialog in LogOnCode, and success reaches ConnectedToWCF, which starts the
 * 30-second keep-alive poll; every failure goes through FailedToConnectWCFProc. The WCF client is
 * shared by the connecting thread and the timer thread under _wcfConnectionLock, and the GUI
 * methods re-post themselves with BeginInvoke when called off the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Threading;
using System.Timers;
using System.ServiceModel;
using System.Drawing;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Reflection;

using StreamingServerServiceWCFInterface;
using Melledor.StreamingServer.Comms.WCF;

using Timer = System.Timers.Timer;

namespace StreamingServerServiceConfigurationToolWCF
{
	public partial class FormMain : Form, IMyContractCallback, StreamingServerServiceConfigurationToolWCF.IServerReplicationManipulation, StreamingServerServiceConfigurationToolWCF.IMainForm
	{
		/// <summary>
		/// Bytes per mebibyte, 1024 × 1024.
		/// </summary>
		const int BYTES_IN_A_MEGABYTE = 1048576;
		/// <summary>
		/// Upper limit that ConnectWCF applies to the binding's buffer size, maximum received
		/// message size and array-length quota; 104857600 is 100 × 1048576.
		/// </summary>
		const int WCF_MAX_BYTES_RECEIVE = 104857600; //1048576 * 100 mb
		/// <summary>
		/// Status text shown until a server is chosen; the constructor puts it in
		/// txtServerConnectionStatus.
		/// </summary>
		const string NO_SERVER_SELECTED = "No Server Selected";
		const string LOCAL_SERVER_IP = "127.0.0.1";
		const string LOCAL_SERVER_NAME = "Local";

		//The LUI with revoke must be this version or above
		private readonly Version LUI_WITH_REVOKE_VERSION = new Version(3, 12, 27);

		//wcf connection stuff
		StreamingServerServiceWCFInterface.IStreamingServerServiceWCFInterface _wcfServiceClient;
		/// <summary>
		/// Built in ConnectWCF with this form as the duplex callback instance; it creates
		/// _wcfServiceClient.
		/// </summary>
		DuplexChannelFactory<StreamingServerServiceWCFInterface.IStreamingServerServiceWCFInterface> _wcfChannelFactory;
		/// <summary>
		/// Guards _wcfServiceClient between the connecting worker thread and the keep-alive timer
		/// thread; ConnectWCF and the keep-alive handler each hold it for their whole run.
		/// </summary>
		object _wcfConnectionLock = new object();

		/// <summary>
		/// Filled by ParseServerInfo from the Salt reply's parameter string; null when that string
		/// is null or empty.
		/// </summary>
		ServerInfo _serverInfo;
		FormStream _formStream;
		FormUsers _formUsers;
		FormAbout _formAbout;
		FormClientLicenses _formClientLicences;
		object _formStreamLock = new object();
		object _formUsersLock = new object();
		/// <summary>
		/// Held whenever _formAbout is updated by the connected and not-connected GUI methods.
		/// </summary>
		object _formAboutLock = new object();


		/// <summary>
		/// Enabled only in ConnectedToWCF. Each tick polls status and licence, and any exception
		/// starts a reconnect. The constant it reads is declared on the next line, which C# allows
		/// for a const.
		/// </summary>
		Timer _wcfCallbackKeepAliveTimer = new Timer(KEEP_ALIVE_CHECK_PERIOD_MS); //30 secs atm
		const int KEEP_ALIVE_CHECK_PERIOD_MS = 1000 * 30;

		string _externalHostName = "";

		int _udpListenPort = 8262;
		UdpClient _udpListener;

		//Cached name of this machine
		string _thisMachineName = "";

		//Version number of the server
		string _serverVersionInfo = "Unknown";

		/// <summary>
		/// Guards _serverData while it is filled from settings or searched for the last-used
		/// server.
		/// </summary>
		private object _serverDataLock = new object();

		//Remote computer that this program is connected to
		ServerData _selectedServerForConnect;

		/// <summary>
		/// Server list bound to serversComboBox; it is sorted by DisplayString after the manual
		/// entries load.
		/// </summary>
		private SortableBindingList<ServerData> _serverData = new SortableBindingList<ServerData>();

		// Timer to check for attached servers
		private System.Timers.Timer _checkServersTimer = new System.Timers.Timer();

		//Contains the list of active broadcast addresses
		private List<UdpClient> _broadcastSockets = new List<UdpClient>();
		/// <summary>
		/// Fires every 2000 ms; its Elapsed handler is wired in the constructor.
		/// </summary>
		private System.Timers.Timer _broadcastTimer = new System.Timers.Timer();

		//Server Version number...
		private System.Version _serverVersion = new System.Version();
		/// <summary>
		/// Version of the executing assembly, read in the constructor.
		/// </summary>
		private System.Version _clientVersion = new System.Version();


		/// <summary>
		/// Last licence received by the keep-alive poll; set back to null whenever the GUI switches
		/// to the not-connected state.
		/// </summary>
		Melledor.StreamingServer.Comms.WCF.ServerLicence _serverLicence;
		/// <summary>
		/// Set once the window has been shown. Until then a combo selection only records the
		/// server, and FormMain_Shown starts the connection.
		/// </summary>
		bool _formLoaded;

		//Cache stream data from server
		SortableBindingList<Melledor.StreamingServer.Comms.WCF.Stream> _bindingSourceStreamsSortable = new SortableBindingList<Melledor.StreamingServer.Comms.WCF.Stream>();
		/// <summary>
		/// The streams grid binds to this visible list, not to the full cache above, while
		/// SetEncoderColumnsVisibleDependantOnData and SetEncoderConnectionInfo scan the full
		/// cache.
		/// </summary>
		SortableBindingList<Melledor.StreamingServer.Comms.WCF.Stream> _bindingSourceStreamsSortableVisibleItems = new SortableBindingList<Melledor.StreamingServer.Comms.WCF.Stream>();

		SortableBindingList<Melledor.StreamingServer.Comms.WCF.PlayerConnection> _bindingSourcePlayerItems = new SortableBindingList<Melledor.StreamingServer.Comms.WCF.PlayerConnection>();
		/// <summary>
		/// Same split for player connections: the full cache and the list the connected-clients
		/// grid binds to.
		/// </summary>
		SortableBindingList<Melledor.StreamingServer.Comms.WCF.PlayerConnection> _bindingSourcePlayerVisibleItems = new SortableBindingList<Melledor.StreamingServer.Comms.WCF.PlayerConnection>();

		/// <summary>
		/// Stays at -1 until a protocol version is known.
		/// </summary>
		int _serverProtocolVersion = -1;

		//Used to remember what item to select for the stream grid
		int _scrollingIndexForSort = -1;
		int _scrollingPlayerForSort = -1;
		Melledor.StreamingServer.Comms.WCF.Stream _selectedStreamForSort;
		Melledor.StreamingServer.Comms.WCF.PlayerConnection _selectedPlayerForSort;

		//Right click stuff
		Melledor.StreamingServer.Comms.WCF.PlayerConnection _contextPlayerConnection;
		Melledor.StreamingServer.Comms.WCF.Stream _contextStreamConnection;

		Timer _encoderQuickSearchUpdate = new System.Timers.Timer(1000.0); //run with any interval as it can cause a flashy effect!
		Timer _clientQuickSearchUpdate = new System.Timers.Timer(1000.0); //run with any interval as it can cause a flashy effect!

		bool _quickEncoderSearchTriggeredMidTimeInterval = false;
		bool _quickClientSearchTriggeredMidTimeInterval = false;

		List<WCFClientConnection> _wcfConnections = new List<WCFClientConnection>();
		FormVSSClients _formVSSClients;
		object _formVSSClientsLock = new object();
		object _formClientLicencesLock = new object();
        /// <summary>
        /// Non-null only while the log-on dialog is open; LogOnCode returns early while it is set,
        /// so a second dialog cannot open on top of the first.
        /// </summary>
        private FormLogOn _frmLogOn;
		object _formServerReplicationLock = new object();
		FormServerReplication _formServerReplication;

		ManualResetEvent _threadEventReset;
        private bool _isReplicationEnabled;
		List<Melledor.StreamingServer.Comms.WCF.ServerToReplicate> _replicationDataForRefresh;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStrip toolStrip;
		private System.Windows.Forms.ToolStripButton toolStripButtonAddStream;
		private System.Windows.Forms.ToolStripButton toolStripButtonEditStream;
		private System.Windows.Forms.ToolStripButton toolStripButtonDeleteStream;
		private System.Windows.Forms.ToolStripButton toolStripButtonUsers;
		private System.Windows.Forms.ToolStripButton toolStripButtonClientLicenses;
		private System.Windows.Forms.ToolStripButton toolStripButtonAbout;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel statusLabelAlertServerConnection;
		private System.Windows.Forms.ToolStripStatusLabel statusLabelAlertServer;
		private System.Windows.Forms.ToolStripStatusLabel statusLabelIComplyConnection;
		private System.Windows.Forms.ToolStripStatusLabel statusLabelIComply;
		private System.Windows.Forms.ContextMenuStrip contextMenuStreams;
		private System.Windows.Forms.ToolStripMenuItem editStreamToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteStreamToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator contextMenuStreamsSep1;
		private System.Windows.Forms.ToolStripMenuItem disconnectToolStripMenuItem;
		private System.Windows.Forms.BindingSource bindingSourceConnectedClients;
		private System.Windows.Forms.BindingSource bindingSourceStreams;
		private System.Windows.Forms.ContextMenuStrip contextMenuConnections;
		private System.Windows.Forms.ToolStripMenuItem disconnectToolStripMenuItem1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLicence;
		private System.Windows.Forms.ToolStripStatusLabel statusLabelLicenceExpires;
		private System.Windows.Forms.Panel panelReplication;
		private System.Windows.Forms.ComboBox serversComboBox;
		private System.Windows.Forms.ToolStripButton toolStripButtonReplication;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusUDPWarning;
		private System.Windows.Forms.ToolStripStatusLabel statusLabelServerReplicationActive;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelStreamCount;
		private System.Windows.Forms.Label labelStreamPorts;
		private System.Windows.Forms.DataGridView dataGridViewConnectedClients;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelPlayerPorts;
		private System.Windows.Forms.DataGridView dataGridViewStreams;
		private System.Windows.Forms.ToolStripButton toolStripButtonOptions;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLicenceExceeded;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelClientServerVersionMissmatch;
		private DataGridViewRecordButtonColumn dataGridViewRecordButtonColumn1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusInvalidServerInstance;
		private System.Windows.Forms.Label txtServerConnectionStatus;
		private System.Windows.Forms.Panel panelConnectionStatus;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem editUsersStripMenuItem;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox txbQuickFindEncoder;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button btnCancelEncoderSearch;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Button btnCancelClientSearch;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.TextBox txbQuickFindClient;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.LinkLabel linkConnectedAdminTools;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnId;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnConnected;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStream;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUser;
		private System.Windows.Forms.DataGridViewTextBoxColumn ConnectionType;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAddress;
		private System.Windows.Forms.DataGridViewImageColumn ColumnEncryption;
		private System.Windows.Forms.DataGridViewImageColumn ColumnStatus;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStreamId;
		private DataGridViewRecordButtonColumn ColumnRecording;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLastConnected;
		private System.Windows.Forms.DataGridViewTextBoxColumn EncoderIPAddress;
		private System.Windows.Forms.DataGridViewImageColumn ColumnEncoderEncryption;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLicenceType;
		private System.Windows.Forms.DataGridViewImageColumn LUI_Licenced;
		private System.Windows.Forms.DataGridViewImageColumn IsPool;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnClients;
		private System.Windows.Forms.Label labelStreamConnectedInfo;
		private System.Windows.Forms.Label labelPlayerConnectedInfo;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.Label labelPlayerConnectedInfoStreams;

		/// <summary>
		/// Builds the window in a fixed order: grid styling, timers, settings load, data bindings,
		/// saved servers, then broadcast sockets. Settings must be loaded before
		/// LoadManuallyAddedServers and the recording column read them.
		/// </summary>
		public FormMain()
		{
			InitializeComponent();

			// Two sorts in a row; the second leaves column 0 as the grid's ascending sort column.
			this.dataGridViewStreams.Sort(this.dataGridViewStreams.Columns[1], System.ComponentModel.ListSortDirection.Ascending);
			this.dataGridViewStreams.Sort(this.dataGridViewStreams.Columns[0], System.ComponentModel.ListSortDirection.Ascending);

			// Double buffering cuts redraw flicker in both grids.
			SetDoubleBuffered(this.dataGridViewStreams, true);
			SetDoubleBuffered(this.dataGridViewConnectedClients, true);


			// The custom header colour only takes effect because EnableHeadersVisualStyles is
			// turned off on the next line.
			this.dataGridViewStreams.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(248, 248, 248);
			this.dataGridViewStreams.EnableHeadersVisualStyles = false;

			this.dataGridViewConnectedClients.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(248, 248, 248);
			this.dataGridViewConnectedClients.EnableHeadersVisualStyles = false;

			//Hide items...
			this.toolStripButtonEditStream.Visible = false;
			this.toolStripButtonDeleteStream.Visible = false;

			// Keeps the button's other margins and sets its right margin to 1 pixel.
			this.toolStripButtonUsers.Margin = new System.Windows.Forms.Padding(this.toolStripButtonUsers.Margin.Left, this.toolStripButtonUsers.Margin.Top, 1, this.toolStripButtonUsers.Margin.Bottom);

			Assembly thisProgram = System.Reflection.Assembly.GetExecutingAssembly();
			_clientVersion = thisProgram.GetName().Version;

			// System.Timers.Timer raises Elapsed on a thread-pool thread when no synchronizing
			// object is set, so these handlers run off the UI thread.
			_encoderQuickSearchUpdate.Elapsed += new ElapsedEventHandler(_encoderQuickSearchUpdate_Elapsed);
			_clientQuickSearchUpdate.Elapsed += new ElapsedEventHandler(_clientQuickSearchUpdate_Elapsed);
			_broadcastTimer.Elapsed += new ElapsedEventHandler(_broadcastTimer_Elapsed);
			_broadcastTimer.Interval = 2000;
			_checkServersTimer.Elapsed += new ElapsedEventHandler(_checkServersTimer_Elapsed);
			_checkServersTimer.Interval = 5000;

			FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(thisProgram.Location);
			txtServerConnectionStatus.Text = NO_SERVER_SELECTED;

			//Load up the settings...
			Program.LocalSettings.Load();


			//Cache the name of this machine..as that does not change
			_thisMachineName = System.Environment.MachineName.Replace(',', ' ');

			// Wired here, but the timer stays disabled until ConnectedToWCF enables it.
			_wcfCallbackKeepAliveTimer.Elapsed += new ElapsedEventHandler(_wcfCallbackKeepAliveTimer_Elapsed);

			// Columns come from the designer, so auto-generation is turned off before the data
			// sources are attached.
			this.dataGridViewConnectedClients.AutoGenerateColumns = false;
			this.dataGridViewStreams.AutoGenerateColumns = false;

			// Each grid goes through a BindingSource to its visible-item list.
			this.bindingSourceConnectedClients.DataSource = _bindingSourcePlayerVisibleItems;
			this.dataGridViewConnectedClients.DataSource = this.bindingSourceConnectedClients;

			this.bindingSourceStreams.DataSource = _bindingSourceStreamsSortableVisibleItems;
			this.dataGridViewStreams.DataSource = this.bindingSourceStreams;

			// The stream cache is still empty here, so this hides the pool and LUI columns, and
			// the next call sets the encoder summary to a single space.
			SetEncoderColumnsVisibleDependantOnData();

			SetEncoderConnectionInfo();

			// Runs both quick-find handlers once with a null sender and null args, so those
			// handlers have to accept nulls.
			txbQuickFindEncoder_TextChanged(null, null);
			txbQuickFindClient_TextChanged(null, null);

			SetupReplicationGui();

			// Saved servers are loaded and sorted before the combo box is bound, so its first
			// binding already holds them in order.
			LoadManuallyAddedServers();

			this.serversComboBox.DataSource = _serverData;

			SetupBroadcastNetworkSockets();
			// Shows or hides the recording button column according to the loaded settings.
			ColumnRecording.Visible = Program.LocalSettings.ShowRecordingButtons;
		}

	

		/// <summary>
		/// DataGridView inherits DoubleBuffered as a protected property of Control, so it is set by
		/// reflection with the Instance and NonPublic binding flags.
		/// </summary>
		public void SetDoubleBuffered(System.Windows.Forms.DataGridView dgv, bool setting)
		{
			dgv.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance |
			  System.Reflection.BindingFlags.NonPublic).SetValue(dgv, setting, null);
		}


		/// <summary>
		/// Runs once the window is visible. It restores the last-used server into the combo box,
		/// optionally fills the left half of the screen, and then marks the form loaded and starts
		/// connecting if a saved server was matched.
		/// </summary>
		private void FormMain_Shown(object sender, EventArgs e)
		{
			UpdateUIBasedOnRecordingLicence();
			SetConnectionToLastConnected();
			if (Program.LocalSettings.ResizeToHalfOfScreenOnStartup)
			{
				ResizeToHalfOfScreen();
			}

			// Set before the connect call, so any later combo selection reconnects at once.
			_formLoaded = true;

			if (_selectedServerForConnect != null)
			{
				ThreadedConnectWCF();
			}
		}

        /// <summary>
        /// Shows the pool and LUI columns only when at least one cached stream needs them. When
        /// called off the UI thread it queues itself with BeginInvoke and returns.
        /// </summary>
        private void SetEncoderColumnsVisibleDependantOnData()
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new Del_SetEncoderColumnsVisibleDependantOnData(SetEncoderColumnsVisibleDependantOnData));
                return;
            }
            bool isAnyPool = false;
            bool isAnyLui = false;
            try
            {
                // The scan stops as soon as both flags are set. A revoked LUI licence still
                // counts, so that column stays visible. Any exception is swallowed, and the flags
                // found up to that point are applied.
                foreach (Melledor.StreamingServer.Comms.WCF.Stream strm in _bindingSourceStreamsSortable)
                {
                    if (strm.IsPoolLicence)
                    {
                        isAnyPool = true;
                    }
                    if (strm.LUI_Licenced || strm.LUI_LicenceRevoked)
                    {
                        isAnyLui = true;
                    }
                    if (isAnyPool && isAnyLui)
                    {
                        break;
                    }
                }

            }
            catch (Exception)
            {
            }
            this.IsPool.Visible = isAnyPool;
            this.LUI_Licenced.Visible = isAnyLui;
        }

        /// <summary>
        /// Counts streams whose input is connected, per encoder licence type, and writes the counts
        /// to labelStreamConnectedInfo. Example: two Any, one Linux, one pooled Mobile and one
        /// non-pooled WindowsWPF stream give " Any:2  Lin:1  Mob:2".
        /// </summary>
        private void SetEncoderConnectionInfo()
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new Del_SetEncoderConnectionInfo(SetEncoderConnectionInfo));
                return;
            }
            // Cleared first, so an exception during the scan leaves the label empty.
            this.labelStreamConnectedInfo.Text = "";
            int anyCount = 0;
            int windowsCount = 0;
            int linuxCount = 0;
            int exactCount = 0;
            int poolCount = 0;
            try
            {
                foreach (Melledor.StreamingServer.Comms.WCF.Stream strm in _bindingSourceStreamsSortable)
                {
                    //ok if the stream is inactive as the encoder should still encode
                    if (strm.StreamState == StreamState.ConnectedInput)
                    {
                        // Any, Linux and WindowsSplitEncoder each have their own counter; licence
                        // types not listed are not counted.
                        switch (strm.EncoderLicenceType)
                        {
                            case EncoderLicenceType.Any:
                                anyCount++;
                                break;
                            case EncoderLicenceType.WindowsWPF:
                            case EncoderLicenceType.Mobile:
                                if (strm.IsPoolLicence)
                                {
                                    poolCount++;
                                }
                                else
                                {
                                    exactCount++;
                                }
                                break;
                            case EncoderLicenceType.Linux:
                                linuxCount++;
                                break;
                            case EncoderLicenceType.WindowsSplitEncoder:
                                windowsCount++;
                                break;
                        }
                    }

                }
                // Starts with a space, so with no connected streams the label shows just that
                // space.
                string info = " ";
                if (anyCount > 0)
                {
                    info += $"Any:{anyCount.ToString()}  ";
                }
                if (windowsCount > 0)
                {
                    info += $"Win:{windowsCount.ToString()}  ";
                }
                if (linuxCount > 0)
                {
                    info += $"Lin:{linuxCount.ToString()}  ";
                }
                // Pooled and non-pooled WindowsWPF and Mobile streams are merged into one Mob
                // figure.
                if (exactCount > 0 || poolCount > 0)
                {
                    info += $"Mob:{(exactCount + poolCount).ToString()}";
                }
                this.labelStreamConnectedInfo.Text = info;
            }
            catch (Exception)
            {
            }

        }


        /// <summary>
        /// Moves the window to the top-left of its current screen's working area and sizes it to
        /// half the width and the full height, so the taskbar stays uncovered.
        /// </summary>
        private void ResizeToHalfOfScreen()
        {
            Screen screen = Screen.FromControl(this);
            this.Location = screen.WorkingArea.Location;
            this.Size = new Size(screen.WorkingArea.Width / 2, screen.WorkingArea.Height);
        }


        /// <summary>
        /// Finds the server saved by StoreLastValidConnection, matching both machine name and WCF
        /// port, and selects it in the combo box. If nothing matches, _selectedServerForConnect
        /// keeps its value. The combo item is found by reference, which works because the combo box
        /// is bound to the same _serverData objects.
        /// </summary>
        void SetConnectionToLastConnected()
        {
            lock (_serverDataLock)
            {
                foreach (ServerData serverData in _serverData)
                {
                    if (serverData.MachineName == Program.LocalSettings.LastConnectedWCFMachineName && serverData.WCFPort == Program.LocalSettings.LastConnectedWCFPort)
                    {
                        _selectedServerForConnect = serverData;
                        for (int i = 0; i < serversComboBox.Items.Count; i++)
                        {
                            ServerData data = serversComboBox.Items[i] as ServerData;
                            if ((data != null) && (data == this._selectedServerForConnect))
                            {
                                serversComboBox.SelectedIndex = i;
                                break;
                            }
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Takes the chosen server and, once the window has been shown, connects to it.
        /// </summary>
        private void serversComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ServerData selected = serversComboBox.SelectedItem as ServerData;
            if (selected == null)
                return;

            _selectedServerForConnect = selected;
            if (_formLoaded)
                ReconnectToService();
        }

        /// <summary>
        /// Adds each server saved in settings to _serverData and then sorts the list by
        /// DisplayString. An entry for this machine gets an empty display prefix, and each entry
        /// ends up with ManuallyAdded set. Any exception is swallowed, which leaves the entries
        /// added so far, unsorted, and the form still opens.
        /// </summary>
        void LoadManuallyAddedServers()
        {
            try
            {
                lock (_serverDataLock)
                {
                    // Commas become spaces, as for _thisMachineName, so the names compare the same
                    // way.
                    string thisMachineName = System.Environment.MachineName.Replace(',', ' ');
                    List<ManuallyAddedServer> serversFromSettings = Program.LocalSettings.ManuallyAddedServers;
                    if (serversFromSettings != null)
                    {
                        foreach (ManuallyAddedServer server in serversFromSettings)
                        {
                            ServerData toAdd = new ServerData(server.MachineName, server.ServerName, "", server.WCFPort);
                            //Put a marker in the display string to show its connected locally...
                            if (server.MachineName == thisMachineName)
                            {
                                toAdd.ManualConnectionDisplayPrefix = "";
                            }
                            else
                            {
                                toAdd.ManuallyAdded = true;
                            }

                            toAdd.ManuallyAdded = true;

                            _serverData.Add(toAdd);
                        }
                    }
                    _serverData.Sort("DisplayString", System.ComponentModel.ListSortDirection.Ascending);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Keep-alive poll on a timer thread. Under _wcfConnectionLock it requests StatusData and
        /// then ServerLicence, each at message version 1 with an empty payload, and passes both to
        /// SetGUIStatusData. A null reply or one with another version is ignored until the next
        /// tick.
        /// </summary>
        void _wcfCallbackKeepAliveTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                lock (_wcfConnectionLock)
                {
                    // No client has been built yet, or it has been torn down, so this tick does
                    // nothing.
                    if (_wcfServiceClient == null)
                    {
                        return;
                    }
                    WCFCommsMessage msg = _wcfServiceClient.GenericCall(new WCFCommsMessage((int)WCFCommands.StatusData, 1, new byte[0], Program.LocalSettings.ClientTransport));
                    if (msg != null && msg.MessageVersion == 1)
                    {
                        Melledor.StreamingServer.Comms.WCF.StatusData statusData = Melledor.StreamingServer.Comms.WCF.StatusData.FromBytes(msg.Data);

                        WCFCommsMessage serverLicenceMsg = _wcfServiceClient.GenericCall(new WCFCommsMessage((int)WCFCommands.ServerLicence, 1, new byte[0], Program.LocalSettings.ClientTransport));
                        if (serverLicenceMsg != null && serverLicenceMsg.MessageVersion == 1)
                        {
                            _serverLicence = Melledor.StreamingServer.Comms.WCF.ServerLicence.FromBytes(serverLicenceMsg.Data);

                            //For support with older builds that didnt have the ServerInstanceOkay flag added when licence time was extended.
                            if (_serverLicence != null)
                            {
                                if (_serverLicence.ServerInstance == 0)
                                {
                                    _serverLicence.ServerInstance = 1;
                                    _serverLicence.ServerInstanceOkay = true;
                                }
                            }

                            SetGUIStatusData(statusData, _serverLicence);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The catch is outside the lock block, so the reconnect starts after
                // _wcfConnectionLock has been released.
                ReconnectToService();
            }
        }

        /// <summary>
        /// Switches the window to the disconnected state: clears the About form's server details,
        /// shows the given error or a default message with a cross icon, disables the stream, user,
        /// licence and replication controls, hides the connection-only labels, and drops the
        /// licence and server version. Off the UI thread it re-posts itself with BeginInvoke.
        /// </summary>
        void SetGUIItemsNotConnected(string connectionError = "")
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new Action(() => { SetGUIItemsNotConnected(connectionError); }));
                return;
            }

            lock (_formAboutLock)
            {
                if (_formAbout != null)
                {
                    _formAbout.SetServerIPPortAndName("");
                    _formAbout.SetWCFClient(null, null);
                    _formAbout.SetServerVersion(_serverVersionInfo);
                }
            }


            // An empty error string selects the default text, so callers pass a message only when
            // they have a specific reason.
            if (connectionError.Length > 0)
            {
                txtServerConnectionStatus.Text = connectionError;
            }
            else
            {
                txtServerConnectionStatus.Text = "Not Connected To Service";
            }

            panelConnectionStatus.BackgroundImage = global::StreamingServerServiceConfigurationToolWCF.Properties.Resources.cross;

            this.toolStripStatusLicence.Visible = false;
            this.toolStripButtonAddStream.Enabled = false;
            this.toolStripButtonUsers.Enabled = false;
            this.toolStripButtonClientLicenses.Enabled = false;

            this.contextMenuStreams.Enabled = false;

            this.contextMenuConnections.Enabled = false;

            this.toolStripButtonReplication.Enabled = false;

            this.statusLabelServerReplicationActive.Visible = false;
            this.toolStripStatusLabelClientServerVersionMissmatch.Visible = false;
            this.toolStripStatusInvalidServerInstance.Visible = false;

            this.linkConnectedAdminTools.Visible = false;

            this.labelStreamConnectedInfo.Text = "";
            this.labelPlayerConnectedInfo.Text = "";
            this.labelPlayerConnectedInfoStreams.Text = "";

            // Cleared so licence data from the last server is not reused after a disconnect.
            this._serverLicence = null;
            _serverVersionInfo = "Unknown";

            UpdateUIBasedOnRecordingLicence();
        }

        /// <summary>
        /// Switches the window to the connected state. Add stream, users and client licences stay
        /// disabled here; SetToolStripButtonsEnabled, which ConnectedToWCF calls next, enables them
        /// for a valid licence. Both queue with BeginInvoke when off the UI thread, so they run in
        /// call order.
        /// </summary>
        void SetGUIItemsConnected()
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new Action(() => { SetGUIItemsConnected(); }));
                return;
            }

            lock (_formAboutLock)
            {
                if (_formAbout != null)
                {
                    if (_selectedServerForConnect != null)
                    {
                        _formAbout.SetServerIPPortAndName(_selectedServerForConnect.ToString());
                    }
                    else
                    {
                        _formAbout.SetServerIPPortAndName("");
                    }
                    _formAbout.SetWCFClient(_wcfServiceClient, _selectedServerForConnect);
                    _formAbout.SetServerVersion(_serverVersionInfo);
                }
            }

            if (_selectedServerForConnect != null)
            {
                txtServerConnectionStatus.Text = "Connected";
            }
            else
            {
                txtServerConnectionStatus.Text = "Error - invalid server selected as current";
            }

            panelConnectionStatus.BackgroundImage = global::StreamingServerServiceConfigurationToolWCF.Properties.Resources.tick;

            this.toolStripButtonAddStream.Enabled = false;
            this.toolStripButtonUsers.Enabled = false;
            this.toolStripButtonClientLicenses.Enabled = false;

            this.contextMenuStreams.Enabled = true;
            this.contextMenuConnections.Enabled = true;

            this.toolStripButtonReplication.Enabled = true;
        }

        /// <summary>
        /// Shows the connecting state on the UI thread and then runs ConnectWCF on a new thread, so
        /// the blocking open and log-on calls do not freeze the window.
        /// </summary>
        void ThreadedConnectWCF()
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new Del_ThreadedConnectWCF(ThreadedConnectWCF));
                return;
            }

            // Goes through the not-connected path first, which also disables the controls for the
            // whole attempt.
            SetGUIItemsNotConnected("Connecting to server..."); //good place to tidy up!

            Thread connThread = new Thread(() =>
            {
                ConnectWCF();
            });
            connThread.Start();
        }

        /// <summary>
        /// Opens a duplex net.tcp channel to the selected server with this form as the callback
        /// object, reads the salt and server info, then logs on. A connection from this machine to
        /// itself logs on at once with empty credentials, while other machines get the log-on
        /// dialog. Every failure ends in FailedToConnectWCFProc, and EndpointNotFoundException is
        /// reported as "Cannot resolve". Holding _wcfConnectionLock throughout keeps the keep-alive
        /// handler from using a half-built client.
        /// </summary>
        internal void ConnectWCF()
        {
            StreamingServerServiceWCFInterface.SaltInfo saltInfo;

            lock (_wcfConnectionLock)
            {
                if (_selectedServerForConnect == null)
                {
                    FailedToConnectWCFProc();
                    return;
                }

                try
                {
                    MyNetTcpBinding netTcpBinding = new MyNetTcpBinding();
                    // Transport security is turned off; log-on sends the salted hash from
                    // GenerateSecureRawBytesFromUserNamePassword rather than the password itself.
                    netTcpBinding.Security.Mode = SecurityMode.None;
                    netTcpBinding.SetConnectionTimeOut(Program.LocalSettings.GeneralConnectionTimeOut);
                    netTcpBinding.MaxBufferSize = WCF_MAX_BYTES_RECEIVE;
                    netTcpBinding.MaxReceivedMessageSize = WCF_MAX_BYTES_RECEIVE;
                    netTcpBinding.ReaderQuotas.MaxArrayLength = WCF_MAX_BYTES_RECEIVE;
                    // The setting is in seconds: a value of 10 gives 10-second open, receive,
                    // close and send timeouts.
                    netTcpBinding.OpenTimeout = new TimeSpan(0, 0, Program.LocalSettings.GeneralConnectionTimeOut);
                    netTcpBinding.ReceiveTimeout = new TimeSpan(0, 0, Program.LocalSettings.GeneralConnectionTimeOut);
                    netTcpBinding.CloseTimeout = new TimeSpan(0, 0, Program.LocalSettings.GeneralConnectionTimeOut);
                    netTcpBinding.SendTimeout = new TimeSpan(0, 0, Program.LocalSettings.GeneralConnectionTimeOut);

                    string wcfConnectionAddress = "";
                    if (_selectedServerForConnect != null)
                    {
                        // A server with a known endpoint is reached by its IP address, otherwise
                        // by its machine name.
                        if (_selectedServerForConnect.EP == null)
                        {
                            wcfConnectionAddress = HelperFunctions.GenerateWCFConnectionAddressForSSS(_selectedServerForConnect.MachineName, _selectedServerForConnect.WCFPort);
                        }
                        else
                        {
                            wcfConnectionAddress = HelperFunctions.GenerateWCFConnectionAddressForSSS(_selectedServerForConnect.EP.Address.ToString(), _selectedServerForConnect.WCFPort);
                        }
                    }
                    EndpointAddress remoteAddress = new EndpointAddress(wcfConnectionAddress);

                    _wcfChannelFactory = new DuplexChannelFactory<StreamingServerServiceWCFInterface.IStreamingServerServiceWCFInterface>(this, netTcpBinding, remoteAddress);
                    _wcfServiceClient = _wcfChannelFactory.CreateChannel();

                    //attempts to quickly close if the port is closed and will timeout
                    IAsyncResult openResult = ((IClientChannel)_wcfServiceClient).BeginOpen(null, null);
                    // The same setting is converted to milliseconds here (10 becomes 10000).
                    // Running out of time counts as a failed connection.
                    if (!openResult.AsyncWaitHandle.WaitOne(Program.LocalSettings.GeneralConnectionTimeOut * 1000, true))
                    {
                        FailedToConnectWCFProc();
                        return;
                    }
                    ((IClientChannel)_wcfServiceClient).EndOpen(openResult);

                    // Case-insensitive comparison; equal names mean the tool is running on the
                    // server machine itself.
                    bool machineNamesActuallyDifferent = (_thisMachineName.ToLower() != _selectedServerForConnect.MachineName.ToLower());

                    saltInfo = _wcfServiceClient.Salt();
                    // A malformed version in the parameters throws and ends in the generic failure
                    // path.
                    _serverInfo = ParseServerInfo(saltInfo.Params);

                    if (!machineNamesActuallyDifferent)
                    {
                        //Final logon phase straight away if this machine connecting to itself...
                        FinalLogonPhase("", "", saltInfo);
                    }
                    else
                    {
                        //Show logon screen if external machine..
                        Thread logOnThread = new Thread(() =>
                        {
                            // LogOnCode re-posts itself to the UI thread at once, so the dialog
                            // runs there and not on this worker.
                            LogOnCode(this._selectedServerForConnect.MachineName, this._selectedServerForConnect.WCFPort, saltInfo);
                        });

                        logOnThread.Start();
                    }
                }
                catch (EndpointNotFoundException)
                {
                    FailedToConnectWCFProc("Cannot resolve");
                    //Server not running
                }
                catch (Exception )
                {
                    FailedToConnectWCFProc();
                    //Server not running
                }
            }
        }

        /// <summary>
        /// Reads a comma-separated parameter string whose first field is a version, so "3.12.27,x"
        /// gives version 3.12.27; later fields are ignored. Null or empty input returns null, and a
        /// first field that Version.Parse rejects throws.
        /// </summary>
        ServerInfo ParseServerInfo(string param)
        {
            if ((param == null) || (param == String.Empty))
            {
                return null;
            }
            Version version = new Version();
            string[] parts = param.Split(new char[]
            {
                ','
            });
            if (parts.Length < 0)
            {
                return null;
            }
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i];
                if (i == 0)
                {
                    version = Version.Parse(part);
                }
            }
            return new ServerInfo(version);
        }

        /// <summary>
        /// Hashes the credentials with the server's salt and sends them. On rejection it reports
        /// bad credentials only when a user name was entered, so the local empty-credential path
        /// fails without a message box, and then tears the connection down.
        /// </summary>
        void FinalLogonPhase(string username, string password, StreamingServerServiceWCFInterface.SaltInfo saltInfo)
        {
            byte[] bytes = GenerateSecureRawBytesFromUserNamePassword(username, password, saltInfo.Salt, true);

            if (!_wcfServiceClient.LogOn(bytes))
            {
                if (username.Length > 0)
                {
                    MessageBox.Show("Invalid Username / Password", "Log on", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                FailedToConnectWCFProc();
                return;
            }

            //This should always be the last part of the logon process...
            //So that a fault during login phases etc are not handled
            ((ICommunicationObject)_wcfServiceClient).Faulted += new EventHandler(FormMain_Faulted);
            ConnectedToWCF();
        }

        /// <summary>
        /// One byte, 1 for the main connection and 0 for a quick one, followed by SHA-256 over the
        /// salt, the user name, a zero byte and the password (UTF-8).
        /// </summary>
        byte[] GenerateSecureRawBytesFromUserNamePassword(string userName, string password, byte[] salt, bool isMainConnection)
        {
            byte[] user = System.Text.Encoding.UTF8.GetBytes(userName);
            byte[] pass = System.Text.Encoding.UTF8.GetBytes(password);
            // The separator byte after the user name needs no write, because a new byte array
            // starts zeroed. Example: a 16-byte salt, user "bob" and password "pw" give 16 + 3 + 1
            // + 2 = 22 input bytes and a 33-byte result (one flag byte plus the 32-byte hash).
            // Empty names hash the salt plus that single zero byte.
            byte[] data = new byte[salt.Length + user.Length + 1 + pass.Length];
            salt.CopyTo(data, 0);
            user.CopyTo(data, salt.Length);
            pass.CopyTo(data, salt.Length + user.Length + 1);

            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(data);
                byte[] result = new byte[hash.Length + 1];
                result[0] = (byte)(isMainConnection ? 1 : 0);
                hash.CopyTo(result, 1);
                return result;
            }
        }

        /// <summary>
        /// Runs the log-on dialog on the UI thread and passes the entered credentials to
        /// FinalLogonPhase. Cancelling shows "Connection aborted" and closes the connection. An
        /// exception puts its message in the status text before the failure path runs.
        /// </summary>
        void LogOnCode(string machineName, int wcfPort, StreamingServerServiceWCFInterface.SaltInfo saltInfo)
        {

            if (this.InvokeRequired)
            {
                BeginInvoke(new Del_LogOnCode(LogOnCode), new object[] { machineName, wcfPort, saltInfo });
                return;
            }

            try
            {
                //ensure that we can only run 1 at a time
                if (_frmLogOn != null)
                {
                    return;
                }

                _frmLogOn = new FormLogOn(machineName, wcfPort, Program.LocalSettings);

                _frmLogOn.Owner = this;

                // ShowDialog blocks until the dialog closes, and any result other than OK is
                // treated as a cancel.
                if (_frmLogOn.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    _frmLogOn.Dispose();
                    _frmLogOn = null;
                    this.txtServerConnectionStatus.Text = "Connection aborted";
                    this.panelConnectionStatus.BackgroundImage = global::StreamingServerServiceConfigurationToolWCF.Properties.Resources.cross;
                    // Lets the status text and icon repaint before the connection is torn down.
                    System.Windows.Forms.Application.DoEvents();
                    FailedToConnectWCFProc("Connection aborted");
                    return;
                }

                //get username and password info from the logon dlg..
                string username = _frmLogOn.UserName;
                string password = _frmLogOn.Password;

                // The dialog is disposed and the field cleared on both paths, so the next attempt
                // can open a new dialog.
                _frmLogOn.Dispose();
                _frmLogOn = null;
                FinalLogonPhase(username, password, saltInfo);
            }
            catch (Exception ex)
            {
                txtServerConnectionStatus.Text = ex.Message;
                this.panelConnectionStatus.BackgroundImage = global::StreamingServerServiceConfigurationToolWCF.Properties.Resources.cross;
                FailedToConnectWCFProc();
            }

        }

        /// <summary>
        /// Shared failure path: closes the channel first, then updates the GUI with the given
        /// error.
        /// </summary>
        void FailedToConnectWCFProc(string connectionError = "")
        {
            CloseWCFConnection();
            SetGUIItemsNotConnected(connectionError);
        }

        /// <summary>
        /// The order matters. The GUI shows connected, the server is saved for the next start, the
        /// licence-gated buttons are set, the initial data is fetched, and only then does the
        /// keep-alive poll start.
        /// </summary>
        void ConnectedToWCF()
        {
            SetGUIItemsConnected();
            StoreLastValidConnection();
            SetToolStripButtonsEnabled(IsValidLicence());
            GetInitialInformationFromServiceViaWCF();
            _wcfCallbackKeepAliveTimer.Enabled = true; //also triggers the connection process...
        }

        /// <summary>
        /// Saves the machine name and port that SetConnectionToLastConnected matches on at the next
        /// start.
        /// </summary>
        void StoreLastValidConnection()
        {
            if (_selectedServerForConnect != null)
            {
                Program.LocalSettings.LastConnectedWCFMachineName = this._selectedServerForConnect.MachineName;
                Program.LocalSettings.LastConnectedWCFPort = this._selectedServerForConnect.WCFPort;
                Program.LocalSettings.Save();
            }
        }

        /// <summary>
        /// Enables the add-stream, users and client-licence buttons only for a valid licence, and
        /// shows the licence warning otherwise.
        /// </summary>
        void SetToolStripButtonsEnabled(bool licenceValid)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new Action(() => { SetToolStripButtonsEnabled(licenceValid); }));
                return;
            }

            this.toolStripStatusLicence.Visible = !licenceValid;
            this.toolStripButtonAddStream.Enabled = licenceValid;
            this.toolStripButtonUsers.Enabled = licenceValid;
            this.toolStripButtonClientLicenses.Enabled = licenceValid;
        }



    }
}
