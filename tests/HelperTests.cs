/*
 * Unit checks of parsing and persistence helpers that need no window or server. They cover the
 * discovery advert format, building and splitting service addresses, and the failure message for a
 * list of servers. They also cover settings save and load, natural sorting, filter strings, the
 * hand-added server file and profile resolution text. Most tests assert both a good round trip and
 * how malformed, unknown or missing input is answered.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using StreamingServerServiceConfigurationToolWCF;
using Xunit;

public class HelperTests
{
    [Fact]
    public void AdvertParsesWithAndWithoutReplicationListAndRejectsMalformed()
    {
        IPEndPoint ep = new IPEndPoint(IPAddress.Loopback, 8262);
        // After the port come machine, port and name triples. Here the number 2 is followed by one
        // complete triple and a cut-off one, and only the complete triple is kept.
        ServerData sd = ServerData.ParseStringForData("StreamingServerServiceAdvertisementData,host1,Main,Lab,8060,2,host2,8061,Second,host3,8062", ep);
        Assert.Equal("Main - host1:8060", sd.ToString());
        // The parser keeps the given endpoint object itself, as Assert.Same shows.
        Assert.Same(ep, sd.EP);
        Assert.Single(sd.ServersToReplicateTo);
        Assert.Equal("host2", sd.ServersToReplicateTo[0].MachineName);
        Assert.Equal(8061, sd.ServersToReplicateTo[0].WCFPort);
        Assert.Equal("Second", sd.ServersToReplicateTo[0].ServerName);
        // The second server differs in machine-name case, name and location but shares the port,
        // and the set still holds one entry, so these two compare as equal.
        Assert.Single(new HashSet<ServerData> { sd, new ServerData("HOST1", "Other", "", 8060) });

        Assert.Empty(ServerData.ParseStringForData("StreamingServerServiceAdvertisementData,host1,Main,Lab,8060", ep).ServersToReplicateTo);
        // A port that is not a number makes the whole advert parse to null, and so does an unknown
        // leading tag on the next line.
        Assert.Null(ServerData.ParseStringForData("StreamingServerServiceAdvertisementData,host1,Main,Lab,port", ep));
        Assert.True(ServerData.ParseStringForData("Other,host1,Main,Lab,8060", ep) == null);
    }

    [Fact]
    public void WcfAddressRoundTripsAndFailuresAreListed()
    {
        string address = HelperFunctions.GenerateWCFConnectionAddressForSSS("host1", 8060);
        Assert.Equal("net.tcp://host1:8060/StreamingServerService", address);
        // Splitting the generated address gives back the same host and port.
        Assert.True(HelperFunctions.GetMachineAndPortFromWCFConnectionAddressSSS(address, out string machine, out int port));
        Assert.Equal(("host1", 8060), (machine, port));
        // Without a port the split fails, and the out values are reset to an empty name and 0.
        Assert.False(HelperFunctions.GetMachineAndPortFromWCFConnectionAddressSSS("net.tcp://host1/StreamingServerService", out machine, out port));
        Assert.Equal(("", 0), (machine, port));

        // No servers gives an empty string and one server gives the singular form on one line. Two
        // servers are listed on separate CRLF lines after the plural form.
        Assert.Equal("", HelperFunctions.GenerateFailedOnServersMessage(new List<string>()));
        Assert.Equal(" failed on server: a", HelperFunctions.GenerateFailedOnServersMessage(new List<string> { "a" }));
        Assert.Equal(" failed on servers:\r\na\r\nb", HelperFunctions.GenerateFailedOnServersMessage(new List<string> { "a", "b" }));
    }

    [Fact]
    public void SettingsSaveAndLoadBack()
    {
        LocalUserSettings saved = new LocalUserSettings { LastConnectedWCFMachineName = "host1", LastConnectedWCFPort = 9000, ServerInformationListenPort = 9262, ServerInformationBroadcastPort = 9263, ReplicationEnabled = true };
        saved.ManuallyAddedServers.Add(new ManuallyAddedServer { MachineName = "host2", ServerName = "Second", WCFPort = 8061 });
        // Save and Load each report success as true.
        Assert.True(saved.Save());

        // A fresh instance reads back what the first one saved.
        LocalUserSettings loaded = new LocalUserSettings();
        Assert.True(loaded.Load());
        Assert.Equal(("host1", 9000, 9262, 9263, true), (loaded.LastConnectedWCFMachineName, loaded.LastConnectedWCFPort, loaded.ServerInformationListenPort, loaded.ServerInformationBroadcastPort, loaded.ReplicationEnabled));
        Assert.Equal("host2", Assert.Single(loaded.ManuallyAddedServers).MachineName);
    }

    [Fact]
    public void NaturalSortPutsNineBeforeTen()
    {
        // Built with true, which the test relies on for natural ordering of names with numbers in
        // them.
        SortableBindingList<ManuallyAddedServer> list = new SortableBindingList<ManuallyAddedServer>(true);
        foreach (string name in new[] { "item10", "item9", "item1" })
            list.Add(new ManuallyAddedServer { ServerName = name });
        list.Sort("ServerName", System.ComponentModel.ListSortDirection.Ascending);
        // item9 sorts before item10 as the numbers would, not by character.
        Assert.Equal(new[] { "item1", "item9", "item10" }, new[] { list[0].ServerName, list[1].ServerName, list[2].ServerName });

        // A null name must not break a descending sort; the only check is that all four items
        // remain.
        list.Add(new ManuallyAddedServer { ServerName = null });
        list.Sort("ServerName", System.ComponentModel.ListSortDirection.Descending);
        Assert.Equal(4, list.Count);
    }

    [Fact]
    public void FiltersRoundTripThroughTheirString()
    {
        List<Filter> filters = new List<Filter> { new Filter(enFilterOperator.NONE, "Source", "abc"), new Filter(enFilterOperator.AND, "Data", "x") };
        string text = FilterHelper.GetFiltersString(filters);
        // Each filter is operator, field and value joined by |, and filters are separated by a
        // newline.
        Assert.Equal("NONE|Source|abc\nAND|Data|x", text);
        // The trailing malformed line is skipped, leaving the two good filters.
        List<Filter> back = FilterHelper.GetFilters(text + "\nbroken");
        Assert.Equal(2, back.Count);
        Assert.Equal(("Data", "x", enFilterOperator.AND), (back[1].FilterField, back[1].FilterValue, back[1].Operator));
        Assert.Equal(enFilterField.Data, FilterHelper.GetFilterFieldType("Data"));
        // An unknown field name falls back to Source.
        Assert.Equal(enFilterField.Source, FilterHelper.GetFilterFieldType("unknown"));
    }

    [Fact]
    public void ManuallyAddedServersFileWritesAndReadsBack()
    {
        string file = Path.GetTempFileName();
        ManuallyAddedServersConfiguration config = new ManuallyAddedServersConfiguration();
        config.Data.Add(new ManuallyAddedServer { MachineName = "host2", ServerName = "Second", WCFPort = 8061 });
        Assert.True(config.WriteToFile(file));

        ManuallyAddedServersConfiguration read = new ManuallyAddedServersConfiguration();
        Assert.True(read.ReadFromFile(file));
        Assert.Equal(8061, Assert.Single(read.Data).WCFPort);
        // A missing file gives false rather than an exception.
        Assert.False(read.ReadFromFile(file + ".missing"));
    }

    [Fact]
    public void ProfileResolutionShowsWithAnX()
    {
        ProfileDefinition profile = new ProfileDefinition("High", 25, 2048, "1280x720", true);
        // Given as 1280x720, the resolution is stored with * in Resolution, while
        // DisplayResolution returns the x form.
        Assert.Equal("1280*720", profile.Resolution);
        Assert.Equal("1280x720", profile.DisplayResolution);
        Assert.Equal("High", profile.ToString());
    }
}
