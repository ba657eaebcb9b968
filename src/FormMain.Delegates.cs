/*
 * Declares private delegate types for the main form, one per method or handler shape it needs to
 * wrap. They range from parameterless calls to ones taking sender and event arguments, a
 * connection list, logon details, or a UDP string with its sender endpoint.
 */
namespace StreamingServerServiceConfigurationToolWCF
{
	using StreamingServerServiceWCFInterface;
	using System;
	using System.Collections.Generic;
	using System.Net;
	using System.Timers;

	public partial class FormMain : System.Windows.Forms.Form, IMyContractCallback, IServerReplicationManipulation, IMainForm
	{
		private delegate void Del_SetEncoderColumnsVisibleDependantOnData();
		private delegate void Del_SetPlayerConnectionInfo();
		private delegate void Del_SetEncoderConnectionInfo();
		private delegate void Del_ResizeToHalfOfScreen();
		/// <summary>
		/// Same shape as a System.Timers Elapsed handler, taking the event sender and elapsed
		/// arguments.
		/// </summary>
		private delegate void Del_checkServersTimer_Elapsed(object sender, ElapsedEventArgs e);
		private delegate void Del_WcfClientsChanged(List<string> connections);
		private delegate void DelInvokeReconnectToService();
		private delegate void Del_LogOnCode(string machineName, int wcfPort, SaltInfo saltInfo);
		private delegate void Del_ThreadedConnectWCF();
		private delegate void Del_txbQuickFindEncoder_TextChanged(object sender, EventArgs e);
		private delegate void Del_txbQuickFindClient_TextChanged(object sender, EventArgs e);
		private delegate void DelParseStringForReplicationItem(string dataFromUDP, IPEndPoint ep);
		private delegate void DelSetupReplicationGui();
	}
}
