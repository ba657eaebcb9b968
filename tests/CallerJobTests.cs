/*
 * Unit checks of program helpers that run without a server: the XML round trip of the hand-added
 * server list, a binding list that moves changes made on other threads onto the creating thread,
 * encoder licence counting, and a two-column grid comparer. The threading test installs a Windows
 * Forms synchronization context for its duration. It restores the previous context in finally so
 * that later tests on the same thread do not inherit it.
 */
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Melledor.StreamingServer.Comms.WCF;
using StreamingServerServiceConfigurationToolWCF;
using Xunit;

public class CallerJobTests
{
    [Fact]
    public void ServerListRoundTripsAsAnXmlRoot()
    {
        // The expected text of this hand-added server starts with *. The asserts look only at that
        // text and at the nested replication list.
        ServerData server = new ServerData("host1", "First", "Lab", 8061) { ManuallyAdded = true, EP = new System.Net.IPEndPoint(0, 8262) };
        server.ServersToReplicateTo.Add(new ServerToReplicate { MachineName = "host2", WCFPort = 8062, ServerName = "Second" });
        XmlSerializer serializer = new XmlSerializer(typeof(ManaullyAddedServerDatas));
        StringWriter xml = new StringWriter();
        serializer.Serialize(xml, new ManaullyAddedServerDatas { server });

        // Reading back as the same root type shows the list serialises as an XML root, with each
        // server's replication targets nested inside it.
        ManaullyAddedServerDatas back = (ManaullyAddedServerDatas)serializer.Deserialize(new StringReader(xml.ToString()));
        Assert.Equal("* First - host1:8061", Assert.Single(back).ToString());
        Assert.Equal("host2", Assert.Single(back[0].ServersToReplicateTo).MachineName);
    }

    [Fact]
    public void ChangesFromAnotherThreadLandOnTheCreatingThread()
    {
        SynchronizationContext before = SynchronizationContext.Current;
        using (WindowsFormsSynchronizationContext ui = new WindowsFormsSynchronizationContext())
        {
            // Set before the list is built, since the test relies on the list being created under
            // this context.
            SynchronizationContext.SetSynchronizationContext(ui);
            try
            {
                ThreadSyncedBindingList<string> list = new ThreadSyncedBindingList<string> { "here" };
                int uiThread = Thread.CurrentThread.ManagedThreadId, raisedOn = 0;
                list.ListChanged += (s, e) => raisedOn = Thread.CurrentThread.ManagedThreadId;
                Assert.Single(list);

                Thread worker = new Thread(() => list.Add("there"));
                worker.Start();
                worker.Join();
                // Right after the worker ends, the list still holds one item. The add has been
                // posted rather than applied, and the test relies on Ui.WaitFor letting the UI
                // thread run it.
                Assert.Single(list);
                Ui.WaitFor(() => list.Count == 2);
                // The ListChanged handler ran on the test's own thread, not on the worker.
                Assert.Equal(uiThread, raisedOn);

                // A clear and the adds after it are posted before any of them runs.
                worker = new Thread(() => { list.Clear(); list.Add("a"); list.Add("b"); });
                worker.Start();
                worker.Join();
                Ui.WaitFor(() => string.Join(",", list) == "a,b");
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(before);
            }
        }
    }

    [Fact]
    public void TakingAnEncoderLicenceCountsDownOnlyItsOwnTypeAndNotBelowZero()
    {
        // Starting counts are 2 unrestricted, 0 VB3X, 1 VB2X and 1 VB1X.
        int unrestricted = 2, vb3 = 0, vb2 = 1, vb1 = 1;
        HelperFunctions.UpdateAvailableEncoderLicencesFromEncoderType(EncoderLicenceType.Unrestricted, ref unrestricted, ref vb3, ref vb2, ref vb1);
        HelperFunctions.UpdateAvailableEncoderLicencesFromEncoderType(EncoderLicenceType.VB3X, ref unrestricted, ref vb3, ref vb2, ref vb1);
        HelperFunctions.UpdateAvailableEncoderLicencesFromEncoderType(EncoderLicenceType.VB1X, ref unrestricted, ref vb3, ref vb2, ref vb1);
        HelperFunctions.UpdateAvailableEncoderLicencesFromEncoderType(EncoderLicenceType.Any, ref unrestricted, ref vb3, ref vb2, ref vb1);
        // Traced: Unrestricted takes 2 to 1, VB3X leaves 0 at 0, VB1X takes 1 to 0, and Any
        // changes nothing, so VB2X keeps its 1.
        Assert.Equal((1, 0, 1, 0), (unrestricted, vb3, vb2, vb1));
    }

    [Fact]
    public void RowsSortByOneColumnThenTheOther()
    {
        using (DataGridView grid = new DataGridView())
        {
            grid.Columns.Add("Name", "Name");
            grid.Columns.Add("Port", "Port");
            foreach (string[] row in new[] { new[] { "b", "1" }, new[] { "a", "1" }, new[] { "b", "2" } })
                grid.Rows.Add(row);
            // Name ascending first, then Port descending among equal names. Rows b1, a1, b2 become
            // a1 first, then b2 before b1.
            grid.Sort(new FormUser.MyTwoColumnComparer("Name", SortOrder.Ascending, "Port", SortOrder.Descending));
            // The grid's new-row placeholder is skipped so that only the three added rows are
            // compared.
            Assert.Equal(new[] { "a1", "b2", "b1" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value + "" + r.Cells[1].Value));
        }
    }
}
