/*
 * Drives the users dialog, the single-user dialog and the mobile client and encoder configuration
 * dialogs through their private handlers, with the Ui helpers answering each modal dialog from a
 * timer. Each test seeds server state before the main window loads, acts on the forms, then reads
 * the stored users or streams back from c.Server.State rather than from the grid. Every access to
 * that state here takes its lock. Changes made through the server reach an open grid only after
 * the dialog reloads, so grid checks after a change go through WaitFor.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Melledor.StreamingServer.Comms.WCF;
using Melledor.StreamingServer.Common;
using StreamingServerServiceConfigurationToolWCF;
using StreamingServerServiceWCFInterface;
using Xunit;

// The users jobs behind the licence check, through the main window's real client and the stand-in.
public class UsersTests
{
    /// <summary>
    /// The edit test expects this id as carol's only stream and her default stream after it ticks
    /// encoder row 1 and picks default index 2. The reopened dialog then shows that default as
    /// Loading Bay.
    /// </summary>
    const string Bay = "0b8e5a47-2f6c-4d13-b7a9-5e4d3c2b1a02";

    /// <summary>
    /// The grid then lists admin,carol,dave, so an admin user is already present before these two
    /// are added. carol, and erin where a test adds her, have AllowVB1XViewer and are the ones the
    /// mobile client lists offer; dave is not.
    /// </summary>
    static Connected WithUsers(Action<StreamingServer.ServerState> more = null) => new Connected(prepare: s =>
    {
        lock (s.State)
        {
            s.State.Users.Add(new User { Guid = "c", Name = "carol", Password = "pw", AllowVB1XViewer = true });
            s.State.Users.Add(new User { Guid = "d", Name = "dave", Password = "pw", LastConnectedDisplay = "yesterday" });
            // Extra users go in under the same lock, so they are present together with carol and
            // dave.
            more?.Invoke(s.State);
        }
    });

    /// <summary>
    /// Returns null when no stored user has exactly that name, which the delete test checks.
    /// </summary>
    static User Stored(Connected c, string name)
    {
        lock (c.Server.State)
            return c.Server.State.Users.FirstOrDefault(u => u.Name == name);
    }

    // Opens the Users dialog through the main window's handler, runs act in it and closes it.
    static void InUsers(Connected c, Action<FormUsers, DataGridView> act) => Assert.NotNull(Ui.Answer<FormUsers>(f =>
    {
        // act runs inside Answer's timer tick while the dialog is modal, so nested Answer or
        // MessageBox calls in act get their own timers ticking in that loop.
        act(f, Ui.Find<DataGridView>(f, "dataGridView1"));
        // Closing ends ShowDialog so Answer can return the form; a null result means the dialog
        // never opened, and the assert fails.
        Ui.Find<Button>(f, "buttonClose").PerformClick();
    }, Ui.Click(c.Form, "toolStripButtonUsers_Click")));

    /// <summary>
    /// Lists names in row order, e.g. "admin,carol,dave"; the search checks expect users filtered
    /// out to be absent from Rows.
    /// </summary>
    static string Names(DataGridView grid) => string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => ((User)r.DataBoundItem).Name));

    /// <summary>
    /// Reads the binding source's current item, not the grid's selected cells.
    /// </summary>
    static User Current(FormUsers f) => (User)Ui.Field<BindingSource>(f, "bindingSourceUsers").Current;

    // Clicks the user dialog's OK and returns the text of the message box that follows, if any.
    static string Ok(FormUser u, string name = null)
    {
        // Stays null when OK shows no message box, so null means the dialog accepted the input.
        string text = null;
        if (name != null)
            Ui.Find<TextBox>(u, "textUsername").Text = name;
        // The message is read from the box's private msgbox_text field because its Text is the
        // caption; closing the box lets PerformClick return.
        Ui.Answer<Form>(f => { text = Ui.Field<string>(f, "msgbox_text"); f.Close(); }, () => Ui.Find<Button>(u, "buttonOKUser").PerformClick(), f => f.GetType().Name == "MessageBoxForm");
        return text;
    }

    // Ticks the check list that handler opens; returns the items offered and the following message box's caption.
    static string Choose(Action handler, params bool[] ticks)
    {
        string offered = null;
        // The outer MessageBox wraps the whole list dialog, so its timer catches the box shown
        // after the list closes.
        string caption = Ui.MessageBox(() => Ui.Answer<FormCheckSelectItems>(f =>
        {
            ListView list = Ui.Find<ListView>(f, "listItems");
            offered = string.Join(",", list.Items.Cast<ListViewItem>().Select(i => i.Text));
            // Ticks apply to the first ticks.Length items in list order; the rest keep the tick
            // the dialog gave them.
            for (int i = 0; i < ticks.Length; i++)
                list.Items[i].Checked = ticks[i];
            Ui.Find<Button>(f, "buttonOK").PerformClick();
        }, handler));
        // For example "carol,erin -> Update" after both are unticked and nothing is copied.
        return offered + " -> " + caption;
    }

    /// <summary>
    /// The Users button is disabled, yet the handler still opens the dialog, and the outer null
    /// means no message box came up.
    /// </summary>
    [Fact]
    public void UsersAreListedAndFoundByNameOrLastConnectedBehindTheLicenceCheck()
    {
        using (Connected c = WithUsers())
        {
            Assert.False(Ui.Field<ToolStripButton>(c.Form, "toolStripButtonUsers").Enabled);
            Assert.Null(Ui.MessageBox(() => InUsers(c, (f, grid) =>
            {
                Assert.Equal("admin,carol,dave", Names(grid));
                TextBox find = Ui.Find<TextBox>(f, "txbQuickFindEncoder");
                // "AR" finds carol and not admin, so the search ignores case.
                find.Text = "AR";
                Assert.Equal("carol", Names(grid));
                // "yester" is in dave's LastConnectedDisplay only, so that column is searched as
                // well as names.
                find.Text = "yester";
                Assert.Equal("dave", Names(grid));
                Ui.Click(f, "btnCancelEncoderSearch_Click")();
                Assert.Equal("admin,carol,dave", Names(grid));
                // A letter makes the first user it starts current, so Edit and Delete act on that user.
                Ui.Call(f, "dataGridView1_KeyPress", grid, new KeyPressEventArgs('D'));
                // The lower-case dave matches 'D', so this match also ignores case.
                Assert.Equal("dave", Current(f).Name);
            })));
        }
    }

    [Fact]
    public void AListThatFailedToLoadTakesASearchAndAnAddedUser()
    {
        using (Connected c = WithUsers())
        {
            // The server is gone, so the dialog's first load fails.
            c.Server.Dispose();
            // Built directly with the main window's client and shown modeless, so its load runs
            // against the disposed server.
            using (FormUsers f = new FormUsers(Ui.Field<IStreamingServerServiceWCFInterface>(c.Form, "_wcfServiceClient"), c.Form, null))
            {
                f.Show();
                Ui.Find<TextBox>(f, "txbQuickFindEncoder").Text = "a";
                // After the failed load, neither the search text nor this added user puts a row in
                // the grid.
                f.ConfigManager_UserAdded(new User { Guid = "x" });
                Assert.Equal(0, Ui.Find<DataGridView>(f, "dataGridView1").Rows.Count);
            }
        }
    }

    [Fact]
    public void AddedUserIsStoredAndListedAndBadOrTakenNamesAreRefused()
    {
        using (Connected c = WithUsers())
            InUsers(c, (f, grid) =>
            {
                Assert.NotNull(Ui.Answer<FormUser>(u =>
                {
                    // Administrator cannot be ticked when adding a user.
                    Assert.False(Ui.Find<CheckBox>(u, "checkBoxAdmin").Enabled);
                    Assert.Equal("Username cannot be blank", Ok(u, " "));
                    Assert.Equal("Username contains invaild characters", Ok(u, "a|b"));
                    // "ADMIN" clashes with admin, so uniqueness ignores case.
                    Assert.Equal("Username already exists", Ok(u, "ADMIN"));
                    Ui.Find<TextBox>(u, "textPassword").Text = "secret";
                    // Surrounding spaces are dropped, since the user is stored as "bob".
                    Assert.Null(Ok(u, " bob "));
                }, Ui.Click(f, "toolStripButtonAddUser_Click")));
                Assert.Equal("secret", Stored(c, "bob").Password);
                // The new user is appended after the existing ones and becomes current.
                Ui.WaitFor(() => Names(grid) == "admin,carol,dave,bob");
                Assert.Equal("bob", Current(f).Name);
            });
    }

    [Fact]
    public void AUserNotCreatedForALostConnectionIsToldAndTheDialogStaysOpen()
    {
        using (Connected c = WithUsers())
        using (FormUser u = new FormUser(Ui.Field<IStreamingServerServiceWCFInterface>(c.Form, "_wcfServiceClient"), c.Form, null))
        {
            u.Show();
            // The server goes away after the dialog is shown, so the create call on OK fails.
            c.Server.Dispose();
            Assert.StartsWith("Failed to create user: ", Ok(u, "bob"));
            // None means the failure did not close the dialog.
            Assert.Equal(DialogResult.None, u.DialogResult);
        }
    }

    [Fact]
    public void EditedUserGetsPasswordEncodersAndDefaultStreamAndStaysSelected()
    {
        using (Connected c = WithUsers())
            InUsers(c, (f, grid) =>
            {
                // Row 1 is carol.
                grid.CurrentCell = grid.Rows[1].Cells[1];
                Assert.NotNull(Ui.Answer<FormUser>(u =>
                {
                    // Another user's name is refused on edit too, again ignoring case.
                    Assert.Equal("Username already exists", Ok(u, "Admin"));
                    Ui.Find<TextBox>(u, "textPassword").Text = "new";
                    Ui.Find<DataGridView>(u, "dataGridViewEncoders").Rows[1].Cells["ColumnSelected"].Value = true;
                    Ui.Find<ComboBox>(u, "comboDefault").SelectedIndex = 2;
                    Assert.Null(Ok(u, "carol"));
                }, () => Ui.Call(f, "dataGridView1_CellMouseDoubleClick", grid, new DataGridViewCellMouseEventArgs(1, 1, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)))));
                User carol = Stored(c, "carol");
                // Compares password, the single chosen stream and the default stream at once.
                Assert.Equal(("new", Bay, Bay), (carol.Password, string.Join(",", carol.Streams), carol.DynamicStream));

                // The list reloads on each change and keeps carol selected.
                Ui.WaitFor(() => ((User)grid.Rows[1].DataBoundItem).Password == "new");
                Assert.Equal("carol", Current(f).Name);
                Assert.NotNull(Ui.Answer<FormUser>(u =>
                {
                    // The default chosen before is shown by name when the dialog reopens.
                    Assert.Equal("Loading Bay", Ui.Find<ComboBox>(u, "comboDefault").Text);
                    Ui.Find<ComboBox>(u, "comboDefault").SelectedIndex = 0;
                    Assert.Null(Ok(u));
                }, Ui.Click(f, "editUserToolStripMenuItem_Click")));
                // Index 0 stores an empty default stream.
                Assert.Equal("", Stored(c, "carol").DynamicStream);
            });
    }

    [Fact]
    public void AdministratorIsSetAndRemovedDeleteAsksFirstAndClosingWithoutAdminWarns()
    {
        using (Connected c = WithUsers())
        {
            InUsers(c, (f, grid) =>
            {
                // A right-click on carol while admin is current, as .NET sends it.
                Ui.Call(f, "dataGridView_CellMouseDown", grid, new DataGridViewCellMouseEventArgs(1, 1, 0, 0, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
                // The menu acts on carol, the right-clicked row, not on admin.
                Ui.Click(f, "toolStripMenuItemSetAdmin_Click")();
                Assert.True(Stored(c, "carol").AllowAdmin);
                // Cell 0 shows the administrator flag.
                Ui.WaitFor(() => (bool)grid.Rows[1].Cells[0].Value);
                Ui.Click(f, "toolStripMenuItemRemoveAdmin_Click")();
                Assert.False(Stored(c, "carol").AllowAdmin);

                // Answering No keeps carol.
                Assert.Equal("Confirm Delete", Ui.MessageBox(Ui.Click(f, "deleteUserToolStripMenuItem_Click"), DialogResult.No));
                Assert.NotNull(Stored(c, "carol"));
                Ui.MessageBox(Ui.Click(f, "deleteUserToolStripMenuItem_Click"), DialogResult.Yes);
                Assert.Null(Stored(c, "carol"));
                Ui.WaitFor(() => Names(grid) == "admin,dave");
            });
            // With carol's right removed, admin is the last administrator; removing it brings a
            // box captioned Admin User before the dialog closes.
            Assert.Equal("Admin User", Ui.MessageBox(() => InUsers(c, (f, grid) => Ui.Click(f, "toolStripMenuItemRemoveAdmin_Click")())));
        }
    }

    [Fact]
    public void RightsAreComposedQuicklyAndAdminOnlyDisablesThem()
    {
        using (Connected c = WithUsers())
            InUsers(c, (f, grid) =>
            {
                Assert.NotNull(Ui.Answer<FormUser>(u =>
                {
                    Ui.Find<CheckBox>(u, "chkSelectAll").Checked = true;
                    Ui.Find<CheckBox>(u, "checkBoxPTZ").Checked = false;
                    // Unticking one right clears the select-all tick.
                    Assert.False(Ui.Find<CheckBox>(u, "chkSelectAll").Checked);
                    Ui.Find<CheckBox>(u, "checkBoxSelectAll").Checked = true;
                    // Fills an eight-character letters-and-digits password.
                    Ui.Click(u, "buttonRandomise_Click")();
                    Assert.Null(Ok(u, "bob"));
                }, Ui.Click(f, "toolStripButtonAddUser_Click")));
                User bob = Stored(c, "bob");
                Assert.Matches("^[A-Za-z0-9]{8}$", bob.Password);
                // PTZ stays off; Streams.Count of 2 shows checkBoxSelectAll chose every encoder.
                Assert.Equal((false, true, true, true, true, 2), (bob.AllowPTZ, bob.AllowInput, bob.AllowRemoteServices, bob.AllowFileDelete && bob.AllowEventDelete, bob.AllowUserConfiguration, bob.Streams.Count));

                grid.CurrentCell = grid.Rows[0].Cells[1];
                Assert.NotNull(Ui.Answer<FormUser>(u =>
                {
                    Func<string> enabled = () => string.Join(",", new[] { "groupBoxPermissions", "groupBox1", "comboDefault", "checkBoxSuperUser" }.Select(n => Ui.Find<Control>(u, n).Enabled));
                    // All four are disabled while the user is an administrator.
                    Assert.Equal("False,False,False,False", enabled());
                    Ui.Find<CheckBox>(u, "checkBoxAdmin").Checked = false;
                    // Unticking administrator enables three of them; checkBoxSuperUser stays
                    // disabled.
                    Assert.Equal("True,True,True,False", enabled());
                    u.Close();
                }, Ui.Click(f, "editUserToolStripMenuItem_Click")));
            });
    }

    [Fact]
    public void ClientConfigurationIsResetOrCopiedToChosenMobileViewersOnly()
    {
        using (Connected c = WithUsers(s => s.Users.Add(new User { Guid = "e", Name = "erin", AllowVB1XViewer = true })))
        using (FormEditMobileClientConfig editor = new FormEditMobileClientConfig("", Ui.Field<IStreamingServerServiceWCFInterface>(c.Form, "_wcfServiceClient")))
            Assert.NotNull(Ui.Answer<FormEditMobileClientConfig>(ed =>
            {
                string defaults = new MobileClientConfigHelper().GenerateConfigXml();
                // With no ticks changed both viewers are reset, so the list starts with every item
                // ticked.
                Assert.Equal("carol,erin -> Mobile Client Configuration", Choose(Ui.Click(ed, "btnResetAllClients_Click")));
                // dave is never offered and keeps his empty configuration.
                Assert.Equal((defaults, defaults, ""), (Stored(c, "carol").MobileApplictionConfigXml, Stored(c, "erin").MobileApplictionConfigXml, Stored(c, "dave").MobileApplictionConfigXml));

                Ui.Find<CheckBox>(ed, "chkShowBandwidth").Checked = true;
                // Unticking both copies nothing and shows an Update box.
                Assert.Equal("carol,erin -> Update", Choose(Ui.Click(ed, "btnCopyToAllClients_Click"), false, false));
                // Only carol is unticked, so erin alone gets the copy.
                Assert.Equal("carol,erin -> Mobile Client Configuration", Choose(Ui.Click(ed, "btnCopyToAllClients_Click"), false));
                Assert.Equal(defaults, Stored(c, "carol").MobileApplictionConfigXml);
                Assert.Contains("<ShowBandwidth>true</ShowBandwidth>", Stored(c, "erin").MobileApplictionConfigXml);
                // A user deleted while the choice is open refuses the copy, and that is told.
                Assert.Equal("Error", Ui.MessageBox(() => Ui.Answer<FormCheckSelectItems>(f =>
                {
                    // carol goes while the list is open; OK then fails the copy with an Error box.
                    lock (c.Server.State)
                        c.Server.State.Users.RemoveAll(u => u.Name == "carol");
                    Ui.Find<Button>(f, "buttonOK").PerformClick();
                }, Ui.Click(ed, "btnCopyToAllClients_Click"))));
                ed.Close();
            }, () => editor.ShowDialog()));
    }

    [Fact]
    public void EncoderConfigurationIsResetOrCopiedToChosenMobileEncodersFromTheEncoderDialog()
    {
        // Side Gate is added beside Loading Bay, which Connected already holds.
        using (Connected c = new Connected(prepare: s => { lock (s.State) s.State.Streams.Add(new Stream { Guid = "g", Name = "Side Gate", EncoderLicenceType = EncoderLicenceType.MobileLite }); }))
        {
            Func<string, string> xml = name => { lock (c.Server.State) return c.Server.State.Streams.Single(s => s.Name == name).MobileApplictionConfigXml; };
            Assert.NotNull(Ui.Answer<FormStream>(fs =>
            {
                Assert.NotNull(Ui.Answer<FormEditMobileEncoderConfig>(ed =>
                {
                    string defaults = new MobileEncoderConfigHelper().GenerateConfigXml();
                    Assert.Equal("Loading Bay,Side Gate -> Mobile Encoder Configuration", Choose(Ui.Click(ed, "btnResetAllEncoders_Click")));
                    Assert.Equal((defaults, defaults), (xml("Loading Bay"), xml("Side Gate")));

                    Ui.Find<CheckBox>(ed, "chkH265").Checked = true;
                    // The copy list offers only Side Gate, leaving out Loading Bay, the stream
                    // whose dialog is open.
                    Assert.Equal("Side Gate -> Update", Choose(Ui.Click(ed, "btnCopyToAllEncoders_Click"), false));
                    Assert.Equal("Side Gate -> Mobile Encoder Configuration", Choose(Ui.Click(ed, "btnCopyToAllEncoders_Click")));
                    Assert.Contains("<H265>true</H265>", xml("Side Gate"));
                    // Loading Bay keeps the reset defaults after the copy.
                    Assert.Equal(defaults, xml("Loading Bay"));
                    // An encoder deleted while the choice is open refuses the copy, and that is told.
                    Assert.Equal("Error", Ui.MessageBox(() => Ui.Answer<FormCheckSelectItems>(f =>
                    {
                        lock (c.Server.State)
                            c.Server.State.Streams.RemoveAll(s => s.Name == "Side Gate");
                        Ui.Find<Button>(f, "buttonOK").PerformClick();
                    }, Ui.Click(ed, "btnCopyToAllEncoders_Click"))));
                    ed.Close();
                }, () => Ui.Find<Button>(fs, "btnEditMobileEncoderConfiguration").PerformClick()));
                fs.Close();
            }, () => Ui.Call(c.Form, "EditStream", c.Rows<Stream>("dataGridViewStreams").Single(s => s.Name == "Loading Bay"))));
        }
    }
}
