/*
 * Edits one mobile-client configuration held as an XML string, and can push either the edited or a
 * default configuration to users chosen from the service. The constructor stores the XML, binds
 * the server grid to _clientServers and calls UpdateUIFromData, which parses the XML through a
 * helper object and fills the checkboxes, combo boxes, colour swatch and server list. Server edits
 * change only _clientServers and UI edits change only the controls. The XML string is rebuilt only
 * by UpdateFromUIToXmlString, which runs on OK and before copying to all clients, or is replaced
 * by a reset. Callers read the result through MobileApplictionConfigXml once the dialog returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;

namespace StreamingServerServiceConfigurationToolWCF
{
    /// <summary>
    /// Modal dialog: the designer sets AcceptButton to btnOK and CancelButton to btnCancel.
    /// btnCancel carries DialogResult.Cancel, so it closes the form without rebuilding the XML.
    /// </summary>
    public class FormEditMobileClientConfig : System.Windows.Forms.Form
    {
        /// <summary>
        /// Used only by the reset-all and copy-to-all handlers. Each request goes through
        /// GenericCall, and a reply counts only when its MessageVersion echoes the version that was
        /// sent.
        /// </summary>
        private StreamingServerServiceWCFInterface.IStreamingServerServiceWCFInterface _wcfServiceClient;

        public FormEditMobileClientConfig(string mobileApplictionConfigXml, StreamingServerServiceWCFInterface.IStreamingServerServiceWCFInterface wcfServiceClient)
        {
            InitializeComponent();
            _mobileApplictionConfigXml = mobileApplictionConfigXml;
            _wcfServiceClient = wcfServiceClient;
            // Binding comes before UpdateUIFromData so the grid shows the servers added there.
            // BindingList raises change events, so Add, Clear, RemoveAt and indexer sets repaint
            // the grid.
            dataServers.DataSource = _clientServers;
            // Called directly with null arguments because the handler ignores them. It applies the
            // enabled state that matches chkDeprecated's initial, unchecked state.
            chkDeprecated_CheckedChanged(null, null);
            UpdateUIFromData();            
        }

        /// <summary>
        /// Parses the current XML afresh on every call. The constructor and both reset paths use
        /// it, and the reset-client path first sets the string to empty.
        /// </summary>
        private void UpdateUIFromData()
        {
          Melledor.StreamingServer.Common.MobileClientConfigHelper helper = new Melledor.StreamingServer.Common.MobileClientConfigHelper();
          helper.ImportConfigFromXml(_mobileApplictionConfigXml);
          chkPauseAndZoom.Checked = helper.PauseButton;
          chkProfileChange.Checked = helper.ProfileChange;
          chkProfileDecrement.Checked = helper.ProfileDecrement;
          chkProfileProgressiveChanges.Checked = helper.ProfileProgressiveChanges;
          chkShowBandwidth.Checked = helper.ShowBandwidth;
          // Both combo lists are cleared before refilling, so repeated resets do not duplicate
          // entries. Layout is stored as a plain index into these three items.
          cmbLayout.Items.Clear();
          cmbLayout.Items.Add(new UIComboItem(0, "Landscape"));
          cmbLayout.Items.Add(new UIComboItem(1, "Landscape - Left Handed"));
          cmbLayout.Items.Add(new UIComboItem(2, "Portrait"));
          // An out-of-range stored value falls back to the first item. For example, Layout 5 or -1
          // selects index 0, "Landscape".
          if (helper.Layout > -1 && helper.Layout < cmbLayout.Items.Count)
          {
            cmbLayout.SelectedIndex = helper.Layout;
          }
          else
          {
            cmbLayout.SelectedIndex = 0;
          }

          // Unlike Layout, the lock duration is matched by Value rather than by position: "Never"
          // sits at index 4 but carries Value -1.
          cmbPtzLockDuration.Items.Clear();
          cmbPtzLockDuration.Items.Add(new UIComboItem(0, "10 Seconds"));
          cmbPtzLockDuration.Items.Add(new UIComboItem(1, "30 Seconds"));
          cmbPtzLockDuration.Items.Add(new UIComboItem(2, "1 Minute"));
          cmbPtzLockDuration.Items.Add(new UIComboItem(3, "3 Minutes"));
          cmbPtzLockDuration.Items.Add(new UIComboItem(-1, "Never"));
          // Stops at the first item whose Value equals the stored duration. If none matches, this
          // loop selects nothing.
          foreach (object o in this.cmbPtzLockDuration.Items)
          {
            UIComboItem item = o as UIComboItem;
            if (item.Value == helper.PtzLockDuration)
            {
              cmbPtzLockDuration.SelectedItem = item;
              break;
            }
          }

          // Copies all four channels, alpha included, into a System.Drawing.Color. From here to
          // save, the swatch's BackColor is the only place the colour is held.
          Color c = Color.FromArgb(helper.Themecolour.A, helper.Themecolour.R, helper.Themecolour.G, helper.Themecolour.B);
          panelThemeSwatch.BackColor = c;

          chkPTTPressAndHold.Checked = helper.PTTPressandHold;
          _defaultServerIndex = helper.DefaultServer;
          // Clearing first makes a reset replace the list rather than append to it. The entries
          // are the helper's own ClientServer objects, which EditClientServer later changes in
          // place.
          _clientServers.Clear();
          for (int i = 0; i < helper.Servers.ServerList.Count; i++)
          {
            Melledor.StreamingServer.Common.ClientServer clientServer = helper.Servers.ServerList[i];
            _clientServers.Add(clientServer);
          }

          chkPTZProtectionPermission.Checked = helper.PtzProtectionPermission;
          chkPauseAndZoomPermission.Checked = helper.PauseAndZoomPermission;
          chkShowBandwidthPermission.Checked = helper.ShowBandwidthPermission;
          chkPttPressAndHoldPermission.Checked = helper.PttPressAndHoldPermission;

          chkShowRecording.Checked = helper.ShowRecordButton;
        }
        
        
         /// <summary>
         /// Holds the constructor's XML until OK, copy-to-all, reset or reset-all replaces it.
         /// </summary>
         private string _mobileApplictionConfigXml = "";
         /// <summary>
         /// Read by the caller after ShowDialog. After a cancel it still returns any replacement
         /// made by Reset (an empty string), Reset All (the default XML) or Copy To All (the form's
         /// settings).
         /// </summary>
         public string MobileApplictionConfigXml
         {
             get
             {
                 return _mobileApplictionConfigXml;
             }
         }

        private void btnCancel_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// btnOK has no DialogResult in the designer, so setting it here is what closes the modal
        /// form, after the XML has been rebuilt.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
          UpdateFromUIToXmlString();
          this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Starts from a helper loaded with the current XML, then overwrites the values the form
        /// edits and regenerates the string.
        /// </summary>
        private void UpdateFromUIToXmlString()
        {
          Melledor.StreamingServer.Common.MobileClientConfigHelper helper = new Melledor.StreamingServer.Common.MobileClientConfigHelper();
          helper.ImportConfigFromXml(_mobileApplictionConfigXml);


          UIComboItem selectedChoice = cmbPtzLockDuration.SelectedItem as UIComboItem;

          helper.PauseButton = chkPauseAndZoom.Checked;
          helper.ProfileChange = chkProfileChange.Checked;
          helper.ProfileDecrement = chkProfileDecrement.Checked;
          helper.ProfileProgressiveChanges = chkProfileProgressiveChanges.Checked;
          helper.ShowBandwidth = chkShowBandwidth.Checked;
          // The inverse of the read in UpdateUIFromData: the combo index is saved as-is.
          helper.Layout = cmbLayout.SelectedIndex;
          // Saves the item's Value, not its index. For example, "Never" saves -1 and "3 Minutes"
          // saves 3.
          helper.PtzLockDuration = selectedChoice.Value;


          // Copied channel by channel, because Themecolour is assigned per component rather than
          // as a Color.
          helper.Themecolour.R = panelThemeSwatch.BackColor.R;
          helper.Themecolour.G = panelThemeSwatch.BackColor.G;
          helper.Themecolour.B = panelThemeSwatch.BackColor.B;
          helper.Themecolour.A = panelThemeSwatch.BackColor.A;

          helper.PTTPressandHold = chkPTTPressAndHold.Checked;
          
          helper.DefaultServer = 0;// Maintain backwards compatability with effectively not using default server

          // Rebuilt from the grid's list, skipping null entries. Each saved server is a new object
          // with only Host, Port, Username and Encryption copied over.
          helper.Servers.ServerList.Clear();
          for (int i = 0; i < _clientServers.Count; i++)
          {
            Melledor.StreamingServer.Common.ClientServer cs = _clientServers[i];
            if (cs != null)
            {
              Melledor.StreamingServer.Common.ClientServer newCs = new Melledor.StreamingServer.Common.ClientServer();
              newCs.Host = cs.Host;
              newCs.Port = cs.Port;
              newCs.Username = cs.Username;
              newCs.Encryption = cs.Encryption;
              helper.Servers.ServerList.Add(newCs);
            }
                    }
          
          helper.PtzProtectionPermission = chkPTZProtectionPermission.Checked;
          helper.PauseAndZoomPermission = chkPauseAndZoomPermission.Checked;
          helper.ShowBandwidthPermission = chkShowBandwidthPermission.Checked;
          helper.PttPressAndHoldPermission = chkPttPressAndHoldPermission.Checked;

          helper.ShowRecordButton = chkShowRecording.Checked;

          // After this the stored string no longer matches the constructor's input, even if the
          // dialog is later cancelled.
          _mobileApplictionConfigXml = helper.GenerateConfigXml();
        }
        
        /// <summary>
        /// The grid's data source, shared by the add, edit and delete handlers. It is written back
        /// into the XML only by UpdateFromUIToXmlString.
        /// </summary>
        private BindingList<Melledor.StreamingServer.Common.ClientServer> _clientServers = new BindingList<Melledor.StreamingServer.Common.ClientServer>();
        private int _defaultServerIndex = -1;

        /// <summary>
        /// Opens the server dialog with an empty host and description, port 4444 and encryption 0.
        /// A server is rejected when all four fields equal an existing entry's.
        /// </summary>
        private void btnAddServer_Click(object sender, EventArgs e)
        {
          FormMobileClientServer ms = new FormMobileClientServer("", "", 4444, 0);
          if (ms.ShowDialog() == DialogResult.OK)
          {
            Melledor.StreamingServer.Common.ClientServer cs = new Melledor.StreamingServer.Common.ClientServer();
            cs.Host = ms.Host;
            cs.Username = ms.UserName;
            cs.Port = ms.Port;
            cs.Encryption = ms.Encryption;
            bool match = false;
            foreach (Melledor.StreamingServer.Common.ClientServer c in _clientServers)
            {
              // Every field must match. For example, the same host and port with a different
              // username counts as a distinct server and is added.
              if ((c!= null) && (c.Host == cs.Host) && (c.Username == cs.Username) && (c.Port == cs.Port) && (c.Encryption == cs.Encryption))
              {
                match = true;
                break;
              }
            }

            if (match)
            {
              MessageBox.Show("Could not add as matching existing", "Client Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
              _clientServers.Add(cs);
            }
          }
        }

        private void btnEditServer_Click(object sender, EventArgs e)
        {
          // MultiSelect is false and whole rows are selected, so at most one row is selected.
          if (dataServers.SelectedRows.Count == 0)
          {
            MessageBox.Show("Please select a server", "No server selected", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
          }
          
          // The row index equals the list index because the grid is bound to _clientServers and
          // AllowUserToAddRows is false, so there is no placeholder row.
          int index = dataServers.SelectedRows[0].Index;
          EditClientServer(index);
        }

      

        /// <summary>
        /// Shared by the Edit button and a grid double-click. The range guard quietly ignores any
        /// index outside the list.
        /// </summary>
        private void EditClientServer(int index)
        {
          if (index < 0 || index > _clientServers.Count - 1)
          {
            return;
          }

          Melledor.StreamingServer.Common.ClientServer cs = _clientServers[index];
          FormMobileClientServer ms = new FormMobileClientServer(cs.Host, cs.Username, cs.Port, cs.Encryption);
          ms.Owner = this;
          if (ms.ShowDialog() == DialogResult.OK)
          {
            bool match = false;
            // Skips the entry being edited, so saving it with unchanged values is not reported as
            // a duplicate.
            for (int i = 0; i <  _clientServers.Count; i++)
            {
              if (i != index)
              {
                Melledor.StreamingServer.Common.ClientServer c = _clientServers[i];
                if ((c != null) && (c.Host == ms.Host) && (c.Username == ms.UserName) && (c.Port == ms.Port) && (c.Encryption == ms.Encryption))
                {
                  match = true;
                  break;
                }
              }
            }

            if (match)
            {
              MessageBox.Show("Could not update as matching existing", "Client Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
              return;
            }

            // Changes the existing object in place. Assigning it back through the indexer makes
            // the BindingList raise an item-changed event, which repaints the row.
            cs.Host = ms.Host;
            cs.Username = ms.UserName;
            cs.Port = ms.Port;
            cs.Encryption = ms.Encryption;
            _clientServers[index] = cs;
          }
        }

        private void btnDeleteServer_Click(object sender, EventArgs e)
        {
          if (dataServers.SelectedRows.Count == 0)
          {
            MessageBox.Show("Please select a server", "No server selected", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
          }

          // The index is read before the confirmation box, and removal runs only on Yes.
          int index = dataServers.SelectedRows[0].Index;
          if (MessageBox.Show("Are you sure you want to delete the server", "Delete Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
          {
            return;
          }          
          
          _clientServers.RemoveAt(index);
          
        }

        /// <summary>
        /// Nothing is sent to the service. The form shows what the helper produces from empty
        /// input, and that becomes the saved result on OK.
        /// </summary>
        private void btnResetClient_Click(object sender, EventArgs e)
        {
          if (MessageBox.Show("Are you sure you want to reset the client to its default settings?", "Reset Client", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
          {
            return;
          }

          // Must come before UpdateUIFromData, which parses this field.
          _mobileApplictionConfigXml = "";
          UpdateUIFromData();
        }

        /// <summary>
        /// Builds the default XML by importing an empty string and generating. It then fetches all
        /// users, lets the operator tick among those whose AllowVB1XViewer is set, and sends one
        /// update per ticked user.
        /// </summary>
        private void btnResetAllClients_Click(object sender, EventArgs e)
        {
          try
          {
            
          Melledor.StreamingServer.Common.MobileClientConfigHelper helper = new Melledor.StreamingServer.Common.MobileClientConfigHelper();
          helper.ImportConfigFromXml("");
          string mobileApplictionConfigXml = helper.GenerateConfigXml();


        
        // Sent with an empty payload. If the reply is null or carries another version, the handler
        // ends silently.
        StreamingServerServiceWCFInterface.WCFCommsMessage returnMsg = _wcfServiceClient.GenericCall(new StreamingServerServiceWCFInterface.WCFCommsMessage((int)StreamingServerServiceWCFInterface.WCFMessageType.ServiceClientGetUsers, StreamingServerServiceWCFInterface.WCFCommsMessage.csMessageVersion, new byte[] { }, Program.LocalSettings.ClientTransport));
        if (returnMsg != null && returnMsg.MessageVersion == StreamingServerServiceWCFInterface.WCFCommsMessage.csMessageVersion)
        {
          // The reply data is deserialised as the full user list. Only users with AllowVB1XViewer
          // set are offered in the selection form.
          List<Melledor.StreamingServer.Comms.WCF.User> UserList = (List<Melledor.StreamingServer.Comms.WCF.User>)Melledor.StreamingServer.Comms.WCF.WCFCommsHelper.ByteArrayToObject(returnMsg.Data, typeof(List<Melledor.StreamingServer.Comms.WCF.User>));
          List<ObjectListViewItem> viewItems = new List<ObjectListViewItem>();
          foreach (Melledor.StreamingServer.Comms.WCF.User u in UserList)
          {
            if (u.AllowVB1XViewer)
            {
              viewItems.Add(new ObjectListViewItem(u, u.Name, true));              
            }
          }

          FormCheckSelectItems selItemsForm = new FormCheckSelectItems("Reset Clients", "Select clients for reseting to default configuration", viewItems);
          selItemsForm.Owner = this;
          if (selItemsForm.ShowDialog() == DialogResult.OK)
          {
            List<ObjectListViewItem> selectedItems = selItemsForm.SelectedItems;
            // A null or empty selection shows a message and returns before any update is sent.
            if (selectedItems == null || selectedItems.Count == 0)
            {
              MessageBox.Show("No Items to update", "Update", MessageBoxButtons.OK, MessageBoxIcon.Information);
              return;
            }

            foreach (ObjectListViewItem item in selectedItems)
            {
              Melledor.StreamingServer.Comms.WCF.User user = item.Object as Melledor.StreamingServer.Comms.WCF.User;
              if (user != null)
              {
                // Sets the XML on the user object from the fetched list and sends the whole user
                // back. ToBytes compresses the data or not according to
                // LocalSettings.ZipTransportPayloadData.
                user.MobileApplictionConfigXml = mobileApplictionConfigXml;
                StreamingServerServiceWCFInterface.WCFCommsMessage updateReply = _wcfServiceClient.GenericCall(new StreamingServerServiceWCFInterface.WCFCommsMessage((int)StreamingServerServiceWCFInterface.WCFMessageType.ServiceClientUpdateUser, StreamingServerServiceWCFInterface.WCFCommsMessage.csMessageVersion, Melledor.StreamingServer.Comms.WCF.User.ToBytes(user, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));
                Melledor.StreamingServer.Comms.WCF.User updatedUser = null;
                if (updateReply != null && updateReply.MessageVersion == StreamingServerServiceWCFInterface.WCFCommsMessage.csMessageVersion)
                {
                  updatedUser = Melledor.StreamingServer.Comms.WCF.User.FromBytes(updateReply.Data);
                }            
                // An update counts only when the reply has the right version and deserialises to a
                // non-null user. The first failure shows the user's name and stops the loop.
                if (updatedUser == null)
                {
                  MessageBox.Show("User not updated: " + user.Name, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                  return;
                }
              }
            }

            // The form is only reset to the defaults after the loop has run for every selected
            // user. A refused update or an exception thrown by any call skips this step and the
            // remaining users, but users already sent keep the default configuration.
            _mobileApplictionConfigXml = mobileApplictionConfigXml;
            UpdateUIFromData();
            // Shown only when every selected user was updated.
            MessageBox.Show("All Clients Mobile Configuration Reset", "Mobile Client Configuration", MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
        }
      }
          catch (Exception ex)
          {
            // Catches any exception from the service calls or deserialisation in either the fetch
            // or the update loop.
            MessageBox.Show("Error Resetting Users: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
          }
      }

        /// <summary>
        /// Same flow as Reset All, but the payload is the form's current settings. Because
        /// UpdateFromUIToXmlString runs first, the stored XML changes even if the fetch fails or
        /// the selection is cancelled.
        /// </summary>
        private void btnCopyToAllClients_Click(object sender, EventArgs e)
        {
          UpdateFromUIToXmlString();

          try
          {
      StreamingServerServiceWCFInterface.WCFCommsMessage returnMsg = _wcfServiceClient.GenericCall(new StreamingServerServiceWCFInterface.WCFCommsMessage((int)StreamingServerServiceWCFInterface.WCFMessageType.ServiceClientGetUsers, StreamingServerServiceWCFInterface.WCFCommsMessage.csMessageVersion, new byte[] { }, Program.LocalSettings.ClientTransport));
      if (returnMsg != null && returnMsg.MessageVersion == StreamingServerServiceWCFInterface.WCFCommsMessage.csMessageVersion)
      {
        List<Melledor.StreamingServer.Comms.WCF.User> UserList = (List<Melledor.StreamingServer.Comms.WCF.User>)Melledor.StreamingServer.Comms.WCF.WCFCommsHelper.ByteArrayToObject(returnMsg.Data, typeof(List<Melledor.StreamingServer.Comms.WCF.User>));
                List<ObjectListViewItem> viewItems = new List<ObjectListViewItem>();
                foreach (Melledor.StreamingServer.Comms.WCF.User u in UserList)
                {
                  if (u.AllowVB1XViewer)
                  {
                    viewItems.Add(new ObjectListViewItem(u, u.Name, true));
                  }
                }
                
                FormCheckSelectItems selItemsForm = new FormCheckSelectItems("Configuration Copy", "Select clients for copying to", viewItems);
                selItemsForm.Owner = this;
                if (selItemsForm.ShowDialog() == DialogResult.OK)
                {
                  List<ObjectListViewItem> selectedItems = selItemsForm.SelectedItems;
                  if (selectedItems == null || selectedItems.Count == 0)
                  {
                    MessageBox.Show("No Items to update", "Update", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                  }
                  
                  foreach (ObjectListViewItem item in selectedItems)
                  {
                    Melledor.StreamingServer.Comms.WCF.User user = item.Object as Melledor.StreamingServer.Comms.WCF.User;
                    if (user != null)
                    {                     
                      // Every selected user receives the same string.
                      user.MobileApplictionConfigXml = _mobileApplictionConfigXml;
                      StreamingServerServiceWCFInterface.WCFCommsMessage updateReply = _wcfServiceClient.GenericCall(new StreamingServerServiceWCFInterface.WCFCommsMessage((int)StreamingServerServiceWCFInterface.WCFMessageType.ServiceClientUpdateUser, StreamingServerServiceWCFInterface.WCFCommsMessage.csMessageVersion, Melledor.StreamingServer.Comms.WCF.User.ToBytes(user, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));
                      Melledor.StreamingServer.Comms.WCF.User updatedUser = null;
                      if (updateReply != null && updateReply.MessageVersion == StreamingServerServiceWCFInterface.WCFCommsMessage.csMessageVersion)
                      {
                        updatedUser = Melledor.StreamingServer.Comms.WCF.User.FromBytes(updateReply.Data);
                      }
                      if (updatedUser == null)
                      {
                        MessageBox.Show("User not updated: " + user.Name, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                      }
                    }
                  }

                  MessageBox.Show("All Clients Mobile Configuration set to current", "Mobile Client Configuration", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
        }
          }
          catch (Exception ex)
          {
            MessageBox.Show("Error Resetting Users: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
          }
        }

        /// <summary>
        /// Toggles the enabled state of the layout controls, the pause-and-zoom pair and the three
        /// profile checkboxes. The designer also sets these controls Visible = false.
        /// </summary>
        private void chkDeprecated_CheckedChanged(object sender, EventArgs e)
        {
          bool legacyEnabled = chkDeprecated.Checked;
          // A chained assignment gives the label and the combo box the same state.
          labelLayout.Enabled = cmbLayout.Enabled = legacyEnabled;
          chkPauseAndZoom.Enabled = chkPauseAndZoomPermission.Enabled = legacyEnabled;
          chkProfileChange.Enabled = legacyEnabled;
          chkProfileDecrement.Enabled = legacyEnabled;
          chkProfileProgressiveChanges.Enabled = legacyEnabled;
        }

        private void dataServers_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        private void dataServers_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
          // A row or column index of -1 means the header row or row-header column was
          // double-clicked, so these are ignored.
          if (e.ColumnIndex < 0 || e.RowIndex < 0 || e.RowIndex > _clientServers.Count - 1)
          {
            return;
          }

          EditClientServer(e.RowIndex);
        }

        /// <summary>
        /// Seeds the RGBA colour dialog with the current swatch colour. The chosen colour reaches
        /// the XML only when UpdateFromUIToXmlString runs.
        /// </summary>
        private void panelThemeSwatch_Click(object sender, EventArgs e)
        {
          ColourDialogRGBA colourDialog = new ColourDialogRGBA(panelThemeSwatch.BackColor);
          colourDialog.Owner = this;
          if (colourDialog.ShowDialog() == DialogResult.OK)
          {
            panelThemeSwatch.BackColor = colourDialog.SelectedColour;
          }
        }

        #region Designer
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns toolTip1, which was created with this.components, so disposing it
            // also disposes the tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
          this.components = new System.ComponentModel.Container();
          this.btnCancel = new System.Windows.Forms.Button();
          this.btnOK = new System.Windows.Forms.Button();
          this.chkPttPressAndHoldPermission = new System.Windows.Forms.CheckBox();
          this.chkShowBandwidthPermission = new System.Windows.Forms.CheckBox();
          this.chkPauseAndZoomPermission = new System.Windows.Forms.CheckBox();
          this.chkPTZProtectionPermission = new System.Windows.Forms.CheckBox();
          this.groupBoxSettings = new System.Windows.Forms.GroupBox();
          this.chkShowRecording = new System.Windows.Forms.CheckBox();
          this.label4 = new System.Windows.Forms.Label();
          this.label1 = new System.Windows.Forms.Label();
          this.label7 = new System.Windows.Forms.Label();
          this.label6 = new System.Windows.Forms.Label();
          this.dataServers = new System.Windows.Forms.DataGridView();
          this.Host = new System.Windows.Forms.DataGridViewTextBoxColumn();
          this.Username = new System.Windows.Forms.DataGridViewTextBoxColumn();
          this.Port = new System.Windows.Forms.DataGridViewTextBoxColumn();
          this.Encryption = new System.Windows.Forms.DataGridViewTextBoxColumn();
          this.btnDeleteServer = new System.Windows.Forms.Button();
          this.btnEditServer = new System.Windows.Forms.Button();
          this.btnAddServer = new System.Windows.Forms.Button();
          this.label5 = new System.Windows.Forms.Label();
          this.chkPTTPressAndHold = new System.Windows.Forms.CheckBox();
          this.panelThemeSwatch = new System.Windows.Forms.Panel();
          this.label3 = new System.Windows.Forms.Label();
          this.cmbPtzLockDuration = new System.Windows.Forms.ComboBox();
          this.label2 = new System.Windows.Forms.Label();
          this.cmbLayout = new System.Windows.Forms.ComboBox();
          this.labelLayout = new System.Windows.Forms.Label();
          this.chkShowBandwidth = new System.Windows.Forms.CheckBox();
          this.chkProfileProgressiveChanges = new System.Windows.Forms.CheckBox();
          this.chkProfileDecrement = new System.Windows.Forms.CheckBox();
          this.chkProfileChange = new System.Windows.Forms.CheckBox();
          this.chkPauseAndZoom = new System.Windows.Forms.CheckBox();
          this.groupBox1 = new System.Windows.Forms.GroupBox();
          this.btnCopyToAllClients = new System.Windows.Forms.Button();
          this.btnResetAllClients = new System.Windows.Forms.Button();
          this.btnResetClient = new System.Windows.Forms.Button();
          this.chkDeprecated = new System.Windows.Forms.CheckBox();
          this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
          this.groupBoxSettings.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.dataServers)).BeginInit();
          this.groupBox1.SuspendLayout();
          this.SuspendLayout();
          // 
          // btnCancel
          // 
          this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
          this.btnCancel.Location = new System.Drawing.Point(496, 297);
          this.btnCancel.Name = "btnCancel";
          this.btnCancel.Size = new System.Drawing.Size(63, 23);
          this.btnCancel.TabIndex = 3;
          this.btnCancel.Text = "Cancel";
          this.btnCancel.UseVisualStyleBackColor = true;
          this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
          // 
          // btnOK
          // 
          this.btnOK.Location = new System.Drawing.Point(420, 297);
          this.btnOK.Name = "btnOK";
          this.btnOK.Size = new System.Drawing.Size(70, 23);
          this.btnOK.TabIndex = 2;
          this.btnOK.Text = "OK";
          this.btnOK.UseVisualStyleBackColor = true;
          this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
          // 
          // chkPttPressAndHoldPermission
          // 
          this.chkPttPressAndHoldPermission.AutoSize = true;
          this.chkPttPressAndHoldPermission.Location = new System.Drawing.Point(224, 56);
          this.chkPttPressAndHoldPermission.Name = "chkPttPressAndHoldPermission";
          this.chkPttPressAndHoldPermission.Size = new System.Drawing.Size(15, 14);
          this.chkPttPressAndHoldPermission.TabIndex = 14;
          this.chkPttPressAndHoldPermission.UseVisualStyleBackColor = true;
          // 
          // chkShowBandwidthPermission
          // 
          this.chkShowBandwidthPermission.AutoSize = true;
          this.chkShowBandwidthPermission.Location = new System.Drawing.Point(224, 35);
          this.chkShowBandwidthPermission.Name = "chkShowBandwidthPermission";
          this.chkShowBandwidthPermission.Size = new System.Drawing.Size(15, 14);
          this.chkShowBandwidthPermission.TabIndex = 6;
          this.chkShowBandwidthPermission.UseVisualStyleBackColor = true;
          // 
          // chkPauseAndZoomPermission
          // 
          this.chkPauseAndZoomPermission.AutoSize = true;
          this.chkPauseAndZoomPermission.Location = new System.Drawing.Point(222, 471);
          this.chkPauseAndZoomPermission.Name = "chkPauseAndZoomPermission";
          this.chkPauseAndZoomPermission.Size = new System.Drawing.Size(15, 14);
          this.chkPauseAndZoomPermission.TabIndex = 3;
          this.chkPauseAndZoomPermission.UseVisualStyleBackColor = true;
          this.chkPauseAndZoomPermission.Visible = false;
          // 
          // chkPTZProtectionPermission
          // 
          this.chkPTZProtectionPermission.AutoSize = true;
          this.chkPTZProtectionPermission.Location = new System.Drawing.Point(224, 112);
          this.chkPTZProtectionPermission.Name = "chkPTZProtectionPermission";
          this.chkPTZProtectionPermission.Size = new System.Drawing.Size(15, 14);
          this.chkPTZProtectionPermission.TabIndex = 2;
          this.chkPTZProtectionPermission.UseVisualStyleBackColor = true;
          // 
          // groupBoxSettings
          // 
          this.groupBoxSettings.Controls.Add(this.chkShowRecording);
          this.groupBoxSettings.Controls.Add(this.label4);
          this.groupBoxSettings.Controls.Add(this.label1);
          this.groupBoxSettings.Controls.Add(this.chkPttPressAndHoldPermission);
          this.groupBoxSettings.Controls.Add(this.label7);
          this.groupBoxSettings.Controls.Add(this.chkShowBandwidthPermission);
          this.groupBoxSettings.Controls.Add(this.label6);
          this.groupBoxSettings.Controls.Add(this.chkPauseAndZoomPermission);
          this.groupBoxSettings.Controls.Add(this.dataServers);
          this.groupBoxSettings.Controls.Add(this.chkPTZProtectionPermission);
          this.groupBoxSettings.Controls.Add(this.btnDeleteServer);
          this.groupBoxSettings.Controls.Add(this.btnEditServer);
          this.groupBoxSettings.Controls.Add(this.btnAddServer);
          this.groupBoxSettings.Controls.Add(this.label5);
          this.groupBoxSettings.Controls.Add(this.chkPTTPressAndHold);
          this.groupBoxSettings.Controls.Add(this.panelThemeSwatch);
          this.groupBoxSettings.Controls.Add(this.label3);
          this.groupBoxSettings.Controls.Add(this.cmbPtzLockDuration);
          this.groupBoxSettings.Controls.Add(this.label2);
          this.groupBoxSettings.Controls.Add(this.cmbLayout);
          this.groupBoxSettings.Controls.Add(this.labelLayout);
          this.groupBoxSettings.Controls.Add(this.chkShowBandwidth);
          this.groupBoxSettings.Controls.Add(this.chkProfileProgressiveChanges);
          this.groupBoxSettings.Controls.Add(this.chkProfileDecrement);
          this.groupBoxSettings.Controls.Add(this.chkProfileChange);
          this.groupBoxSettings.Controls.Add(this.chkPauseAndZoom);
          this.groupBoxSettings.Location = new System.Drawing.Point(12, 12);
          this.groupBoxSettings.Name = "groupBoxSettings";
          this.groupBoxSettings.Size = new System.Drawing.Size(402, 314);
          this.groupBoxSettings.TabIndex = 5;
          this.groupBoxSettings.TabStop = false;
          this.groupBoxSettings.Text = "Configuration";
          // 
          // chkShowRecording
          // 
          this.chkShowRecording.AutoSize = true;
          this.chkShowRecording.Location = new System.Drawing.Point(153, 82);
          this.chkShowRecording.Name = "chkShowRecording";
          this.chkShowRecording.Size = new System.Drawing.Size(15, 14);
          this.chkShowRecording.TabIndex = 32;
          this.chkShowRecording.UseVisualStyleBackColor = true;
          // 
          // label4
          // 
          this.label4.AutoSize = true;
          this.label4.Location = new System.Drawing.Point(41, 82);
          this.label4.Name = "label4";
          this.label4.Size = new System.Drawing.Size(106, 13);
          this.label4.TabIndex = 31;
          this.label4.Text = "Show Record Button";
          // 
          // label1
          // 
          this.label1.AutoSize = true;
          this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.label1.Location = new System.Drawing.Point(6, 458);
          this.label1.Name = "label1";
          this.label1.Size = new System.Drawing.Size(48, 13);
          this.label1.TabIndex = 30;
          this.label1.Text = "Legacy";
          this.label1.Visible = false;
          // 
          // label7
          // 
          this.label7.AutoSize = true;
          this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.label7.Location = new System.Drawing.Point(216, 18);
          this.label7.Name = "label7";
          this.label7.Size = new System.Drawing.Size(53, 13);
          this.label7.TabIndex = 22;
          this.label7.Text = "Editable";
          // 
          // label6
          // 
          this.label6.AutoSize = true;
          this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.label6.Location = new System.Drawing.Point(146, 18);
          this.label6.Name = "label6";
          this.label6.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
          this.label6.Size = new System.Drawing.Size(37, 13);
          this.label6.TabIndex = 21;
          this.label6.Text = "State";
          // 
          // dataServers
          // 
          this.dataServers.AllowUserToAddRows = false;
          this.dataServers.AllowUserToDeleteRows = false;
          this.dataServers.BackgroundColor = System.Drawing.SystemColors.Control;
          this.dataServers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
          this.dataServers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Host,
            this.Username,
            this.Port,
            this.Encryption});
          this.dataServers.Location = new System.Drawing.Point(6, 192);
          this.dataServers.MultiSelect = false;
          this.dataServers.Name = "dataServers";
          this.dataServers.RowHeadersVisible = false;
          this.dataServers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
          this.dataServers.Size = new System.Drawing.Size(317, 116);
          this.dataServers.TabIndex = 6;
          this.dataServers.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataServers_CellMouseClick);
          this.dataServers.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataServers_CellMouseDoubleClick);
          // 
          // Host
          // 
          this.Host.DataPropertyName = "Host";
          this.Host.HeaderText = "Host";
          this.Host.Name = "Host";
          this.Host.ReadOnly = true;
          this.Host.Width = 160;
          // 
          // Username
          // 
          this.Username.DataPropertyName = "Username";
          this.Username.HeaderText = "Description";
          this.Username.Name = "Username";
          this.Username.ReadOnly = true;
          this.Username.Width = 130;
          // 
          // Port
          // 
          this.Port.DataPropertyName = "Port";
          this.Port.HeaderText = "Port";
          this.Port.Name = "Port";
          this.Port.Visible = false;
          // 
          // Encryption
          // 
          this.Encryption.DataPropertyName = "Encryption";
          this.Encryption.HeaderText = "Encryption";
          this.Encryption.Name = "Encryption";
          this.Encryption.Visible = false;
          // 
          // btnDeleteServer
          // 
          this.btnDeleteServer.Location = new System.Drawing.Point(329, 250);
          this.btnDeleteServer.Name = "btnDeleteServer";
          this.btnDeleteServer.Size = new System.Drawing.Size(63, 23);
          this.btnDeleteServer.TabIndex = 20;
          this.btnDeleteServer.Text = "Delete";
          this.btnDeleteServer.UseVisualStyleBackColor = true;
          this.btnDeleteServer.Click += new System.EventHandler(this.btnDeleteServer_Click);
          // 
          // btnEditServer
          // 
          this.btnEditServer.Location = new System.Drawing.Point(329, 221);
          this.btnEditServer.Name = "btnEditServer";
          this.btnEditServer.Size = new System.Drawing.Size(63, 23);
          this.btnEditServer.TabIndex = 19;
          this.btnEditServer.Text = "Edit";
          this.btnEditServer.UseVisualStyleBackColor = true;
          this.btnEditServer.Click += new System.EventHandler(this.btnEditServer_Click);
          // 
          // btnAddServer
          // 
          this.btnAddServer.Location = new System.Drawing.Point(329, 192);
          this.btnAddServer.Name = "btnAddServer";
          this.btnAddServer.Size = new System.Drawing.Size(63, 23);
          this.btnAddServer.TabIndex = 18;
          this.btnAddServer.Text = "Add";
          this.btnAddServer.UseVisualStyleBackColor = true;
          this.btnAddServer.Click += new System.EventHandler(this.btnAddServer_Click);
          // 
          // label5
          // 
          this.label5.AutoSize = true;
          this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.label5.Location = new System.Drawing.Point(6, 170);
          this.label5.Name = "label5";
          this.label5.Size = new System.Drawing.Size(110, 13);
          this.label5.TabIndex = 16;
          this.label5.Text = "Additional Servers";
          // 
          // chkPTTPressAndHold
          // 
          this.chkPTTPressAndHold.AutoSize = true;
          this.chkPTTPressAndHold.Location = new System.Drawing.Point(84, 56);
          this.chkPTTPressAndHold.Name = "chkPTTPressAndHold";
          this.chkPTTPressAndHold.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
          this.chkPTTPressAndHold.Size = new System.Drawing.Size(83, 17);
          this.chkPTTPressAndHold.TabIndex = 13;
          this.chkPTTPressAndHold.Text = "PTT Toggle";
          this.chkPTTPressAndHold.UseVisualStyleBackColor = true;
          // 
          // panelThemeSwatch
          // 
          this.panelThemeSwatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          this.panelThemeSwatch.Location = new System.Drawing.Point(151, 141);
          this.panelThemeSwatch.Name = "panelThemeSwatch";
          this.panelThemeSwatch.Size = new System.Drawing.Size(29, 23);
          this.panelThemeSwatch.TabIndex = 12;
          this.panelThemeSwatch.Click += new System.EventHandler(this.panelThemeSwatch_Click);
          // 
          // label3
          // 
          this.label3.AutoSize = true;
          this.label3.Location = new System.Drawing.Point(71, 146);
          this.label3.Name = "label3";
          this.label3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
          this.label3.Size = new System.Drawing.Size(73, 13);
          this.label3.TabIndex = 10;
          this.label3.Text = "Theme Colour";
          // 
          // cmbPtzLockDuration
          // 
          this.cmbPtzLockDuration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.cmbPtzLockDuration.FormattingEnabled = true;
          this.cmbPtzLockDuration.Location = new System.Drawing.Point(151, 109);
          this.cmbPtzLockDuration.Name = "cmbPtzLockDuration";
          this.cmbPtzLockDuration.Size = new System.Drawing.Size(67, 21);
          this.cmbPtzLockDuration.TabIndex = 9;
          // 
          // label2
          // 
          this.label2.AutoSize = true;
          this.label2.Location = new System.Drawing.Point(39, 113);
          this.label2.Name = "label2";
          this.label2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
          this.label2.Size = new System.Drawing.Size(106, 13);
          this.label2.TabIndex = 8;
          this.label2.Text = "PTZ Protect Timeout";
          // 
          // cmbLayout
          // 
          this.cmbLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.cmbLayout.FormattingEnabled = true;
          this.cmbLayout.Location = new System.Drawing.Point(150, 555);
          this.cmbLayout.Name = "cmbLayout";
          this.cmbLayout.Size = new System.Drawing.Size(160, 21);
          this.cmbLayout.TabIndex = 7;
          this.cmbLayout.Visible = false;
          // 
          // labelLayout
          // 
          this.labelLayout.AutoSize = true;
          this.labelLayout.Location = new System.Drawing.Point(104, 558);
          this.labelLayout.Name = "labelLayout";
          this.labelLayout.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
          this.labelLayout.Size = new System.Drawing.Size(39, 13);
          this.labelLayout.TabIndex = 6;
          this.labelLayout.Text = "Layout";
          this.labelLayout.Visible = false;
          // 
          // chkShowBandwidth
          // 
          this.chkShowBandwidth.AutoSize = true;
          this.chkShowBandwidth.Location = new System.Drawing.Point(61, 34);
          this.chkShowBandwidth.Name = "chkShowBandwidth";
          this.chkShowBandwidth.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
          this.chkShowBandwidth.Size = new System.Drawing.Size(106, 17);
          this.chkShowBandwidth.TabIndex = 5;
          this.chkShowBandwidth.Text = "Show Bandwidth";
          this.chkShowBandwidth.UseVisualStyleBackColor = true;
          // 
          // chkProfileProgressiveChanges
          // 
          this.chkProfileProgressiveChanges.AutoSize = true;
          this.chkProfileProgressiveChanges.Location = new System.Drawing.Point(7, 532);
          this.chkProfileProgressiveChanges.Name = "chkProfileProgressiveChanges";
          this.chkProfileProgressiveChanges.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
          this.chkProfileProgressiveChanges.Size = new System.Drawing.Size(158, 17);
          this.chkProfileProgressiveChanges.TabIndex = 4;
          this.chkProfileProgressiveChanges.Text = "Profile Progressive Changes";
          this.chkProfileProgressiveChanges.UseVisualStyleBackColor = true;
          this.chkProfileProgressiveChanges.Visible = false;
          // 
          // chkProfileDecrement
          // 
          this.chkProfileDecrement.AutoSize = true;
          this.chkProfileDecrement.Location = new System.Drawing.Point(55, 512);
          this.chkProfileDecrement.Name = "chkProfileDecrement";
          this.chkProfileDecrement.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
          this.chkProfileDecrement.Size = new System.Drawing.Size(110, 17);
          this.chkProfileDecrement.TabIndex = 3;
          this.chkProfileDecrement.Text = "Profile Decrement";
          this.chkProfileDecrement.UseVisualStyleBackColor = true;
          this.chkProfileDecrement.Visible = false;
          // 
          // chkProfileChange
          // 
          this.chkProfileChange.AutoSize = true;
          this.chkProfileChange.Location = new System.Drawing.Point(70, 492);
          this.chkProfileChange.Name = "chkProfileChange";
          this.chkProfileChange.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
          this.chkProfileChange.Size = new System.Drawing.Size(95, 17);
          this.chkProfileChange.TabIndex = 2;
          this.chkProfileChange.Text = "Profile Change";
          this.chkProfileChange.UseVisualStyleBackColor = true;
          this.chkProfileChange.Visible = false;
          // 
          // chkPauseAndZoom
          // 
          this.chkPauseAndZoom.AutoSize = true;
          this.chkPauseAndZoom.Location = new System.Drawing.Point(57, 470);
          this.chkPauseAndZoom.Name = "chkPauseAndZoom";
          this.chkPauseAndZoom.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
          this.chkPauseAndZoom.Size = new System.Drawing.Size(108, 17);
          this.chkPauseAndZoom.TabIndex = 0;
          this.chkPauseAndZoom.Text = "Pause And Zoom";
          this.chkPauseAndZoom.UseVisualStyleBackColor = true;
          this.chkPauseAndZoom.Visible = false;
          // 
          // groupBox1
          // 
          this.groupBox1.Controls.Add(this.btnCopyToAllClients);
          this.groupBox1.Controls.Add(this.btnResetAllClients);
          this.groupBox1.Controls.Add(this.btnResetClient);
          this.groupBox1.Location = new System.Drawing.Point(420, 12);
          this.groupBox1.Name = "groupBox1";
          this.groupBox1.Size = new System.Drawing.Size(139, 121);
          this.groupBox1.TabIndex = 6;
          this.groupBox1.TabStop = false;
          this.groupBox1.Text = "Reset and Copy";
          // 
          // btnCopyToAllClients
          // 
          this.btnCopyToAllClients.Location = new System.Drawing.Point(17, 83);
          this.btnCopyToAllClients.Name = "btnCopyToAllClients";
          this.btnCopyToAllClients.Size = new System.Drawing.Size(112, 23);
          this.btnCopyToAllClients.TabIndex = 2;
          this.btnCopyToAllClients.Text = "Copy To All...";
          this.toolTip1.SetToolTip(this.btnCopyToAllClients, "Copy To All Clients");
          this.btnCopyToAllClients.UseVisualStyleBackColor = true;
          this.btnCopyToAllClients.Click += new System.EventHandler(this.btnCopyToAllClients_Click);
          // 
          // btnResetAllClients
          // 
          this.btnResetAllClients.Location = new System.Drawing.Point(17, 54);
          this.btnResetAllClients.Name = "btnResetAllClients";
          this.btnResetAllClients.Size = new System.Drawing.Size(112, 23);
          this.btnResetAllClients.TabIndex = 1;
          this.btnResetAllClients.Text = "Reset All...";
          this.toolTip1.SetToolTip(this.btnResetAllClients, "Reset All Clients");
          this.btnResetAllClients.UseVisualStyleBackColor = true;
          this.btnResetAllClients.Click += new System.EventHandler(this.btnResetAllClients_Click);
          // 
          // btnResetClient
          // 
          this.btnResetClient.Location = new System.Drawing.Point(17, 25);
          this.btnResetClient.Name = "btnResetClient";
          this.btnResetClient.Size = new System.Drawing.Size(112, 23);
          this.btnResetClient.TabIndex = 0;
          this.btnResetClient.Text = "Reset";
          this.toolTip1.SetToolTip(this.btnResetClient, "Reset");
          this.btnResetClient.UseVisualStyleBackColor = true;
          this.btnResetClient.Click += new System.EventHandler(this.btnResetClient_Click);
          // 
          // chkDeprecated
          // 
          this.chkDeprecated.AutoSize = true;
          this.chkDeprecated.Enabled = false;
          this.chkDeprecated.Location = new System.Drawing.Point(420, 139);
          this.chkDeprecated.Name = "chkDeprecated";
          this.chkDeprecated.Size = new System.Drawing.Size(123, 17);
          this.chkDeprecated.TabIndex = 7;
          this.chkDeprecated.Text = "Legacy Functionality";
          this.chkDeprecated.UseVisualStyleBackColor = true;
          this.chkDeprecated.CheckedChanged += new System.EventHandler(this.chkDeprecated_CheckedChanged);
          // 
          // FormEditMobileClientConfig
          // 
          this.AcceptButton = this.btnOK;
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.CancelButton = this.btnCancel;
          this.ClientSize = new System.Drawing.Size(570, 329);
          this.Controls.Add(this.chkDeprecated);
          this.Controls.Add(this.groupBox1);
          this.Controls.Add(this.groupBoxSettings);
          this.Controls.Add(this.btnCancel);
          this.Controls.Add(this.btnOK);
          this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
          this.MaximizeBox = false;
          this.MinimizeBox = false;
          this.Name = "FormEditMobileClientConfig";
          this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
          this.Text = "Edit Mobile Client Configuration";
          this.groupBoxSettings.ResumeLayout(false);
          this.groupBoxSettings.PerformLayout();
          ((System.ComponentModel.ISupportInitialize)(this.dataServers)).EndInit();
          this.groupBox1.ResumeLayout(false);
          this.ResumeLayout(false);
          this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox groupBoxSettings;
        private System.Windows.Forms.CheckBox chkPauseAndZoom;
        private System.Windows.Forms.CheckBox chkProfileChange;
        private System.Windows.Forms.CheckBox chkProfileDecrement;
        private System.Windows.Forms.CheckBox chkProfileProgressiveChanges;
        private System.Windows.Forms.CheckBox chkShowBandwidth;
        private System.Windows.Forms.Label labelLayout;
        private System.Windows.Forms.ComboBox cmbLayout;
        #endregion

      private System.Windows.Forms.ComboBox cmbPtzLockDuration;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label3;
      /// <summary>
      /// Its BackColor is the working copy of the theme colour, read by UpdateFromUIToXmlString.
      /// </summary>
      private System.Windows.Forms.Panel panelThemeSwatch;
      private System.Windows.Forms.CheckBox chkPTTPressAndHold;
      private System.Windows.Forms.Label label5;
      private System.Windows.Forms.Button btnAddServer;
      private System.Windows.Forms.Button btnEditServer;
      private System.Windows.Forms.Button btnDeleteServer;
      private System.Windows.Forms.CheckBox chkPTZProtectionPermission;
      private System.Windows.Forms.CheckBox chkPauseAndZoomPermission;
      private System.Windows.Forms.CheckBox chkShowBandwidthPermission;
      private System.Windows.Forms.CheckBox chkPttPressAndHoldPermission;
      private System.Windows.Forms.DataGridView dataServers;
      private System.Windows.Forms.GroupBox groupBox1;
      private System.Windows.Forms.Button btnResetClient;
      private System.Windows.Forms.Button btnResetAllClients;
      private System.Windows.Forms.Button btnCopyToAllClients;
      private System.Windows.Forms.Label label7;
      private System.Windows.Forms.Label label6;
      /// <summary>
      /// The designer creates it unchecked and disabled.
      /// </summary>
      private System.Windows.Forms.CheckBox chkDeprecated;
      private System.Windows.Forms.Label label1;
      /// <summary>
      /// The grid columns bind through DataPropertyName to ClientServer's Host, Username, Port and
      /// Encryption. Port and Encryption are hidden, and the Username column's header reads
      /// "Description".
      /// </summary>
      private System.Windows.Forms.DataGridViewTextBoxColumn Host;
      private System.Windows.Forms.DataGridViewTextBoxColumn Username;
      private System.Windows.Forms.DataGridViewTextBoxColumn Port;
      private System.Windows.Forms.DataGridViewTextBoxColumn Encryption;
      private System.Windows.Forms.ToolTip toolTip1;
      private System.Windows.Forms.CheckBox chkShowRecording;
      private System.Windows.Forms.Label label4;
    }


}
