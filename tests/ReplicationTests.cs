/*
 * Exercises the replication window opened from a connected main window. A second server is started
 * on a free port and hand-added to the settings. Connect can also put the second server into the
 * connected server's replication group, and Group copies a server's group under its lock. The grid
 * helpers read bound rows and change the selected server by setting the current cell. Tests cover
 * showing and refreshing groups, adding and removing members, linking groups, comparing and
 * copying configuration, and hand-added servers lasting into a new main window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Melledor.StreamingServer.Comms.WCF;
using StreamingServer;
using StreamingServerServiceConfigurationToolWCF;
using Xunit;

public class ReplicationTests
{
    /// <summary>
    /// The grid of listed servers, and the grid of replication members of the server selected in
    /// it.
    /// </summary>
    const string Servers = "dataGridViewAvailableServers", Members = "dataGridViewReplicationServersForSelected";

    // Replication on, second hand-added and adverts unheard: the lists change only through the tool.
    static Connected Connect(StandInServer second, bool grouped) => new Connected(prepare: s =>
        {
            if (grouped)
                s.State.ServersToReplicateTo.Add(Member(second));
        }, configure: s =>
        {
            s.ReplicationEnabled = true;
            s.ServerInformationListenPort = Connected.FreePort();
            s.ManuallyAddedServers.Add(new ManuallyAddedServer { MachineName = Environment.MachineName, ServerName = second.Name, WCFPort = second.Port });
        });

    static ServerToReplicate Member(StandInServer s) => new ServerToReplicate { MachineName = Environment.MachineName, WCFPort = s.Port, ServerName = s.Name };

    static List<ServerToReplicate> Group(StandInServer s)
    {
        // The copy is taken under State's lock, so the server cannot change the list while it is
        // read.
        lock (s.State)
            return s.State.ServersToReplicateTo.ToList();
    }

    /// <summary>
    /// Each test's checks run inside the replication window opened from the main toolbar, which is
    /// closed afterwards.
    /// </summary>
    static void Replication(Connected c, Action<FormServerReplication> use) => Assert.NotNull(Ui.Answer<FormServerReplication>(f => { use(f); f.Close(); }, Ui.Click(c.Form, "toolStripButtonReplication_Click")));

    /// <summary>
    /// Rows are read as their bound objects, in the order the grid shows them.
    /// </summary>
    static List<T> Rows<T>(Form f, string grid) => Ui.Find<DataGridView>(f, grid).Rows.Cast<DataGridViewRow>().Select(r => (T)r.DataBoundItem).ToList();

    static List<ServerToReplicate> Shown(Form f) => Rows<ServerToReplicate>(f, Members);

    static DataGridView Grid(Form f) => Ui.Find<DataGridView>(f, Servers);

    /// <summary>
    /// Setting the current cell is what selects a server and reloads the member grid; column 1 is
    /// used.
    /// </summary>
    static void Select(Form f, int row) => Grid(f).CurrentCell = Grid(f).Rows[row].Cells[1];


    [Fact]
    public void ReplicationOpensOnTheConnectedServerAndRefreshReadsItsGroup()
    {
        // The connected server sorts first: its group shows although the preselection moves nothing.
        using (StandInServer second = StandInServer.Start(Connected.FreePort(), "Upstairs"))
        using (Connected c = Connect(second, true))
        {
            ToolStripItem button = Ui.Field<ToolStripItem>(c.Form, "toolStripButtonReplication");
            // With replication on in the settings, the toolbar button is shown and enabled.
            Assert.True(button.Visible && button.Enabled);
            Replication(c, f =>
            {
                Assert.Equal(new[] { "Test", "Upstairs" }, Rows<ServerData>(f, Servers).Select(s => s.ServerName));
                Assert.Equal(0, Grid(f).CurrentRow.Index);
                Assert.Equal(new[] { Member(second) }, Shown(f));
                // Upstairs has no group of its own, so selecting it empties the member grid.
                Select(f, 1);
                Assert.Empty(Shown(f));
                Select(f, 0);
                Assert.Equal(new[] { Member(second) }, Shown(f));

                // Only the server's copy is cleared; the window shows the change after a refresh.
                lock (c.Server.State)
                    c.Server.State.ServersToReplicateTo.Clear();
                Ui.Click(f, "refreshToolStripMenuItem_Click")();
                Assert.Empty(Shown(f));
                // Refresh also sets Test's member count cell to 0.
                Assert.Equal(0, Grid(f).Rows[0].Cells["ReplicationServers"].Value);
            });
        }
    }

    [Fact]
    public void AServerIsAddedToTheGroupAndRemovedAgain()
    {
        using (StandInServer second = StandInServer.Start(Connected.FreePort(), "Second"))
        using (Connected c = Connect(second, false))
        {
            Replication(c, f =>
            {
                // Offered: every listed server but the selected one and its members.
                Assert.Equal("Added to server", Ui.Says(() => Ui.Answer<FormAvailableServersForReplication>(a =>
                {
                    // Only the second server is offered, as Test is selected and has no members
                    // yet.
                    Assert.Equal(new[] { Member(second) }, Rows<ServerToReplicate>(a, "dataGridViewServers"));
                    Ui.Find<Button>(a, "buttonOK").PerformClick();
                }, Ui.Click(f, "btnAddReplicationServerToSelected_Click"))));
                // Both the server's stored group and the member grid now hold the second server.
                Assert.Equal(new[] { Member(second) }, Group(c.Server));
                Assert.Equal(new[] { Member(second) }, Shown(f));
                // The server's replication update reloads the main window.
                Ui.WaitFor(() => Ui.Field<ToolStripItem>(c.Form, "statusLabelServerReplicationActive").Visible);
                // After that reload the status line still reports protocol version 1.
                Assert.Equal("Connected - Protocol Version: 1", c.Status);

                // Removing the selected member deletes it from the server's group and from the
                // grid.
                Assert.Equal("Deleted from server", Ui.Says(Ui.Click(f, "btnRemoveReplicationServerToSelected_Click")));
                Assert.Empty(Group(c.Server));
                Assert.Empty(Shown(f));
            });

            // With an empty server list nothing is selected, so adding is refused with a prompt.
            using (FormServerReplication none = new FormServerReplication(new BindingList<ServerData>(), c.Form, null, new LocalUserSettings()))
                Assert.Equal("Please select a server", Ui.Says(Ui.Click(none, "btnAddReplicationServerToSelected_Click")));
        }
    }

    [Fact]
    public void TheGroupIsLinkedAndItsConfigurationDiffersUntilCopiedToTheMember()
    {
        using (StandInServer second = StandInServer.Start(Connected.FreePort(), "Second"))
        using (Connected c = Connect(second, true))
        {
            Replication(c, f =>
            {
                Func<string, string> says = button => Ui.Says(Ui.Click(f, button + "_Click"));
                Assert.Equal(new[] { Member(second) }, Shown(f));
                // With Test, the connected server itself, selected, each of the three actions
                // refuses with its own message.
                Select(f, 0);
                Assert.Equal("No servers to update replicate settings to", says("btnSyncToSelected"));
                Assert.Equal("No Server selected to copy configuration to", says("btnPushChangesToSelected"));
                Assert.Equal("No Server selected to check configuration against", says("btnCheckSelectedServer"));
                Select(f, 1);
                // Syncing to Second links back, so Second's group now holds the connected server.
                Assert.Equal("Servers synchronised successfully", says("btnSyncToSelected"));
                Assert.Equal(new[] { Member(c.Server) }, Group(second));

                // Second starts with its own configuration, so the check reports a difference
                // until the push.
                Assert.Equal("Configurations are NOT the same", says("btnCheckSelectedServer"));
                Assert.Equal("Configuration data successfully copied to server", says("btnPushChangesToSelected"));
                Assert.Equal("Configurations are the same", says("btnCheckSelectedServer"));
                // After the push Second holds the connected server's two streams and its admin
                // user.
                lock (second.State)
                    Assert.Equal("Front Entrance,Loading Bay,admin", string.Join(",", second.State.Streams.Select(s => s.Name).Concat(second.State.Users.Select(u => u.Name))));

                // Once Second is stopped, check and push both fail with a message naming its
                // machine and port.
                second.Dispose();
                Assert.Equal($"Failed to create connection to {Environment.MachineName} : {second.Port}", says("btnCheckSelectedServer"));
                Assert.Equal($"Failed to create connection to {Environment.MachineName} : {second.Port}", says("btnPushChangesToSelected"));
            });
        }
    }

    [Fact]
    public void HandAddedServersAreEditedAndListedAfterARestart()
    {
        using (StandInServer second = StandInServer.Start(Connected.FreePort(), "Second"))
        using (Connected c = Connect(second, true))
        {
            Replication(c, f =>
            {
                Assert.NotNull(Ui.Answer<FormManuallyAddedServers>(m =>
                {
                    Ui.Find<TextBox>(m, "txbMachineName").Text = "far-host";
                    Ui.Find<TextBox>(m, "txbServerName").Text = "Far";
                    // Port 8070 is the port the main window later shows for Far.
                    Ui.Find<NumericUpDown>(m, "numericUpDownWCFPort").Value = 8070;
                    Ui.Find<Button>(m, "buttonAdd").PerformClick();
                    Ui.Find<Button>(m, "buttonOK").PerformClick();
                }, Ui.Click(f, "btnEditManuallyAddedServers_Click")));
                // The list was rebuilt in place: the selected server stays highlighted and acted on.
                Assert.Equal((2, "Test"), (Grid(f).CurrentRow.Index, ((ServerData)Ui.Field<BindingSource>(f, "_serversDataBindingSource").Current).ServerName));
                // Far sorts before Second and Test, which is why Test is now row 2; a refresh
                // still reads Test's group.
                Ui.Click(f, "refreshToolStripMenuItem_Click")();
                Assert.Equal(new[] { Member(second) }, Shown(f));
            });
            ComboBox servers = Ui.Find<ComboBox>(c.Form, "serversComboBox");
            // The main window's server list gains Far, marked as hand-added, and keeps Test
            // selected.
            Assert.Contains("* Far - far-host:8070", servers.Items.Cast<ServerData>().Select(s => s.ToString()));
            Assert.Equal("Test", ((ServerData)servers.SelectedItem).ServerName);
            c.Form.Close();

            // A new main window, once connected, lists Far with the other servers, so the
            // hand-added server outlives the first window.
            using (FormMain again = new FormMain())
            {
                again.Show();
                Ui.WaitFor(() => Ui.Find<Label>(again, "txtServerConnectionStatus").Text.StartsWith("Connected - Protocol Version"));
                Assert.Equal(new[] { "Far", "Second", "Test" }, Ui.Find<ComboBox>(again, "serversComboBox").Items.Cast<ServerData>().Select(s => s.ServerName));
                again.Close();
            }
        }
    }
}
