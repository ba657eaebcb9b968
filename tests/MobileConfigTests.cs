/*
 * Round-trips the mobile client and mobile encoder settings through their editor forms. Each test
 * builds config XML with a helper and opens an editor on it. It then changes the settings through
 * the editor's private handlers and the smaller forms they open, presses OK, and imports the
 * resulting XML into a fresh helper for comparison. The client tests cover the shown values, theme
 * colour, ports, encryption, and refusing a server whose host repeats another's. The encoder tests
 * cover the three built-in profiles, picking the default by its check box, the drag threshold, the
 * right-click menu, and the limits and duplicate rules for profiles, servers and RTSP sources.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Melledor.StreamingServer.Common;
using Melledor.StreamingServer.Comms.WCF;
using StreamingServerServiceConfigurationToolWCF;
using Xunit;

public class MobileConfigTests
{
    [Fact]
    public void ClientConfigurationOfAUserIsEditedAndHandedBackOnOK()
    {
        // A PtzLockDuration of -1 is shown as Never and must come back unchanged.
        MobileClientConfigHelper given = new MobileClientConfigHelper { ShowBandwidth = true, PtzLockDuration = -1 };
        // Only alpha is set, so the swatch shows 128 over the unchanged 0, 120 and 215.
        given.Themecolour.A = 128;
        given.Servers.ServerList.Add(new ClientServer { Host = "host1", Username = "one" });
        // The edited XML is later read from the user form's private field, not from this User.
        FormUser formUser = new FormUser(new User { Name = "u", MobileApplictionConfigXml = given.GenerateConfigXml() }, null, null, null);

        // The editor opened from the user form first shows the imported values, then is changed
        // and closed with OK.
        Ui.Answer<FormEditMobileClientConfig>(editor =>
        {
            Assert.True(Ui.Find<CheckBox>(editor, "chkShowBandwidth").Checked);
            Assert.Equal("Never", Ui.Find<ComboBox>(editor, "cmbPtzLockDuration").Text);
            Assert.Equal(Color.FromArgb(128, 0, 120, 215), Ui.Find<Panel>(editor, "panelThemeSwatch").BackColor);
            Assert.Equal(1, Ui.Find<DataGridView>(editor, "dataServers").Rows.Count);

            Ui.Find<CheckBox>(editor, "chkShowBandwidth").Checked = false;
            // The new server gets port 5555 and encryption, which come back as 5555 and 1.
            Ui.Fill<FormMobileClientServer>(Ui.Click(editor, "btnAddServer_Click"), "txbHost", "host2", "txbName", "two", "numericPort", 5555, "chkEncryption", true);
            // Only red and alpha change, so the colour comes back as 64, 10, 120, 215.
            Ui.Fill<ColourDialogRGBA>(Ui.Click(editor, "panelThemeSwatch_Click"), "numericRed", 10, "numericAlpha", 64);
            Ui.Call(editor, "btnOK_Click", null, EventArgs.Empty);
        }, Ui.Click(formUser, "btnEditMobileClientConfiguration_Click"));

        MobileClientConfigHelper back = new MobileClientConfigHelper();
        // The result is taken from the user form, which holds the XML the editor handed back on
        // OK.
        back.ImportConfigFromXml(Ui.Field<string>(formUser, "_mobileApplictionConfigXml"));
        Assert.False(back.ShowBandwidth);
        Assert.Equal(-1, back.PtzLockDuration);
        Assert.Equal((64, 10, 120, 215), (back.Themecolour.A, back.Themecolour.R, back.Themecolour.G, back.Themecolour.B));
        // host1 never had a port or encryption set, so it comes back with 4444 and 0.
        Assert.Equal(new[] { "host1|one|4444|0", "host2|two|5555|1" }, back.Servers.ServerList.Select(s => $"{s.Host}|{s.Username}|{s.Port}|{s.Encryption}"));
    }

    [Fact]
    public void ClientServerMatchingAnotherIsRefusedOnAddAndEdit()
    {
        MobileClientConfigHelper given = new MobileClientConfigHelper();
        given.Servers.ServerList.Add(new ClientServer { Host = "host1" });
        given.Servers.ServerList.Add(new ClientServer { Host = "host2" });
        // The editor is built straight from the XML, without a user form around it.
        FormEditMobileClientConfig editor = new FormEditMobileClientConfig(given.GenerateConfigXml(), null);

        // Adding a server with host1 repeats the first row and is refused under the caption Client
        // Server.
        Assert.Equal("Client Server", Ui.Refused<FormMobileClientServer>(Ui.Click(editor, "btnAddServer_Click"), "txbHost", "host1"));
        // Editing row 1, host2, to host1 clashes with row 0 and is refused the same way.
        Assert.Equal("Client Server", Ui.Refused<FormMobileClientServer>(() => Ui.Call(editor, "EditClientServer", 1), "txbHost", "host1"));
        // Row 0 keeps host1 and only gains a name; a row is not compared with itself, so nothing
        // is refused.
        Assert.Null(Ui.Refused<FormMobileClientServer>(() => Ui.Call(editor, "EditClientServer", 0), "txbName", "first"));

        Ui.Call(editor, "btnOK_Click", null, EventArgs.Empty);
        MobileClientConfigHelper back = new MobileClientConfigHelper();
        back.ImportConfigFromXml(editor.MobileApplictionConfigXml);
        // The refused attempts left nothing behind, and host2 still has no username.
        Assert.Equal(new[] { "host1|first", "host2|" }, back.Servers.ServerList.Select(s => $"{s.Host}|{s.Username}"));
    }

    [Fact]
    public void EncoderConfigurationIsEditedAndReturnedOnOK()
    {
        MobileEncoderConfigHelper given = new MobileEncoderConfigHelper { Layout = 2 };
        given.Servers.ServerList.Add(new EncoderServer { Host = "host1", Streamid = "s1" });
        given.Rtspsources.Sources.Add(new RTSPSource { Address = "rtsp://cam1" });
        // The given XML holds no profiles, yet the grid shows three: Low, Medium and High.
        FormEditMobileEncoderConfig editor = new FormEditMobileEncoderConfig(given.GenerateConfigXml(), null, null);
        Assert.Equal(3, Ui.Find<DataGridView>(editor, "dataProfiles").Rows.Count);
        // Layout 2 is shown as Portrait and is saved back as 2.
        Assert.Equal("Portrait", Ui.Find<ComboBox>(editor, "cmbLayout").Text);
        Assert.Equal("rtsp://cam1", Ui.Find<ListBox>(editor, "listRTSPSources").Items[0].ToString());

        // Only name and size are set, so Top keeps the profile form's 6 frames and bitrate 100.
        Ui.Fill<FormMobileEncoderProfile>(Ui.Click(editor, "btnAddProfile_Click"), "txbName", "Top", "numericWidth", 1920, "numericHeight", 1080);
        // Row 2 is High; only its bitrate changes to 3000, while its 25 frames and 1280*720 stay.
        Ui.Fill<FormMobileEncoderProfile>(() => Ui.Call(editor, "EditProfile", 2), "numericBitrate", 3000);
        // The new server gets port 8000, like host1, and is saved with encryption as 1.
        Ui.Fill<FormMobileEncoderServer>(Ui.Click(editor, "btnAddServer_Click"), "txbHost", "host2", "txbName", "s2", "chkEncryption", true);
        // Transport index 0 is saved as 0, while cam1, loaded without a transport, comes back as
        // 1.
        Ui.Fill<FormEditMobileEncoderRTSPSource>(Ui.Click(editor, "buttonAddRTSPSource_Click"), "txbAddress", "rtsp://cam2", "cmbTransport", 0);
        Ui.Call(editor, "btnOK_Click", null, EventArgs.Empty);

        MobileEncoderConfigHelper back = new MobileEncoderConfigHelper();
        back.ImportConfigFromXml(editor.MobileApplictionConfigXml);
        // With no default chosen, Medium is saved as the default profile.
        Assert.Equal((2, "Medium"), (back.Layout, back.DefaultProfile));
        Assert.Equal(new[] { "Low|10|256|352*288", "Medium|15|768|640*480", "High|25|3000|1280*720", "Top|6|100|1920*1080" }, back.Profiles.ProfileList.Select(p => $"{p.Name}|{p.Frames}|{p.Bitrate}|{p.Resolution}"));
        Assert.Equal(new[] { "host1|s1|8000|0", "host2|s2|8000|1" }, back.Servers.ServerList.Select(s => $"{s.Host}|{s.Streamid}|{s.Port}|{s.Encryption}"));
        Assert.Equal(new[] { "rtsp://cam1|1", "rtsp://cam2|0" }, back.Rtspsources.Sources.Select(r => $"{r.Address}|{r.Transport}"));
    }

    [Fact]
    public void ClickingAProfilesDefaultBoxMakesItTheOnlyDefault()
    {
        // Empty XML still gives the three built-in profiles.
        using (FormEditMobileEncoderConfig editor = new FormEditMobileEncoderConfig("", null, null))
        {
            DataGridView grid = Ui.Find<DataGridView>(editor, "dataProfiles");
            editor.Show();
            ((TabControl)grid.Parent.Parent).SelectedTab = (TabPage)grid.Parent;
            // Pressed and released on the High row's box, as the mouse does.
            Rectangle box = grid.GetCellDisplayRectangle(0, 2, false);
            // The grid's tab was selected first so that the cell has a display rectangle; the
            // press lands in the middle of column 0 on row 2, High.
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, box.X + box.Width / 2, box.Y + box.Height / 2, 0);
            // The grid's protected handlers are called in the order a real click raises them.
            foreach (string step in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                Ui.Call(grid, step, click);
            // EditedFormattedValue is read because the box can still be in edit; only High's box
            // is ticked.
            Assert.Equal(new object[] { false, false, true }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].EditedFormattedValue));
            Ui.Call(editor, "btnOK_Click", null, EventArgs.Empty);
            MobileEncoderConfigHelper back = new MobileEncoderConfigHelper();
            back.ImportConfigFromXml(editor.MobileApplictionConfigXml);
            // The ticked box becomes the saved default.
            Assert.Equal("High", back.DefaultProfile);
        }
    }

    [Fact]
    public void AProfileIsDraggedOnlyOnceThePointerLeavesTheBoxAroundThePress()
    {
        using (FormEditMobileEncoderConfig editor = new FormEditMobileEncoderConfig("", null, null))
        {
            DataGridView grid = Ui.Find<DataGridView>(editor, "dataProfiles");
            // Not shown, so a drag that starts returns at once; it clears the pressed flag.
            grid.Rows[0].Selected = true;
            // Every event is on column 1 of row 0 at height 10; only x changes.
            Action<string, int> mouse = (handler, x) => Ui.Call(editor, "dataProfiles_" + handler, grid, new DataGridViewCellMouseEventArgs(1, 0, x, 10, new MouseEventArgs(MouseButtons.Left, 1, x, 10, 0)));
            mouse("CellMouseDown", 10);
            // One pixel stays inside the box around the press, so no drag starts and the pressed
            // flag stays set.
            mouse("CellMouseMove", 11);
            Assert.True(Ui.Field<bool>(editor, "_cellIsPressed"));
            // At x 30 the pointer has left that box, so a drag begins and the flag is cleared.
            mouse("CellMouseMove", 30);
            Assert.False(Ui.Field<bool>(editor, "_cellIsPressed"));
        }
    }

    [Fact]
    public void HeaderClickKeepsTheDefaultAndTheMenuActsOnTheRightClickedProfile()
    {
        using (FormEditMobileEncoderConfig editor = new FormEditMobileEncoderConfig("", null, null))
        {
            DataGridView grid = Ui.Find<DataGridView>(editor, "dataProfiles");
            editor.Show();
            // The events .NET sends: a header click has RowIndex -1, a right-click leaves Low current.
            Action<MouseButtons, int> click = (button, row) => Ui.Call(editor, "dataProfiles_CellMouseClick", grid, new DataGridViewCellMouseEventArgs(0, row, 0, 0, new MouseEventArgs(button, 1, 0, 0, 0)));
            // A left click on the header row must leave the default as Medium.
            click(MouseButtons.Left, -1);
            grid.CurrentCell = grid.Rows[0].Cells[1];
            // Right-clicking High while Low is current points the menu at High.
            click(MouseButtons.Right, 2);
            // The menu opened by the right-click is closed, and its Move Up item is then fired
            // directly.
            Ui.Field<ContextMenuStrip>(editor, "contextMenuProfiles").Close();
            // Move Up acts on High, not on the current Low, giving Low, High, Medium.
            Ui.Call(editor, "contextMenuProfiles_ItemClicked", null, new ToolStripItemClickedEventArgs(Ui.Field<ToolStripMenuItem>(editor, "toolStripMenuItemMoveUp")));
            // OK must save without any message.
            Assert.Null(Ui.MessageBox(() => Ui.Call(editor, "btnOK_Click", null, EventArgs.Empty)));
            MobileEncoderConfigHelper back = new MobileEncoderConfigHelper();
            back.ImportConfigFromXml(editor.MobileApplictionConfigXml);
            Assert.Equal(("Medium", "Low,High,Medium"), (back.DefaultProfile, string.Join(",", back.Profiles.ProfileList.Select(p => p.Name))));
        }
    }

    [Fact]
    public void EncoderEditorKeepsItsLimitsAndRefusesDuplicates()
    {
        MobileEncoderConfigHelper given = new MobileEncoderConfigHelper();
        // Three extra profiles join the three built-in ones, making six.
        for (int i = 4; i <= 6; i++)
            given.Profiles.ProfileList.Add(new Profile { Name = "P" + i, Frames = 5, Bitrate = 100, Resolution = "320*240" });
        given.Servers.ServerList.Add(new EncoderServer { Host = "host1" });
        given.Rtspsources.Sources.Add(new RTSPSource { Address = "rtsp://cam1" });
        FormEditMobileEncoderConfig editor = new FormEditMobileEncoderConfig(given.GenerateConfigXml(), null, null);

        // Low repeats a built-in name, so adding it is refused under the caption Profile.
        Assert.Equal("Profile", Ui.Refused<FormMobileEncoderProfile>(Ui.Click(editor, "btnAddProfile_Click"), "txbName", "Low"));
        // Renaming row 1, Medium, to Low is refused the same way.
        Assert.Equal("Profile", Ui.Refused<FormMobileEncoderProfile>(() => Ui.Call(editor, "EditProfile", 1), "txbName", "Low"));
        Ui.Fill<FormMobileEncoderProfile>(Ui.Click(editor, "btnAddProfile_Click"), "txbName", "P7");
        // P7 makes seven profiles, and the next add is stopped with a Profile message.
        Assert.Equal("Profile", Ui.MessageBox(Ui.Click(editor, "btnAddProfile_Click")));

        // host1 on the default port 8000 repeats the given server.
        Assert.Equal("Encoder Server", Ui.Refused<FormMobileEncoderServer>(Ui.Click(editor, "btnAddServer_Click"), "txbHost", "host1"));
        // The same host on port 8001 is accepted, so a matching host alone is not a clash.
        Ui.Fill<FormMobileEncoderServer>(Ui.Click(editor, "btnAddServer_Click"), "txbHost", "host1", "numericPort", 8001);
        // Moving that new row back to port 8000 would make it equal row 0, so it is refused.
        Assert.Equal("Encoder Server", Ui.Refused<FormMobileEncoderServer>(() => Ui.Call(editor, "EditServers", 1), "numericPort", 8000));

        // cam1 is already listed, so it is refused even with a transport chosen.
        Assert.Equal("RTSP Source", Ui.Refused<FormEditMobileEncoderRTSPSource>(Ui.Click(editor, "buttonAddRTSPSource_Click"), "txbAddress", "rtsp://cam1", "cmbTransport", 0));
        Ui.Fill<FormEditMobileEncoderRTSPSource>(Ui.Click(editor, "buttonAddRTSPSource_Click"), "txbAddress", "rtsp://cam2");
        // Row 1 is cam2, and editing it to cam1 is refused.
        Assert.Equal("RTSP Source", Ui.Refused<FormEditMobileEncoderRTSPSource>(() => Ui.Call(editor, "EditRTSPSource", 1), "txbAddress", "rtsp://cam1"));
        // With two sources listed, a third add is stopped with an RTSP Source message.
        Assert.Equal("RTSP Source", Ui.MessageBox(Ui.Click(editor, "buttonAddRTSPSource_Click")));

        Ui.Call(editor, "btnOK_Click", null, EventArgs.Empty);
        MobileEncoderConfigHelper back = new MobileEncoderConfigHelper();
        back.ImportConfigFromXml(editor.MobileApplictionConfigXml);
        // Refused adds and edits left nothing behind: seven profiles, two servers and two sources
        // come back.
        Assert.Equal(new[] { "Low", "Medium", "High", "P4", "P5", "P6", "P7" }, back.Profiles.ProfileList.Select(p => p.Name));
        Assert.Equal(new[] { "host1|8000", "host1|8001" }, back.Servers.ServerList.Select(s => $"{s.Host}|{s.Port}"));
        Assert.Equal(new[] { "rtsp://cam1", "rtsp://cam2" }, back.Rtspsources.Sources.Select(r => r.Address));
    }
}
