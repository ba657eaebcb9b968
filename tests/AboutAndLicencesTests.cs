using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Melledor.StreamingServer.Comms.WCF;
using StreamingServer;
using StreamingServerServiceConfigurationToolWCF;
using Xunit;

public class AboutAndLicencesTests
{
    /// <summary>
    /// Opens About through the toolbar handler, runs use on the dialog and then closes it. The
    /// NotNull check makes the test fail when Ui.Answer returns nothing for the click.
    /// </summary>
    static void About(Connected c, Action<FormAbout> use) => Assert.NotNull(Ui.Answer<FormAbout>(f => { use(f); f.Close(); }, Ui.Click(c.Form, "toolStripButtonAbout_Click")));

    /// <summary>
    /// Both conditions must hold at once. The row count lets callers tell which server state the
    /// window reloaded: 2 streams for the sample state, or 1 after a stream is removed.
    /// </summary>
    static void Reconnected(Connected c, int streams) => Ui.WaitFor(() => c.Status.StartsWith("Connected - Protocol Version") && c.Grid("dataGridViewStreams").Rows.Count == streams);

    [Fact]
    public void AboutShowsTheVersionsAndSendsANewServerLicenceThenReconnects()
    {
        string file = Path.GetTempFileName();
        // The file holds a serialised ServerLicence allowing 5 users, which is later picked in the
        // update dialog.
        File.WriteAllBytes(file, ServerLicence.ToBytes(new ServerLicence { MaxUsers = 5, ServerInstance = 1 }, false));
        using (Connected c = new Connected())
        {
            About(c, f =>
            {
                string labels() => string.Join("|", new[] { "labelToolVersion", "labelServer", "labelServerVersion" }.Select(n => Ui.Find<Label>(f, n).Text));
                string shown = $"Version: {typeof(FormAbout).Assembly.GetName().Version}|Server: Test - {Environment.MachineName}:{c.Server.Port}|Server version: {typeof(StandInServer).Assembly.GetName().Version}";
                Assert.Equal(shown, labels());
                Ui.FileDialog(Ui.Click(f, "buttonUpdateLicence_Click"), file);
                // The status must leave Connected before the reconnection wait, so the wait below
                // sees a real reconnect and not the old connection.
                Assert.False(c.Status.StartsWith("Connected"));
                Reconnected(c, 2);
                Assert.Equal(shown, labels());
            });
        }
    }

    [Fact]
    public void SettingsAndLogsAreBackedUpAndAChangedServerIsRestoredThenReconnected()
    {
        // A fresh folder per run keeps the two backup files apart from those of earlier runs.
        string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        string settings = Path.Combine(folder, "settings.zip"), logs = Path.Combine(folder, "logs.zip");
        using (Connected c = new Connected())
        {
            About(c, f =>
            {
                Ui.FileDialog(Ui.Click(f, "buttonBackupSettings_Click"), settings);
                Ui.FileDialog(Ui.Click(f, "buttonBackupLogs_Click"), logs);
                // Checks only that the logs backup starts with the zip format's signature letters.
                Assert.Equal("PK", File.ReadAllText(logs).Substring(0, 2));

                lock (c.Server.State)
                    c.Server.State.Streams.RemoveAt(1);
                // Restoring the logs archive shows a message titled Restore settings. The server
                // keeps its changed state, so the window reconnects with 1 stream.
                Assert.Equal("Restore settings", Ui.MessageBox(() => Ui.FileDialog(Ui.Click(f, "buttonRestore_Click"), logs)));
                Reconnected(c, 1);
                // The settings archive was taken before the removal; restoring it shows no message
                // and brings back both streams.
                Assert.Null(Ui.MessageBox(() => Ui.FileDialog(Ui.Click(f, "buttonRestore_Click"), settings)));
                Reconnected(c, 2);
            });
        }
    }

    /// <summary>
    /// Lists the licences as Name|Identity pairs joined by commas, read under the state lock, so
    /// comparisons check both order and content.
    /// </summary>
    static string Licences(StandInServer s)
    {
        lock (s.State)
            return string.Join(",", s.State.ClientLicences.Select(l => l.Name + "|" + l.Identity));
    }

    [Fact]
    public void ClientLicencesAreAddedEditedAndDeletedOnTheServerAndItsReplica()
    {
        using (StandInServer replica = StandInServer.Start(Connected.FreePort(), "Replica"))
        using (Connected c = new Connected(prepare: s =>
            {
                s.State.ServersToReplicateTo.Add(new ServerToReplicate { MachineName = Environment.MachineName, WCFPort = replica.Port, ServerName = "Replica" });
                // Both servers start with the same licence, so every later edit must leave them
                // identical.
                foreach (StandInServer server in new[] { s, replica })
                    server.State.ClientLicences.Add(new ClientLicence { Name = "Desk", Identity = "ID-1" });
            }, configure: s => s.ReplicationEnabled = true))
        {
            Assert.NotNull(Ui.Answer<FormClientLicenses>(f =>
            {
                DataGridView grid = Ui.Find<DataGridView>(f, "dataGridViewLicences");
                TextBox name = Ui.Find<TextBox>(f, "txbName"), identity = Ui.Find<TextBox>(f, "txbIdentity");
                Assert.Equal("Desk", name.Text);
                Ui.Click(f, "buttonAdd_Click")();
                (name.Text, identity.Text) = ("Door", "ID-1");
                // A licence reusing identity ID-1 is refused with an Add Client Licence message.
                // Changing the identity to ID-2 lets it through with no message, giving two rows.
                Assert.Equal("Add Client Licence", Ui.MessageBox(Ui.Click(f, "buttonAdd_Click")));
                identity.Text = "ID-2";
                Assert.Null(Ui.MessageBox(Ui.Click(f, "buttonAdd_Click")));
                Assert.Equal(2, grid.Rows.Count);

                // The current cell picks the row that Update changes.
                grid.CurrentCell = grid.Rows[0].Cells[0];
                name.Text = "Front desk";
                Assert.Null(Ui.MessageBox(Ui.Click(f, "buttonUpdate_Click")));
                // The rename must reach both the main server and the replica.
                Assert.All(new[] { c.Server, replica }, s => Assert.Equal("Front desk|ID-1,Door|ID-2", Licences(s)));

                grid.CurrentCell = grid.Rows[1].Cells[0];
                // Delete asks for confirmation; answering Yes removes the second row, Door.
                Assert.Equal("Delete Client Licence", Ui.MessageBox(Ui.Click(f, "buttonDelete_Click"), DialogResult.Yes));
                Assert.Equal(1, grid.Rows.Count);
                f.Close();
            }, Ui.Click(c.Form, "toolStripButtonClientLicenses_Click")));
            // Checked after the dialog has closed: the deletion reached both servers.
            Assert.All(new[] { c.Server, replica }, s => Assert.Equal("Front desk|ID-1", Licences(s)));
        }
    }
}
