using System.Windows.Forms;

public class BaseForm : Form
{
    /// <summary>
    /// Set while a file dialog of the program is open.
    /// </summary>
    public static bool FileDialogOpen;

    /// <summary>
    /// Lets MainForm.WndProc bring the window forward when it is signalled.
    /// </summary>
    public static bool ActivateOnSignal;
}

public static class Dialogs
{
    public static DialogOutcome Show(string title, string text, MessageButtons buttons, MessageIcon icon)
    {
        return ShowMessage(text, title, buttons, icon);
    }

    public static DialogOutcome ShowMessage(string text, string title, MessageButtons buttons, MessageIcon icon)
    {
        return (DialogOutcome)MessageBox.Show(text, title, (MessageBoxButtons)buttons, (MessageBoxIcon)icon);
    }
}
