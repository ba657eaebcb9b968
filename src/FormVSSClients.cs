/*
 * Lists a server's client connections in a list box, one line per connection using its ToString
 * text. The list is held by reference, not copied. When the owner changes it,
 * RefreshConnectedClientsList must be called again to redraw; the constructor calls it once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace StreamingServerServiceConfigurationToolWCF
{
    public partial class FormVSSClients : Form
    {
        /// <summary>
        /// FormMain's own list, cleared and refilled on every WCFClientsUpdate callback.
        /// </summary>
        private readonly List<WCFClientConnection> _connections;

        public FormVSSClients(List<WCFClientConnection> connections, ServerData selectedServer)
        {
            InitializeComponent();
            _connections = connections;
            // The server is shown through its ToString text.
            labelServer.Text = "Server: " + selectedServer;
            RefreshConnectedClientsList();
        }

        public void RefreshConnectedClientsList()
        {
            listBoxConnections.Items.Clear();
            foreach (WCFClientConnection connection in _connections)
                listBoxConnections.Items.Add(connection.ToString());
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
