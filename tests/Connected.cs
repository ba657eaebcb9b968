using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using StreamingServer;
using StreamingServerServiceConfigurationToolWCF;
using Xunit;

/// <summary>
/// A stand-in server on a free loopback port with a copy of the sample state, and the main window
/// connected to it the way the program joins them: the server is a hand-added one, last connected to.
/// </summary>
sealed class Connected : IDisposable
{
    // The stand-ins keep threads of the tests' pool busy; past its small minimum a new one can
    // take longer than the 2 s in which a quick connection must open.
    static Connected() => System.Threading.ThreadPool.SetMinThreads(32, 32);

    public readonly StandInServer Server;
    public readonly FormMain Form;

    /// <param name="sample">start the server with a copy of the sample state, else empty</param>
    /// <param name="prepare">changes the server's state before the window connects</param>
    /// <param name="configure">changes the settings the window starts with (all others are the defaults)</param>
    public Connected(bool sample = true, Action<StandInServer> prepare = null, Action<LocalUserSettings> configure = null)
    {
        string state = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        if (sample)
            File.Copy("sample-state.xml", state);
        Server = StandInServer.Start(FreePort(), "Test", state);
        prepare?.Invoke(Server);

        LocalUserSettings settings = new LocalUserSettings();
        settings.ManuallyAddedServers.Add(new ManuallyAddedServer { MachineName = Environment.MachineName, ServerName = "Test", WCFPort = Server.Port });
        settings.LastConnectedWCFMachineName = Environment.MachineName;
        settings.LastConnectedWCFPort = Server.Port;
        configure?.Invoke(settings);
        settings.Save();

        Form = new FormMain();
        Form.Show();
        Ui.WaitFor(() => Status.StartsWith("Connected - Protocol Version"));
        Ui.WaitFor(() => Grid("dataGridViewStreams").Rows.Count == Server.State.Streams.Count);
    }

    /// <summary>
    /// The objects bound to the rows of a grid of the window, in their order.
    /// </summary>
    public List<T> Rows<T>(string grid) => Grid(grid).Rows.Cast<DataGridViewRow>().Select(r => (T)r.DataBoundItem).ToList();

    public string Status => Ui.Find<Label>(Form, "txtServerConnectionStatus").Text;

    public DataGridView Grid(string name) => Ui.Find<DataGridView>(Form, name);

    public static int FreePort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public void Dispose()
    {
        Form.Close();
        Form.Dispose();
        Server.Dispose();
    }
}
