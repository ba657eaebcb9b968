/*
 * Drives the hand-added servers dialog through its private add, update, remove and OK handlers. A
 * machine name already in the dialog's list is refused with a message, and so is one in the other
 * servers list, whatever its case. Edits reach Data and DataChanged only on OK, and the ServerData
 * objects handed in keep their values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using StreamingServerServiceConfigurationToolWCF;
using Xunit;

public class ManuallyAddedServersTests
{
    [Fact]
    public void AddEditRemoveEndInDataAndDuplicatesInEitherListAreRefused()
    {
        ServerData first = new ServerData("host1", "First", "", 8060) { ManuallyAdded = true };
        ServerData second = new ServerData("host2", "Second", "", 8060) { ManuallyAdded = true };
        List<ServerData> others = new List<ServerData> { new ServerData("host3", "Found", "", 8060) };
        using (FormManuallyAddedServers form = new FormManuallyAddedServers(new BindingList<ServerData> { first, second }, others))
        {
            form.Show();
            DataGridView grid = Ui.Find<DataGridView>(form, "dataGridViewServers");
            TextBox machine = Ui.Find<TextBox>(form, "txbMachineName");
            // Each private click handler is found by name and invoked with a null sender and empty
            // arguments.
            Action<string> click = name => typeof(FormManuallyAddedServers).GetMethod(name + "_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });

            // The server name and port boxes hold the current row's First and 8060.
            foreach (string duplicate in new[] { "HOST3", "host2" })
            {
                machine.Text = duplicate;
                // HOST3 differs from a found server only in case, and host2 is already listed, so
                // each add must be refused.
                Assert.NotNull(Ui.MessageBox(() => click("buttonAdd")));
            }
            machine.Text = "host4";
            // host4 is new, so it is added with the boxes' First and 8060 and no message appears.
            Assert.Null(Ui.MessageBox(() => click("buttonAdd")));

            grid.CurrentCell = grid.Rows[0].Cells[0];
            machine.Text = "host2";
            // Row 0 may not take host2, which the second row already uses.
            Assert.NotNull(Ui.MessageBox(() => click("buttonUpdate")));
            machine.Text = "host1";
            Ui.Find<TextBox>(form, "txbServerName").Text = "Renamed";
            // host1 is row 0's own machine, so this update goes through.
            click("buttonUpdate");

            grid.CurrentCell = grid.Rows[1].Cells[0];
            click("buttonRemove");
            // Removing and updating do not yet mark the dialog changed; OK does.
            Assert.False(form.DataChanged);
            click("buttonOK");

            Assert.True(form.DataChanged);
            // "* " marks a manually added server.
            Assert.Equal(new[] { "* Renamed - host1:8060", "* First - host4:8060" }, form.Data.Select(s => s.ToString()));
            // The rename reached Data without changing the ServerData given to the form.
            Assert.Equal("First", first.ServerName);
        }
    }
}
