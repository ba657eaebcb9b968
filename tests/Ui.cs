using System;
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
        Form box = Answer<Form>(f => { f.DialogResult = result; f.Close(); }, action, f => f.GetType().Name == "MessageBoxForm");
        return box?.Text;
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

    public static T Find<T>(Control parent, string name) where T : Control
    {
        return (T)parent.Controls.Find(name, true).Single();
    }
}
