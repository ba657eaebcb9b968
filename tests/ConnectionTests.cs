using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using StreamingServer;
using StreamingServerServiceConfigurationToolWCF;
using Xunit;

public class ConnectionTests
{
    static int Sessions(StandInServer server) => ((ICollection)typeof(StandInServer).GetField("_sessions", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(server)).Count;

    static ToolStripItem Item(Form form, string name) => Ui.Find<StatusStrip>(form, "statusStrip1").Items[name];

    static void Choose(FormMain form, ServerData server)
    {
        Ui.Find<ComboBox>(form, "serversComboBox").SelectedItem = server;
        // Setting SelectedItem in code does not raise SelectionChangeCommitted, so the handler a
        // user's choice would fire is called directly.
        Ui.Call(form, "serversComboBox_SelectionChangeCommitted", null, EventArgs.Empty);
    }

    [Fact]
    public void StartsOnTheLastServerShowsItsStateAndLogsOffOnClose()
    {
        // The discovery listen port is taken: the window warns and still connects to the hand-added server.
        UdpClient taken = new UdpClient { ExclusiveAddressUse = true };
        // An exclusive bind on 8262 makes the window's own bind fail. The test expects the UDP
        // warning while the hand-added connection still works.
        taken.Client.Bind(new IPEndPoint(IPAddress.Any, 8262));
        using (taken)
        using (Connected c = new Connected())
        {
            Assert.Equal("Connected - Protocol Version: 1", c.Status);
            // (2/0) is the sample state's two streams over a shown limit of 0.
            Assert.Equal("(2/0)", Ui.Find<Label>(c.Form, "labelStreamCount").Text);
            Ui.WaitFor(() => Ui.Find<Label>(c.Form, "labelPlayerConnectedInfo").Text == "Desktop:1   Mobile:1   ");
            Assert.True(Item(c.Form, "toolStripStatusLicence").Visible);
            Assert.True(Item(c.Form, "toolStripStatusUDPWarning").Visible);
            // One session: this window's own connection.
            Assert.Equal(1, Sessions(c.Server));

            // Once the port is free, OK in Options binds it.
            taken.Close();
            Ui.Fill<FormOptions>(Ui.Click(c.Form, "toolStripButtonOptions_Click"));
            // Polls the window's private listener field until it is bound on 8262.
            Ui.WaitFor(() => (Ui.Field<UdpClient>(c.Form, "_udpListener")?.Client.LocalEndPoint as IPEndPoint)?.Port == 8262);
            Assert.False(Item(c.Form, "toolStripStatusUDPWarning").Visible);

            c.Form.Close();
            // Closing the window logs off, leaving no session on the server.
            Assert.Equal(0, Sessions(c.Server));
        }
    }

    [Fact]
    public void FindsTheServerByItsAdvertAndConnectsToTheFirstFound()
    {
        // With no hand-added servers and no last machine, the server can only be found by its
        // advert. Its box text then begins with ^.
        using (Connected c = new Connected(configure: s => { s.ManuallyAddedServers.Clear(); s.LastConnectedWCFMachineName = ""; }))
            Assert.Equal("^ Test - " + Environment.MachineName + ":" + c.Server.Port, Ui.Find<ComboBox>(c.Form, "serversComboBox").Text);
    }

    [Fact]
    public void AServerFoundWhileConnectedIsListedInOrderAndTheBoxKeepsTheConnectedOne()
    {
        string state = Path.GetTempFileName();
        File.Copy("sample-state.xml", state, true);
        using (StandInServer other = StandInServer.Start(Connected.FreePort(), "Other", state))
        using (Connected c = new Connected())
        {
            ComboBox box = Ui.Find<ComboBox>(c.Form, "serversComboBox");
            Ui.WaitFor(() => box.Items.Count == 2);
            // The advertised server is listed above Test, yet the box keeps Test selected.
            Assert.Equal(new[] { "^ Other", "Test" }, box.Items.Cast<ServerData>().Select(s => s.ServerName));
            Assert.Equal("Test", ((ServerData)box.SelectedItem).ServerName);
            // Picking the first item switches the connection, which shows in the window title.
            Choose(c.Form, (ServerData)box.Items[0]);
            Ui.WaitFor(() => c.Form.Text == "Other - VSSAdmin");
        }
    }

    [Fact]
    public void ChoosingAnotherServerConnectsToItAndTheNextRunStartsThere()
    {
        string state = Path.GetTempFileName();
        File.Copy("sample-state.xml", state, true);
        using (StandInServer other = StandInServer.Start(Connected.FreePort(), "Other", state))
        using (Connected c = new Connected(configure: s => s.ManuallyAddedServers.Add(new ManuallyAddedServer { MachineName = Environment.MachineName, ServerName = "Other", WCFPort = other.Port })))
        {
            // Turning the hand-added column off here is a setting that the second window below
            // must bring back.
            Ui.Answer<FormServerReplication>(f => { Ui.Find<CheckBox>(f, "chkShowManuallyAddedColumn").Checked = false; f.Close(); }, Ui.Click(c.Form, "toolStripButtonReplication_Click"));
            Choose(c.Form, Ui.Find<ComboBox>(c.Form, "serversComboBox").Items.Cast<ServerData>().Single(s => s.WCFPort == other.Port));
            Ui.WaitFor(() => c.Form.Text == "Other - VSSAdmin");
            // Switching closes the session on Test and opens one on Other.
            Assert.Equal((0, 1), (Sessions(c.Server), Sessions(other)));
            c.Form.Close();

            // The next run starts from the settings file alone.
            typeof(Program).GetField("_localSettings", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            using (FormMain next = new FormMain())
            {
                next.Show();
                Ui.WaitFor(() => next.Text == "Other - VSSAdmin");
                // Both hand-added servers come back from the file.
                Assert.Equal(2, Ui.Find<ComboBox>(next, "serversComboBox").Items.Count);
                bool column = true;
                Ui.Answer<FormServerReplication>(f => { column = Ui.Find<CheckBox>(f, "chkShowManuallyAddedColumn").Checked; f.Close(); }, Ui.Click(next, "toolStripButtonReplication_Click"));
                // The column choice made in the first window was saved on close and read again.
                Assert.False(column);
                next.Close();
            }
        }
    }

    [Fact]
    public void LogsOnToAnotherMachineRemembersTheCredentialsAndRefusesAWrongPassword()
    {
        Connected c = null;
        Ui.Fill<FormLogOn>(() => c = new Connected(configure: s =>
        {
            s.ManuallyAddedServers[0].MachineName = s.LastConnectedWCFMachineName = "127.0.0.1";
            s.RememberUsernamePassword = true;
        }), "txbUserName", "admin", "txbPassword", "admin-password");
        using (c)
        {
            ServerData remote = Ui.Find<ComboBox>(c.Form, "serversComboBox").Items.Cast<ServerData>().Single(s => s.MachineName == "127.0.0.1");
            string seen = null;
            Ui.Answer<FormLogOn>(f =>
            {
                // Recorded while the log-on form is showing: the status still reads Connecting,
                // and the remembered credentials are filled in.
                seen = string.Join("|", c.Status, Ui.Find<TextBox>(f, "txbUserName").Text, Ui.Find<TextBox>(f, "txbPassword").Text);
                Ui.Find<Button>(f, "buttonOK").PerformClick();
            }, () => { Choose(c.Form, remote); Ui.WaitFor(() => c.Status.StartsWith("Connected - ")); });
            // Choosing the remote entry again asks once more, prefilled with the remembered user
            // name and password.
            Assert.Equal("Connecting to server...|admin|admin-password", seen);

            // A quick connection logs on with them and asks nothing.
            Assert.Null(Ui.Answer<FormLogOn>(f => f.Close(), () => Assert.NotNull(c.Form.BackupServerAsZip(remote))));

            // After a wrong password is typed, the test expects the title Log on from Ui.Refused,
            // and the window ends up not connected.
            Assert.Equal("Log on", Ui.Refused<FormLogOn>(() => { Choose(c.Form, remote); Ui.WaitFor(() => c.Status == "Not Connected To Service"); }, "txbPassword", "wrong"));
            // Cancelling the log-on leaves the status at Connection aborted.
            Assert.NotNull(Ui.Answer<FormLogOn>(f => Ui.Find<Button>(f, "buttonCancel").PerformClick(), () => { Choose(c.Form, remote); Ui.WaitFor(() => c.Status == "Connection aborted"); }));
        }
    }
}
