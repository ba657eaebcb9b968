/*
 * Lets the user pick one entry from a caller's list of servers in a read-only, single-row grid; OK
 * stores the current row's item in Selected.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Melledor.StreamingServer.Comms.WCF;

namespace StreamingServerServiceConfigurationToolWCF
{
    public partial class FormAvailableServersForReplication : Form
    {
        public FormAvailableServersForReplication(BindingList<ServerToReplicate> availableServers)
        {
            InitializeComponent();
            // Only the three designer columns show, bound by property name.
            dataGridViewServers.AutoGenerateColumns = false;
            dataGridViewServers.DataSource = availableServers;
        }

        /// <summary>
        /// The server of the current row when OK was clicked, or null.
        /// </summary>
        public ServerToReplicate Selected { get; private set; }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Null when there is no current row.
            Selected = dataGridViewServers.CurrentRow?.DataBoundItem as ServerToReplicate;
        }
    }
}
