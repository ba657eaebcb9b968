/*
 * Makes the encoder and connected-player grids filterable from quick-find text boxes while keeping
 * the user's selected row and scroll position. Each text change passes through a throttle: a timer
 * paired with a "triggered mid interval" flag runs the filter at once and at most once more when
 * the timer elapses. The filter methods rebuild a visible binding list from the full list with
 * binding suspended, store the selected item and the first visible row in shared fields, then
 * reselect by reference. The grids' Sorted handlers read the same fields to restore selection and
 * scroll, and the click and arrow-key handlers keep the remembered stream current.
 */
namespace StreamingServerServiceConfigurationToolWCF
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;


	using Melledor.StreamingServer.Comms.WCF;


	public partial class FormMain : Form, StreamingServerServiceWCFInterface.IMyContractCallback, IServerReplicationManipulation, IMainForm
	{
		/// <summary>
		/// Releases the designer's component container only on explicit disposal, not on the
		/// finalizer path, then lets Form release everything else.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Misc. Events

		/// <summary>
		/// When our streams list is sorted, reselect the previously selected stream
		/// </summary>
		private void dataGridViewStreams_Sorted(object sender, EventArgs e)
		{
			if (_selectedStreamForSort != null)
			{
				foreach (object o in this.dataGridViewStreams.Rows)
				{
					DataGridViewRow row = o as DataGridViewRow;
					if (row != null)
					{
						Stream foundStream = row.DataBoundItem as Stream;
						if (_selectedStreamForSort == foundStream)
						{
							row.Selected = true;
							break;
						}
					}
				}
			}
			// The saved value is a row position, not an item, so after sorting the same position
			// is shown rather than the same stream; the range check keeps the setter from throwing
			// when the list has shrunk.
			if (_scrollingIndexForSort > -1 && _scrollingIndexForSort < dataGridViewStreams.Rows.Count)
			{
				dataGridViewStreams.FirstDisplayedScrollingRowIndex = _scrollingIndexForSort;
			}
		}


		/// <summary>
		/// Throttles the encoder filter the same way as the players' one below.
		/// </summary>
		private void txbQuickFindEncoder_TextChangedTriggerChange()
		{
			// While the timer runs, a change is only flagged, so a burst of typing costs one
			// immediate filter plus one trailing filter. For example, typing "a", "b", "c" quickly
			// filters on "a" at once, then once on "abc" when the interval ends.
			if (_encoderQuickSearchUpdate.Enabled)
			{
				_quickEncoderSearchTriggeredMidTimeInterval = true;
			}
			else
			{
				_quickEncoderSearchTriggeredMidTimeInterval = false;

				// The timer starts before filtering so any change made during the filter falls
				// inside the interval.
				_encoderQuickSearchUpdate.Enabled = true;
				txbQuickFindEncoder_TextChanged(null, null);
			}
		}

		private void _encoderQuickSearchUpdate_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			// Disabling first ends the interval; the trailing run below does not restart the
			// timer, so the next change filters immediately again.
			_encoderQuickSearchUpdate.Enabled = false;
			if (_quickEncoderSearchTriggeredMidTimeInterval)
			{
				_quickEncoderSearchTriggeredMidTimeInterval = false;
				txbQuickFindEncoder_TextChanged(null, null);
			}
		}

		/// <summary>
		/// Rebuilds the visible encoders from the full list: empty text keeps every encoder,
		/// otherwise one of the shown text fields must contain the text, ignoring case.
		/// </summary>
		private void txbQuickFindEncoder_TextChanged(object sender, EventArgs e)
		{
			// Re-posts to the thread that owns the form when called from another thread, for
			// example from a timer callback, because the grid and binding lists may only be
			// touched there.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new Del_txbQuickFindEncoder_TextChanged(this.txbQuickFindEncoder_TextChanged), new object[] { sender, e });
				return;
			}

			// Both the search text and each field are lowered, so "ABC" matches "abc"; enum fields
			// are compared through their ToString names.
			string findText = txbQuickFindEncoder.Text.ToLower();

			CurrencyManager cm = (CurrencyManager)this.BindingContext[this.dataGridViewStreams.DataSource];
			// Binding is suspended while the visible list is cleared and refilled so the grid does
			// not react to each single add; ResumeBinding then refreshes it once.
			cm.SuspendBinding();

			// Stored for dataGridViewStreams_Sorted, which restores this first visible row after a
			// sort.
			_scrollingIndexForSort = dataGridViewStreams.FirstDisplayedCell != null ? dataGridViewStreams.FirstDisplayedCell.RowIndex : -1;

			if (this.dataGridViewStreams.SelectedRows.Count > 0)
			{
				_selectedStreamForSort = this.dataGridViewStreams.SelectedRows[0].DataBoundItem as Stream;
			}

			this._bindingSourceStreamsSortableVisibleItems.Clear();

			foreach (Stream stream in this._bindingSourceStreamsSortable)
			{
				if (findText.Length == 0 || stream.Name.ToLower().Contains(findText) || stream.Guid.ToLower().Contains(findText)
					|| stream.EncoderIPAddress.ToLower().Contains(findText) || stream.StreamState.ToString().ToLower().Contains(findText)
					|| stream.EncoderLicenceType.ToString().ToLower().Contains(findText))
				{
					this._bindingSourceStreamsSortableVisibleItems.Add(stream);
				}
			}

			cm.ResumeBinding();

			// Rows are rebuilt when binding resumes, so the previously selected stream is found
			// again by reference and reselected.
			foreach (DataGridViewRow row in this.dataGridViewStreams.Rows)
			{
				if (_selectedStreamForSort == row.DataBoundItem as Stream)
				{
					row.Selected = true;
				}
			}

			if (findText.Length > 0)
			{
				// Moves the panel left from x=34 to x=11 while the cancel button is visible, and
				// back when the search box is empty.
				panel2.Location = new Point(11, 2);
				btnCancelEncoderSearch.Visible = true;
			}
			else
			{
				panel2.Location = new Point(34, 2);
				btnCancelEncoderSearch.Visible = false;
			}
		}

		private void txbQuickFindClient_TextChangedTriggerChange()
		{
			// Same throttle as the encoder search, driven by its own timer and flag.
			if (_clientQuickSearchUpdate.Enabled)
			{
				_quickClientSearchTriggeredMidTimeInterval = true;
			}
			else
			{
				_quickClientSearchTriggeredMidTimeInterval = false;

				_clientQuickSearchUpdate.Enabled = true;
				txbQuickFindClient_TextChanged(null, null);
			}
		}

		private void _clientQuickSearchUpdate_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			_clientQuickSearchUpdate.Enabled = false;
			if (_quickClientSearchTriggeredMidTimeInterval)
			{
				_quickClientSearchTriggeredMidTimeInterval = false;
				txbQuickFindClient_TextChanged(null, null);
			}
		}

		/// <summary>
		/// Rebuilds the visible player list: with empty text every connection is kept, otherwise
		/// any of the tested text fields must contain the lowered text.
		/// </summary>
		private void txbQuickFindClient_TextChanged(object sender, EventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new Del_txbQuickFindClient_TextChanged(this.txbQuickFindClient_TextChanged), new object[] { sender, e });
				return;
			}

			string findText = txbQuickFindClient.Text.ToLower();

			CurrencyManager cm = (CurrencyManager)this.BindingContext[this.dataGridViewConnectedClients.DataSource];
			cm.SuspendBinding();

			if (dataGridViewConnectedClients.FirstDisplayedCell != null)
			{
				_scrollingPlayerForSort = dataGridViewConnectedClients.FirstDisplayedCell.RowIndex;
			}
			else
			{
				_scrollingPlayerForSort = -1;
			}

			// Cleared first so that with no selected row no earlier player is reselected after the
			// rebuild.
			_selectedPlayerForSort = null;
			DataGridViewSelectedRowCollection selectedRows = this.dataGridViewConnectedClients.SelectedRows;
			if (selectedRows.Count > 0)
			{
				_selectedPlayerForSort = selectedRows[0].DataBoundItem as PlayerConnection;
			}

			// Actual Find Text behavior.
			// Clear Our UI Binding
			this._bindingSourcePlayerVisibleItems.Clear();

			foreach (PlayerConnection playerConnection in this._bindingSourcePlayerItems)
			{
				// Each field is tested even after a match; a connection is added once if any test
				// succeeded.
				bool add = false;

				if (findText.Length == 0)
				{
					add = true;
				}


				if (playerConnection.ConnectionTimeDisplay.ToLower().Contains(findText))
				{
					add = true;
				}

				if (playerConnection.StreamName.ToLower().Contains(findText))
				{
					add = true;
				}

				if (playerConnection.User.ToLower().Contains(findText))
				{
					add = true;
				}

				if(playerConnection.ConnectionType.ToString().ToLower().Contains(findText))
				{
					add = true;
				}

				if(playerConnection.RemoteEndPoint.ToLower().Contains(findText))
				{
					add = true;
				}
				
				if(playerConnection.CipherText.ToLower().Contains(findText))
				{
					add = true;
				}

				if (add)
				{
					this._bindingSourcePlayerVisibleItems.Add(playerConnection);
				}

			}

			cm.ResumeBinding();

			foreach (object o in this.dataGridViewConnectedClients.Rows)
			{
				DataGridViewRow row = o as DataGridViewRow;
				if (_selectedPlayerForSort == row.DataBoundItem as PlayerConnection)
				{
					row.Selected = true;
				}

			}

			if (findText.Length > 0)
			{
				panel4.Location = new Point(11, 2);
				btnCancelClientSearch.Visible = true;
			}
			else
			{
				panel4.Location = new Point(34, 2);
				btnCancelClientSearch.Visible = false;
			}


			// Refreshes the summary labels after every filter run.
			SetPlayerConnectionInfo();
		}

		private void SetPlayerConnectionInfo()
		{
			// Marshals to the UI thread because it is reached from the filter, which can itself be
			// re-posted from another thread.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new Del_SetPlayerConnectionInfo(this.SetPlayerConnectionInfo));
				return;
			}


			string original = labelPlayerConnectedInfo.Text;
			string originalStreams = this.labelPlayerConnectedInfoStreams.Text;


			int streaming = 0;

			int mobileVSP = 0;
			int desktopVSP = 0;
			int proxyVSP = 0;
			int rtsp = 0;
			int onvif = 0;
			int webClient = 0;
			int webClientAdvTab = 0;
			int webClientVideo = 0;
			int webClientQuad = 0;

			// Counts over the full player list, not the filtered one, so the labels ignore the
			// search text. Connection types without a case below are not counted, while
			// IsStreaming is counted for every connection whatever its type.
			foreach (PlayerConnection pc in _bindingSourcePlayerItems)
			{

				switch (pc.ConnectionType)
				{
					case Melledor.StreamingServer.Comms.WCF.ConnectionType.Mobile:
						mobileVSP++;
						break;

					case Melledor.StreamingServer.Comms.WCF.ConnectionType.Desktop:
						desktopVSP++;
						break;

					case Melledor.StreamingServer.Comms.WCF.ConnectionType.Proxy:
						proxyVSP++;
						break;

					case Melledor.StreamingServer.Comms.WCF.ConnectionType.RTSP:
						rtsp++;
						break;

					case Melledor.StreamingServer.Comms.WCF.ConnectionType.ONVIF_Proxy:
						onvif++;
						break;

					case Melledor.StreamingServer.Comms.WCF.ConnectionType.WebClient:
						webClient++;
						break;

					case Melledor.StreamingServer.Comms.WCF.ConnectionType.WebClient_AdvancedTab:
						webClientAdvTab++;
						break;

					case Melledor.StreamingServer.Comms.WCF.ConnectionType.WebClient_Video:
						webClientVideo++;
						break;

					case Melledor.StreamingServer.Comms.WCF.ConnectionType.WebClient_Quad:
						webClientQuad++;
						break;
				}


				if (pc.IsStreaming)
				{
					streaming++;
				}

			}

			// The streaming count always appears, even when it is zero.
			string streamsStr = $"Streaming:{streaming}  ";

			if (streamsStr != originalStreams)
			{
				this.labelPlayerConnectedInfoStreams.Text = streamsStr;
			}


			// Only non-zero kinds are appended, in a fixed order, each followed by spaces except
			// the last. For example, 2 desktop and 1 RTSP connection give "Desktop:2   RTSP:1   ".
			string info = "";

			if (desktopVSP > 0)
			{
				info += $"Desktop:{desktopVSP}   ";
			}

			if (mobileVSP > 0)
			{
				info += $"Mobile:{mobileVSP}   ";
			}

			if (proxyVSP > 0)
			{
				info += $"Proxy:{proxyVSP}   ";
			}

			if (rtsp > 0)
			{
				info += $"RTSP:{rtsp}   ";
			}

			if (onvif > 0)
			{
				info += $"ONVIF:{onvif}   ";
			}

			if (webClient > 0)
			{
				info += $"Web:{webClient}   ";
			}

			if (webClientAdvTab > 0)
			{
				info += $"Web Adv:{webClientAdvTab}   ";
			}

			if (webClientVideo > 0)
			{
				info += $"Web Vid:{webClientVideo}   ";
			}

			if (webClientQuad > 0)
			{
				info += $"WebQ:{webClientQuad}";
			}


			// The label is written only when its text changes, so unchanged counts do not reset
			// it.
			if (info != original)
			{
				labelPlayerConnectedInfo.Text = info;
			}

		}

		private void dataGridViewConnectedClients_Sorted(object sender, EventArgs e)
		{
			// Reselects the remembered player by reference after the sort has reordered the rows;
			// the loop stops at the first match.
			if (_selectedPlayerForSort != null)
			{
				foreach (object o in dataGridViewConnectedClients.Rows)
				{
					DataGridViewRow row = o as DataGridViewRow;
					if (row != null)
					{
						PlayerConnection foundPlayer = row.DataBoundItem as PlayerConnection;
						if (_selectedPlayerForSort == foundPlayer)
						{
							row.Selected = true;
							break;
						}
					}
				}
			}
			// Restores the row position saved by the player filter, guarded so a shorter list does
			// not throw.
			if (_scrollingPlayerForSort > -1 && _scrollingPlayerForSort < dataGridViewConnectedClients.Rows.Count)
			{
				dataGridViewConnectedClients.FirstDisplayedScrollingRowIndex = _scrollingPlayerForSort;
			}
		}

		private void btnCancelEncoderSearch_Click(object sender, EventArgs e)
		{
			// Empties the search box and returns focus to it so the user can type a new search
			// straight away.
			this.txbQuickFindEncoder.Text = "";
			this.txbQuickFindEncoder.Focus();
		}

		private void btnCancelClientSearch_Click(object sender, EventArgs e)
		{
			this.txbQuickFindClient.Text = "";
			this.txbQuickFindClient.Focus();
		}

		#endregion

		#region DataGridViews Stuff

		private void dataGridViewStreams_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{

		}

		private void dataGridViewConnectedClients_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{


		}

		#endregion

		#region Connected Admin Tools

		/// <summary>
		/// The lock guards only the field. ShowDialog blocks until the dialog closes. The dialog is
		/// then disposed and the field cleared, so the next click builds a new dialog with the current server.
		/// </summary>
		private void linkConnectedAdminTools_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The selected server is read once, before the lock, and passed to a newly built
			// dialog.
			ServerData selectedServer = _selectedServerForConnect;
			lock (_formVSSClientsLock)
			{
				if (_formVSSClients == null)
				{
					_formVSSClients = new FormVSSClients(_wcfConnections, selectedServer);
					// Setting Owner ties the dialog to this form so it stays above it.
					_formVSSClients.Owner = this;
				}
			}
			_formVSSClients.ShowDialog();

			lock (_formVSSClientsLock)
			{
				_formVSSClients.Dispose();
				_formVSSClients = null;
			}
		}

		#endregion

		private void dataGridViewStreams_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Header clicks report -1 for the row or column, so only clicks on data cells update
			// the remembered stream.
			if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
			{
				_selectedStreamForSort = null;
				DataGridViewSelectedRowCollection selectedRows = this.dataGridViewStreams.SelectedRows;
				if (selectedRows.Count > 0)
				{
					_selectedStreamForSort = selectedRows[0].DataBoundItem as Stream;
				}
			}
		}

		private void dataGridViewStreams_KeyUp(object sender, KeyEventArgs e)
		{
			// Arrow keys move the selection, so the remembered stream is refreshed on key release
			// to follow it into the next sort or filter.
			if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
			{
				_selectedStreamForSort = null;
				DataGridViewSelectedRowCollection selectedRows = this.dataGridViewStreams.SelectedRows;
				if (selectedRows.Count > 0)
				{
					_selectedStreamForSort = selectedRows[0].DataBoundItem as Stream;
				}
			}
		}
	}
}
