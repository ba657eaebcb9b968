using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Melledor.StreamingServer.Comms.WCF;
using StreamingServer;
using StreamingServerServiceConfigurationToolWCF;
using StreamingServerServiceWCFInterface;
using Xunit;
using Stream = Melledor.StreamingServer.Comms.WCF.Stream;

public class LiveUpdateTests
{
    /// <summary>
    /// Guid of one stream in the sample state, used to change and to try to remove that stream.
    /// </summary>
    const string FrontEntrance = "6f1d2c3a-8b4e-4a51-9d2e-1c7f0a9b3e01";

    /// <summary>
    /// Names are sorted so the checks do not depend on the grid's row order.
    /// </summary>
    static string Names(Connected c) => string.Join(",", c.Rows<Stream>("dataGridViewStreams").Select(s => s.Name).OrderBy(n => n));

    [Fact]
    public void EmptyServerRefusesALicenceThenWarnsThatNoAdminUserExists()
    {
        string file = Path.GetTempFileName();
        // A licence for 10 encoders, offered to a server started with an empty state.
        File.WriteAllBytes(file, ServerLicence.ToBytes(new ServerLicence { MaxEncoders = 10 }, false));
        Connected c = null;
        string said = null;
        bool stayedOpen = false;
        // The licence dialog appears while the fixture connects to the empty server, so the
        // fixture is built inside the action that Answer watches.
        Ui.Answer<FormLicence>(f =>
        {
            said = Ui.Says(() => Ui.FileDialog(Ui.Click(f, "buttonLoad_Click"), file));
            // Read before Cancel, to show that a refused licence leaves the dialog open.
            stayedOpen = f.Visible;
            Ui.Find<Button>(f, "buttonCancel").PerformClick();
        }, () => c = new Connected(false));
        using (c)
        {
            Assert.Equal("The server refused the licence.", said);
            Assert.True(stayedOpen);
            Assert.Equal("Test - VSSAdmin", c.Form.Text);

            // Opens Users and closes it, while Ui.Says captures any message shown; the message
            // depends on whether an admin user exists.
            Action usersClosed = () => Ui.Answer<FormUsers>(f => f.Close(), Ui.Click(c.Form, "toolStripButtonUsers_Click"));
            Assert.Equal("No Admin User Detected,\r\nPlease set at least One Admin User", Ui.Says(usersClosed));
            lock (c.Server.State)
                c.Server.State.Users.Add(new User { Name = "admin", AllowAdmin = true });
            // With an admin user added under the state lock, no warning appears.
            Assert.Null(Ui.Says(usersClosed));
        }
    }

    [Fact]
    public void KeepAliveShowsANewCountAndReconnectsToARestartedServer()
    {
        using (Connected c = new Connected())
        {
            Label count = Ui.Find<Label>(c.Form, "labelStreamCount");
            // Red with 2 streams against a shown limit of 0; below, 2 against 16 turns the text
            // back to the default colour.
            Assert.Equal(("(2/0)", System.Drawing.Color.Red), (count.Text, count.ForeColor));
            // The colour follows the numbers shown, not the licence's limit.
            Ui.Call(c.Form, "SetGUIStatusData", new StatusData { NumberOfStreams = 2, MaxEncoders = 16 }, new ServerLicence());
            Assert.Equal(("(2/16)", Control.DefaultForeColor), (count.Text, count.ForeColor));
            lock (c.Server.State)
                c.Server.State.Streams.Add(new Stream { Guid = "g3", Name = "Side Gate" });
            // Calling the timer handler directly runs one keep-alive at once, picking up the third
            // stream without waiting for the interval.
            Ui.Call(c.Form, "_wcfCallbackKeepAliveTimer_Elapsed", null, null);
            Assert.Equal("(3/0)", count.Text);

            // The server is disposed and another is started on the same port with one stream
            // removed, so the next keep-alive reaches a different server at the same address.
            c.Server.Dispose();
            string state = Path.GetTempFileName();
            File.Copy("sample-state.xml", state, true);
            using (StandInServer again = StandInServer.Start(c.Server.Port, "Again", state))
            {
                lock (again.State)
                    again.State.Streams.RemoveAt(1);
                Ui.Call(c.Form, "_wcfCallbackKeepAliveTimer_Elapsed", null, null);
                // The title names the new server and the grid reloads its state with a single
                // stream.
                Ui.WaitFor(() => c.Form.Text == "Again - VSSAdmin" && c.Status.StartsWith("Connected - Protocol Version"));
                Assert.Equal("Front Entrance", Names(c));
                Assert.Equal("(1/0)", count.Text);
            }
        }
    }

    [Fact]
    public void ChangesMadeOnTheServerShowWithoutARefresh()
    {
        using (Connected c = new Connected(prepare: s => s.State.Users.Add(new User { Guid = "g-guest", Name = "guest" })))
        {
            // One connected admin tool: this window.
            Ui.WaitFor(() => Ui.Find<LinkLabel>(c.Form, "linkConnectedAdminTools").Text == "Connected VSSAdmins: 1");

            c.Server.SetStreamState(FrontEntrance, StreamState.Offline);
            Ui.WaitFor(() => c.Rows<Stream>("dataGridViewStreams").All(s => s.StreamState == StreamState.Offline));
            Func<object> bayClients = () => c.Grid("dataGridViewStreams").Rows.Cast<DataGridViewRow>().Single(r => ((Stream)r.DataBoundItem).Name == "Loading Bay").Cells["ColumnClients"].Value;
            // A guest player joining Loading Bay adds a third client row and raises that stream's
            // client count to 1.
            c.Server.ConnectPlayer(new PlayerConnection { Id = 3, StreamName = "Loading Bay", User = "guest" });
            Ui.WaitFor(() => c.Grid("dataGridViewConnectedClients").Rows.Count == 3 && (int)bayClients() == 1);

            // Another admin tool changes the server: the program's own quick connection stands in for it.
            IStreamingServerServiceWCFInterface other = (IStreamingServerServiceWCFInterface)Ui.Call(c.Form, "CreateQuickWCFConnection", Environment.MachineName, c.Server.Port, null, null);
            // Wraps data in a serialised generic-call message of the tool's current version and
            // sends it over the second connection.
            Action<int, object> send = (id, data) => other.GenericCall(new WCFCommsMessage(id, WCFCommsMessage.csMessageVersion, WCFCommsHelper.ObjectToByteArray(data, false), enClientTransport.NetTcp));
            send(0x30, new Stream { Guid = "g3", Name = "Side Gate" });
            Ui.WaitFor(() => Names(c) == "Front Entrance,Loading Bay,Side Gate" && Ui.Find<Label>(c.Form, "labelStreamCount").Text == "(3/0)");
            // The update carries g3's guid and a serialised stream with the new name, and the row
            // is renamed to Back Gate.
            send((int)CommsCallType.UpdateEncoder, new List<object> { "g3", Stream.ToBytes(new Stream { Name = "Back Gate" }, false) });
            Ui.WaitFor(() => Names(c) == "Back Gate,Front Entrance,Loading Bay");
            // A message of a newer version than the tool knows is dropped.
            ((IMyContractCallback)c.Form).GenericCallbackFunction(new WCFCommsMessage((int)enCallbackMessageTypes.ServerStreamRemoved, WCFCommsMessage.csMessageVersion + 1, Stream.ToBytes(new Stream { Guid = FrontEntrance }, false), enClientTransport.NetTcp));
            // Front Entrance is still listed afterwards, so only g3's removal shows.
            send(50, "g3");
            Ui.WaitFor(() => Names(c) == "Front Entrance,Loading Bay");
            // Force-disconnecting player 3 removes its client row and takes Loading Bay's count
            // back to 0.
            send((int)GenericCallCommands.PlayerConnectionForceDisconnect, new PlayerConnection { Id = 3 });
            Ui.WaitFor(() => c.Grid("dataGridViewConnectedClients").Rows.Count == 2 && (int)bayClients() == 0);

            int users = 0;
            Ui.Answer<FormUsers>(f =>
            {
                // Deleting guest while Users is open must refresh that window's grid too, and
                // users records the row count seen there.
                send((int)WCFMessageType.ServiceClientDeleteUser, "g-guest");
                Ui.WaitFor(() => (users = Ui.Find<DataGridView>(f, "dataGridView1").Rows.Count) == 1);
                f.Close();
            }, Ui.Click(c.Form, "toolStripButtonUsers_Click"));
            Assert.Equal(1, users);
            other.Abort();
        }
    }

    [Fact]
    public void OptionsAreSavedAndApplied()
    {
        using (Connected c = new Connected())
        {
            // Hidden at first, since the fixture leaves replication off.
            ToolStripButton replication = Ui.Field<ToolStripButton>(c.Form, "toolStripButtonReplication");
            Assert.False(replication.Visible);
            Ui.Answer<FormOptions>(f =>
            {
                Ui.Find<CheckBox>(f, "chkReplicationEnabled").Checked = true;
                Ui.Find<Button>(f, "buttonCancel").PerformClick();
            }, Ui.Click(c.Form, "toolStripButtonOptions_Click"));
            // Cancel leaves the setting unchanged even though the box was ticked.
            Assert.False(Program.LocalSettings.ReplicationEnabled);

            // OK with three changed values; a fresh load reads them back from the saved settings.
            Ui.Fill<FormOptions>(Ui.Click(c.Form, "toolStripButtonOptions_Click"), "chkReplicationEnabled", true, "chkShowRecordingButtons", true, "numericUpDownConnectionTimeOut", 5);
            LocalUserSettings saved = new LocalUserSettings();
            Assert.True(saved.Load());
            Assert.Equal((true, true, 5), (saved.ReplicationEnabled, saved.ShowRecordingButtons, saved.GeneralConnectionTimeOut));
            Ui.WaitFor(() => replication.Visible);
            // The unlicensed server allows no recording, so the column stays hidden.
            Assert.False(Ui.Field<DataGridViewColumn>(c.Form, "ColumnRecording").Visible);

            // A listen port changed and set back is bound again.
            foreach (int port in new[] { 9262, 8262 })
            {
                // Each pass sets the listen port, first to 9262 and then back to 8262.
                Ui.Fill<FormOptions>(Ui.Click(c.Form, "toolStripButtonOptions_Click"), "numericUpDownListenPort", port);
                // Polls the window's private listener until it is bound to the port just set.
                Ui.WaitFor(() => (Ui.Field<System.Net.Sockets.UdpClient>(c.Form, "_udpListener")?.Client.LocalEndPoint as System.Net.IPEndPoint)?.Port == port);
            }
        }
    }
}
