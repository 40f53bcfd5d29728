using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

/// <summary>
/// Drives the program's windows as a user would: answers the dialogs that open while an action
/// runs, and reaches the form's own members.
/// </summary>
internal static class Ui
{
    /// <summary>
    /// The run's own folder, for settings and test files; file dialogs list little there.
    /// </summary>
    public static readonly string Folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "security-tests-" + Guid.NewGuid());

    /// <summary>
    /// A new file path in the run's folder.
    /// </summary>
    public static string NewFile() => System.IO.Path.Combine(Folder, Guid.NewGuid() + ".bin");

    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Initialize()
    {
        // A dialog that stays open for twenty seconds was not expected by the test: it is
        // closed, so the test fails instead of waiting.
        new System.Threading.Thread(() => {
            Form open = null;
            for (int seconds = 0; ; System.Threading.Thread.Sleep(1000))
            {
                try
                {
                    Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Modal);
                    seconds = modal == open ? seconds + 1 : 0;
                    open = modal;
                    if (modal != null && seconds == 20)
                    {
                        Console.Error.WriteLine("Closing an unanswered dialog: " + modal.Text);
                        modal.BeginInvoke((Action)modal.Close);
                    }
                }
                catch (InvalidOperationException)
                {
                }
            }
        }) { IsBackground = true }.Start();
        // An exception in an event handler fails the test instead of opening the error dialog.
        Application.ThreadException += (sender, e) => System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.Exception).Throw();
        // Settings are kept in a temporary folder, not the user's.
        System.IO.Directory.CreateDirectory(Folder);
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Folder);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
    }

    /// <summary>
    /// Runs the action; each dialog that opens meanwhile goes to the next answer in turn.
    /// </summary>
    public static void Answer(Action action, params Action<Form>[] answers)
    {
        int next = 0, ticks = 0, answeredAt = 0, seenAt = 0;
        Form seen = null;
        Form answered = null;
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += (sender, e) => {
            // A dialog still open after fifteen seconds was not answered as the test expected: it is
            // closed, so the test fails instead of waiting.
            if (++ticks > 150)
            {
                next = -1;
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToArray())
                {
                    open.Close();
                }
                return;
            }
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Visible && form.Modal);
            // A dialog is answered once it has been shown for half a second: a file dialog still
            // filling its view can lock up when it is answered.
            seenAt = top == seen ? seenAt : ticks;
            seen = top;
            Form dialog = top != answered && ticks - seenAt >= 5 ? top : null;
            // A file dialog may still be filling its view when it is answered and drop the
            // answer: an answered dialog still on top two seconds later gets it again.
            if (top != null && top == answered && ticks - answeredAt > 20)
            {
                dialog = top;
                next--;
            }
            if (dialog != null && next < answers.Length)
            {
                answeredAt = ticks;
                answered = dialog;
                // The answer runs after the tick, so a dialog it opens is answered in turn.
                Action<Form> answer = answers[next++];
                dialog.BeginInvoke((Action)(() => answer(dialog)));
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
    /// Closes the main window, answering Yes when it asks to drop the changes.
    /// </summary>
    public static void CloseDropping(Form form)
    {
        Answer(form.Close, Click("Yes"));
    }

    /// <summary>
    /// Presses the dialog's accept (OK) button, or its cancel button.
    /// </summary>
    public static void Accept(Form form) => ((Button)form.AcceptButton).PerformClick();

    public static void Cancel(Form form) => ((Button)form.CancelButton).PerformClick();

    /// <summary>
    /// Clicks the dialog's button that shows the text.
    /// </summary>
    public static Action<Form> Click(string text)
    {
        return form => Find<Button>(form, button => button.Text.Replace("&", "") == text).PerformClick();
    }

    /// <summary>
    /// Answers a file dialog with the path.
    /// </summary>
    public static Action<Form> ChooseFile(string path)
    {
        return form => {
            Find<ComboBox>(form, box => box.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
            Find<Button>(form, button => button.Text == "Save" || button.Text == "Open").PerformClick();
        };
    }

    /// <summary>
    /// Starts the main window as Program.Main does, with the path on the command line.
    /// </summary>
    public static MainForm StartMain(string path = null)
    {
        AppState.CurrentFile = null;
        // A window left open by a failed test hears no more data changes.
        typeof(AppState).GetField("DataChanged", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        MainForm.CommandLineArgs = path == null ? new string[0] : new[] { path };
        // The stand-in's sizes make a tiny window: it is enlarged as a user would.
        MainForm form = new MainForm { ClientSize = new System.Drawing.Size(800, 500) };
        form.Show();
        Pump();
        return form;
    }

    /// <summary>
    /// A dump file of the given bytes.
    /// </summary>
    public static string Dump(params byte[] bytes)
    {
        string path = NewFile();
        System.IO.File.WriteAllBytes(path, bytes);
        return path;
    }

    /// <summary>
    /// 48 bytes, 0 to 47: shorter than the stand-in's raw-file window, so LoadFile reads it whole.
    /// </summary>
    public static string SmallDump() => Dump(Enumerable.Range(0, 48).Select(i => (byte)i).ToArray());

    /// <summary>
    /// Presses the keys on the focused control of the window, through the message pre-processing
    /// that the message loop does for each key.
    /// </summary>
    public static void Type(Form form, params Keys[] keys)
    {
        foreach (Keys key in keys)
        {
            Control focused = Find<Control>(form, control => control.Focused);
            Message message = Message.Create(focused.Handle, 0x100, (IntPtr)(key & Keys.KeyCode), IntPtr.Zero);
            // A key message carries no modifiers: they are read from the keyboard, so a key with
            // modifiers is raised as the pre-processing raises it.
            if ((key & Keys.Modifiers) != Keys.None)
            {
                typeof(Control).GetMethod("OnPreviewKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(focused, new object[] { new PreviewKeyDownEventArgs(key) });
            }
            else
            {
                focused.PreProcessControlMessage(ref message);
            }
            Pump();
        }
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
