using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Answers the dialogs a handler opens: a timer on the test's thread ticks inside the modal loop
/// of ShowDialog or MessageBox.Show and hands the first visible new form it finds to answer.
/// </summary>
static class Ui
{
    public static T Answer<T>(Action<T> answer, Action action, Func<T, bool> match = null) where T : Form
    {
        T found = null;
        Form[] before = Application.OpenForms.Cast<Form>().ToArray();
        using (Timer timer = new Timer { Interval = 50 })
        {
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && !before.Contains(f) && (match == null || match(f)));
                if (form == null || found != null)
                    return;
                found = form;
                timer.Stop();
                answer(form);
            };
            timer.Start();
            action();
        }
        return found;
    }

    /// <summary>
    /// Closes the message box that action shows and returns its caption, or null when none showed.
    /// </summary>
    public static string MessageBox(Action action, DialogResult result = DialogResult.OK)
    {
        return Answer<Form>(f => { f.DialogResult = result; f.Close(); }, action, f => f.GetType().Name == "MessageBoxForm")?.Text;
    }

    /// <summary>
    /// Runs the message loop until condition holds; fails after ten seconds.
    /// </summary>
    public static void WaitFor(Func<bool> condition)
    {
        DateTime end = DateTime.Now.AddSeconds(10);
        while (!condition())
        {
            Xunit.Assert.True(DateTime.Now < end, "Timed out waiting " + string.Join(" | ", Application.OpenForms.Cast<Form>().Select(f => f.Text)));
            Application.DoEvents();
            System.Threading.Thread.Sleep(20);
        }
    }

    /// <summary>
    /// Answers the dialog T that handler opens: sets the named controls (text, number, tick or list
    /// index) and clicks its OK.
    /// </summary>
    public static void Fill<T>(Action handler, params object[] nameValues) where T : Form =>
        Answer<T>(f =>
        {
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                Control c = Find<Control>(f, (string)nameValues[i]);
                object v = nameValues[i + 1];
                if (c is NumericUpDown n) n.Value = (int)v;
                else if (c is CheckBox b) b.Checked = (bool)v;
                else if (c is ComboBox cmb) cmb.SelectedIndex = (int)v;
                else c.Text = (string)v;
            }
            Find<Button>(f, "buttonOK").PerformClick();
        }, handler);

    /// <summary>
    /// As Fill, then returns the caption of the message box that follows the dialog.
    /// </summary>
    public static string Refused<T>(Action handler, params object[] nameValues) where T : Form
    {
        string caption = null;
        Fill<T>(() => caption = MessageBox(handler), nameValues);
        return caption;
    }

    /// <summary>
    /// Runs action, answers Yes (or OK) to each message box it shows and returns the last one's text.
    /// </summary>
    public static string Says(Action action)
    {
        string text = null;
        List<Form> seen = new List<Form>();
        using (Timer timer = new Timer { Interval = 50 })
        {
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm" && !seen.Contains(f));
                if (box == null)
                    return;
                seen.Add(box);
                text = Field<string>(box, "msgbox_text");
                box.DialogResult = DialogResult.Yes;
                box.Close();
            };
            timer.Start();
            action();
        }
        return text;
    }

    static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

    // Answers the file dialog that action opens with path. Mono's dialog starts in the last folder
    // or on the desktop and says so in a message box when there is none: it gets the file's folder.
    public static void FileDialog(Action action, string path) => Answer<Form>(d =>
    {
        All(d).OfType<ComboBox>().First(b => b.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
        All(d).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
    }, () => { Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Path.GetDirectoryName(path)); action(); }, d => d.GetType().Name == "DialogForm");

    /// <summary>
    /// Calls a private method of the program, such as an event handler.
    /// </summary>
    public static object Call(object target, string method, params object[] args) =>
        target.GetType().GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).Invoke(target, args);

    /// <summary>
    /// An action that calls a private event handler as a click would.
    /// </summary>
    public static Action Click(object target, string handler) => () => Call(target, handler, null, EventArgs.Empty);

    /// <summary>
    /// Reads a private field of the program.
    /// </summary>
    public static T Field<T>(object target, string field) =>
        (T)target.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(target);

    public static T Find<T>(Control parent, string name) where T : Control
    {
        return (T)parent.Controls.Find(name, true).Single();
    }
}
