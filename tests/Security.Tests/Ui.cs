using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

/// <summary>
/// Drives the program's windows as a user would: answers the dialogs that open while an action
/// runs, and reaches the form's own members.
/// </summary>
internal static class Ui
{
    static Ui()
    {
        // Settings are kept in a temporary folder, not the user's.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "security-tests-" + Guid.NewGuid()));
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Environment.GetEnvironmentVariable("XDG_DATA_HOME"));
    }

    /// <summary>
    /// Runs the action; each dialog that opens meanwhile goes to the next answer in turn.
    /// </summary>
    public static void Answer(Action action, params Action<Form>[] answers)
    {
        int next = 0;
        Form answered = null;
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += (sender, e) => {
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Visible && form != answered && form.Modal);
            if (dialog != null && next < answers.Length)
            {
                answered = dialog;
                answers[next++](dialog);
            }
        };
        timer.Start();
        try
        {
            action();
        }
        finally
        {
            timer.Dispose();
        }
        if (next != answers.Length)
        {
            throw new InvalidOperationException(next + " of " + answers.Length + " dialogs were answered");
        }
    }

    /// <summary>
    /// Clicks the dialog's button that shows the text.
    /// </summary>
    public static Action<Form> Click(string text)
    {
        return form => Find<Button>(form, button => button.Text.Replace("&", "") == text).PerformClick();
    }

    public static T Find<T>(Control parent, Func<T, bool> match) where T : Control
    {
        foreach (Control control in parent.Controls)
        {
            if (control is T found && match(found))
            {
                return found;
            }
            T inner = Find(control, match);
            if (inner != null)
            {
                return inner;
            }
        }
        return null;
    }

    public static T Get<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
    }

    public static object Call(object owner, string name, params object[] args)
    {
        try
        {
            return owner.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(owner, args);
        }
        catch (TargetInvocationException ex)
        {
            throw ex.InnerException;
        }
    }

    /// <summary>
    /// Lets the window handle what is queued.
    /// </summary>
    public static void Pump()
    {
        for (int i = 0; i < 5; i++)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(20);
        }
    }
}
