/*
 * Opens a connected main window and checks that it lists the two streams by name, comes to show
 * two player rows, and puts the connected server's name, Test, first in its title.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class MainWindowTests
{
    [Fact]
    public void ConnectsAndShowsTheServersStreamsAndPlayers()
    {
        using (Connected c = new Connected())
        {
            Assert.Equal(new[] { "Front Entrance", "Loading Bay" }, c.Grid("dataGridViewStreams").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ColumnName"].Value));
            Ui.WaitFor(() => c.Grid("dataGridViewConnectedClients").Rows.Count == 2);
            Assert.Equal("Test - VSSAdmin", c.Form.Text);
        }
    }
}
