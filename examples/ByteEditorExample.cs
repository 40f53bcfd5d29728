// Example: hosts a HexByteEditor on a form and asks for a text through PromptDialog.PromptText.
using System;
using System.Windows.Forms;

internal static class ByteEditorExample
{
    [STAThread]
    private static void Main()
    {
        Application.EnableVisualStyles();
        Form form = new Form { Text = "HexByteEditor example" };
        HexByteEditor editor = new HexByteEditor(0x7F) { Dock = DockStyle.Top };
        editor.ValueChanged += (sender, e) => form.Text = "Value: " + editor.Value.ToString("X2");
        form.Controls.Add(editor);
        form.Shown += (sender, e) => form.Text = "Name: " + (PromptDialog.PromptText("Enter a name", "Example") ?? "(cancelled)");
        Application.Run(form);
    }
}
