/*
 * Checks the main window's stream and player grids against a connected server. It covers adding,
 * editing, deleting and recording streams, filtering and letter jumps, and sorting by last
 * connection. It also covers finding, counting and disconnecting players, and the count and list
 * of connected admin tools. The helpers pick rows by stream name and raise a right-button cell
 * press on a grid, which selects the row the context-menu handlers then act on. Changes made
 * through the window are awaited in the grids, and recording is also checked in the server's state
 * under its lock.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Melledor.StreamingServer.Comms.WCF;
using StreamingServerServiceConfigurationToolWCF;
using Xunit;

public class StreamsAndPlayersTests
{
    /// <summary>
    /// A right-button press on column 1 of the given row selects the row that the context-menu
    /// handlers act on.
    /// </summary>
    static void RightClick(Connected c, string grid, int row) =>
        Ui.Call(c.Form, grid + "_CellMouseDown", c.Grid(grid), new DataGridViewCellMouseEventArgs(1, row, 0, 0, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));

    /// <summary>
    /// Index of the named stream among the bound rows, or -1 when none matches.
    /// </summary>
    static int Row(Connected c, string name) => c.Rows<Stream>("dataGridViewStreams").FindIndex(s => s.Name == name);

    /// <summary>
    /// The named stream, or null once it is gone.
    /// </summary>
    static Stream Named(Connected c, string name) => c.Rows<Stream>("dataGridViewStreams").SingleOrDefault(s => s.Name == name);

    [Fact]
    public void AddStreamStopsAtTheLicenceLimitAndBehindItCreatesTheStream()
    {
        using (Connected c = new Connected())
        {
            // The toolbar button only reports that the licence limit is reached.
            Assert.Equal("Maximum encoder limit reached", Ui.MessageBox(Ui.Click(c.Form, "toolStripButtonAddStream_Click")));
            // Called directly, AddStream still opens the stream form and goes on to create the
            // stream.
            Ui.Answer<FormStream>(f =>
            {
                // OK with no name is refused under the caption Encoder.
                Assert.Equal("Encoder", Ui.MessageBox(() => Ui.Find<Button>(f, "buttonOK").PerformClick()));
                Ui.Find<TextBox>(f, "txbName").Text = "Side Door";
                Ui.Find<Button>(f, "buttonOK").PerformClick();
            }, c.Form.AddStream);
            // The new row is awaited rather than expected at once; the grid then holds three
            // streams.
            Ui.WaitFor(() => Named(c, "Side Door") != null);
            Assert.Equal(3, c.Grid("dataGridViewStreams").Rows.Count);
        }
    }

    [Fact]
    public void ContextMenuEditsTheStreamAndEditUsersFollowsTheUsersButton()
    {
        using (Connected c = new Connected())
        {
            // The right-click makes Loading Bay the stream the menu edits.
            RightClick(c, "dataGridViewStreams", Row(c, "Loading Bay"));
            Ui.Answer<FormStream>(f =>
            {
                Assert.Equal("MobileStandard", Ui.Find<ComboBox>(f, "cmbLicenceType").Text);
                // A state change made on the server while the form is open shows up in its state
                // box.
                c.Server.SetStreamState(Named(c, "Loading Bay").Guid, StreamState.Live);
                Ui.WaitFor(() => Ui.Find<TextBox>(f, "txbState").Text == "Live");
                Ui.Find<TextBox>(f, "txbName").Text = "Back Yard";
                Ui.Find<Button>(f, "buttonOK").PerformClick();
            }, Ui.Click(c.Form, "editStreamToolStripMenuItem_Click"));
            Ui.WaitFor(() => Named(c, "Back Yard") != null);
            // The rename replaces Loading Bay rather than adding a row.
            Assert.Equal(new[] { "Back Yard", "Front Entrance" }, c.Rows<Stream>("dataGridViewStreams").Select(s => s.Name).OrderBy(n => n));

            // While the users button is disabled, the menu item shows no message; once it is
            // enabled, the item opens the users form.
            Assert.Null(Ui.MessageBox(Ui.Click(c.Form, "editUsersStripMenuItem_Click")));
            Ui.Field<ToolStripButton>(c.Form, "toolStripButtonUsers").Enabled = true;
            Assert.NotNull(Ui.Answer<FormUsers>(f => f.Close(), Ui.Click(c.Form, "editUsersStripMenuItem_Click")));
        }
    }

    [Fact]
    public void LuiLicensedStreamIsDeletedOnlyOnceItsEncoderIsDisconnected()
    {
        // Front Entrance is marked LUI licensed before the window connects.
        using (Connected c = new Connected(prepare: s => { lock (s.State) s.State.Streams[0].LUI_Licenced = true; }))
        {
            RightClick(c, "dataGridViewStreams", Row(c, "Front Entrance"));
            // Deleting is refused while the stream's encoder is still connected.
            Assert.Equal("LUI Licence", Ui.MessageBox(Ui.Click(c.Form, "deleteStreamToolStripMenuItem_Click")));

            // Disconnect acts on the same right-clicked row and takes the stream offline.
            Ui.Click(c.Form, "disconnectToolStripMenuItem_Click")();
            Ui.WaitFor(() => Named(c, "Front Entrance").StreamState == StreamState.Offline);

            // Now deletion asks for confirmation, which is answered with Yes.
            Assert.StartsWith("Confirm Delete", Ui.MessageBox(Ui.Click(c.Form, "deleteStreamToolStripMenuItem_Click"), DialogResult.Yes));
            Ui.WaitFor(() => Named(c, "Front Entrance") == null);
            Assert.Equal(1, c.Grid("dataGridViewStreams").Rows.Count);
        }
    }

    [Fact]
    public void RecordButtonStartsAndStopsRecording()
    {
        using (Connected c = new Connected())
        {
            DataGridView grid = c.Grid("dataGridViewStreams");
            // The first click starts recording and the second stops it, each checked in the grid
            // and on the server.
            foreach (bool recording in new[] { true, false })
            {
                Ui.Call(c.Form, "dataGridViewStreams_CellContentClick", grid, new DataGridViewCellEventArgs(grid.Columns["ColumnRecording"].Index, Row(c, "Front Entrance")));
                Ui.WaitFor(() => Named(c, "Front Entrance").Recording == recording);
                // The server's State is read under its lock.
                lock (c.Server.State)
                    Assert.Equal(recording, c.Server.State.Streams.Single(s => s.Name == "Front Entrance").Recording);
            }
        }
    }

    [Fact]
    public void QuickFindFiltersTheEncodersAndALetterJumpsToTheNextMatch()
    {
        using (Connected c = new Connected())
        {
            DataGridView grid = c.Grid("dataGridViewStreams");
            // BAY matches Loading Bay, so the filter ignores case.
            Ui.Find<TextBox>(c.Form, "txbQuickFindEncoder").Text = "BAY";
            Ui.WaitFor(() => grid.Rows.Count == 1);
            Assert.Equal("Loading Bay", c.Rows<Stream>("dataGridViewStreams")[0].Name);
            // Cancelling clears the filter and both streams return.
            Ui.Click(c.Form, "btnCancelEncoderSearch_Click")();
            Ui.WaitFor(() => grid.Rows.Count == 2);

            grid.CurrentCell = grid.Rows[Row(c, "Front Entrance")].Cells["ColumnName"];
            // Pressing L from Front Entrance moves the current cell on to Loading Bay.
            Ui.Call(c.Form, "dataGridViewStreams_KeyDown", grid, new KeyEventArgs(Keys.L));
            Assert.Equal(Row(c, "Loading Bay"), grid.CurrentCell.RowIndex);
        }
    }

    [Fact]
    public void EncodersThatNeverConnectedSortFirstByLastConnectedAndLastDescending()
    {
        // Only Side Gate is given a last-connected time here.
        using (Connected c = new Connected(prepare: s => { lock (s.State) s.State.Streams.Add(new Stream { Guid = "g3", Name = "Side Gate", LastConnected = new DateTime(2024, 6, 1) }); }))
        {
            DataGridView grid = c.Grid("dataGridViewStreams");
            // Ascending puts the streams that never connected first, and descending gives the
            // exact reverse.
            grid.Sort(grid.Columns["ColumnLastConnected"], ListSortDirection.Ascending);
            Assert.Equal(new[] { "Loading Bay", "Front Entrance", "Side Gate" }, c.Rows<Stream>("dataGridViewStreams").Select(s => s.Name));
            grid.Sort(grid.Columns["ColumnLastConnected"], ListSortDirection.Descending);
            Assert.Equal(new[] { "Side Gate", "Front Entrance", "Loading Bay" }, c.Rows<Stream>("dataGridViewStreams").Select(s => s.Name));
        }
    }

    [Fact]
    public void PlayersAreFoundCountedAndDisconnected()
    {
        using (Connected c = new Connected())
        {
            DataGridView grid = c.Grid("dataGridViewConnectedClients");
            Label streaming = Ui.Find<Label>(c.Form, "labelPlayerConnectedInfoStreams"), kinds = Ui.Find<Label>(c.Form, "labelPlayerConnectedInfo");
            Ui.WaitFor(() => grid.Rows.Count == 2);
            // Each label gives each count its own trailing spaces: one streaming player, one
            // desktop and one mobile.
            Assert.Equal(("Streaming:1  ", "Desktop:1   Mobile:1   "), (streaming.Text, kinds.Text));

            Ui.Find<TextBox>(c.Form, "txbQuickFindClient").Text = "mobile";
            // Lowercase mobile still leaves player 2, the mobile one.
            Ui.WaitFor(() => grid.Rows.Count == 1);
            Assert.Equal(2, c.Rows<PlayerConnection>("dataGridViewConnectedClients")[0].Id);
            Ui.Click(c.Form, "btnCancelClientSearch_Click")();
            Ui.WaitFor(() => grid.Rows.Count == 2);

            // Player 2's row is found by Id wherever it sorts.
            RightClick(c, "dataGridViewConnectedClients", c.Rows<PlayerConnection>("dataGridViewConnectedClients").FindIndex(p => p.Id == 2));
            Ui.Click(c.Form, "disconnectPlayerToolStripMenuItem_Click")();
            // Once player 2 is gone, the kinds label lists only Desktop.
            Ui.WaitFor(() => grid.Rows.Count == 1 && kinds.Text == "Desktop:1   ");
            Assert.Equal(1, c.Rows<PlayerConnection>("dataGridViewConnectedClients")[0].Id);
        }
    }

    [Fact]
    public void ConnectedAdminToolsAreCountedAndListed()
    {
        using (Connected c = new Connected())
        {
            LinkLabel link = Ui.Find<LinkLabel>(c.Form, "linkConnectedAdminTools");
            // This window's own connection counts, so the link starts at 1.
            Ui.WaitFor(() => link.Text == "Connected VSSAdmins: 1");
            using (FormMain other = new FormMain())
            {
                Ui.Answer<FormVSSClients>(f =>
                {
                    ListBox list = Ui.Find<ListBox>(f, "listBoxConnections");
                    // The one entry is this window's connection from 127.0.0.1.
                    Assert.Equal(new[] { "127.0.0.1 - " }, list.Items.Cast<string>());
                    // Showing a second main window connects it, and the list grows to two while it
                    // stays open.
                    other.Show();
                    Ui.WaitFor(() => list.Items.Count == 2);
                    f.Close();
                }, () => Ui.Call(c.Form, "linkConnectedAdminTools_LinkClicked", link, null));
                Assert.Equal("Connected VSSAdmins: 2", link.Text);
                other.Close();
            }
            // Closing the second window brings the count back to 1.
            Ui.WaitFor(() => link.Text == "Connected VSSAdmins: 1");
        }
    }
}
