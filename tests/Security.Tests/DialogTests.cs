using System;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The dialogs and the byte editor, answered through their own controls.
/// </summary>
public class DialogTests
{
    [Fact]
    public void PromptValueReturnsTheNumberOnOkAndReportsCancel()
    {
        int value = -1;
        Ui.Answer(() => value = SettingsDialog.PromptValue(255, "Offset", "Go to", 5, true), dialog => {
            NumericUpDown box = Ui.Find<NumericUpDown>(dialog, b => true);
            Assert.True(box.Hexadecimal);
            Assert.Equal(5, box.Value);
            Ui.Find<CheckBox>(dialog, b => true).Checked = false;
            Assert.False(box.Hexadecimal);
            box.Value = 200;
            Ui.Click("OK")(dialog);
        });
        Assert.Equal(200, value);
        Assert.Equal(DialogOutcome.Ok, SettingsDialog.Result);
        Ui.Answer(() => SettingsDialog.PromptValue(255, "Offset", "Go to"), Ui.Click("Cancel"));
        Assert.Equal(DialogOutcome.Cancel, SettingsDialog.Result);
    }

    [Fact]
    public void PickValueReturnsTheChosenValueAndKeepsOkOffWithoutADefault()
    {
        byte value = 0;
        Ui.Answer(() => value = OptionPickerDialog.PickValue("Entry", "Pick", new byte[] { 3, 6, 9 }, 6), dialog => {
            Assert.Equal("6", Ui.Find<ComboBox>(dialog, b => true).Text);
            Ui.Find<ComboBox>(dialog, b => true).SelectedIndex = 2;
            Ui.Accept(dialog);
        });
        Assert.Equal(9, value);
        Assert.Equal(DialogOutcome.Ok, OptionPickerDialog.Result);
        Ui.Answer(() => OptionPickerDialog.PickValue("Entry", "Pick", new byte[] { 3, 6 }, 1), dialog => {
            Assert.False(((Button)dialog.AcceptButton).Enabled);
            Ui.Cancel(dialog);
        });
        Assert.Equal(DialogOutcome.Cancel, OptionPickerDialog.Result);
    }

    [Fact]
    public void PromptTextAcceptsOnlyNonEmptyAsciiText()
    {
        string text = null;
        Ui.Answer(() => text = PromptDialog.PromptWithDefault("Name", "Prompt", "base"), dialog => {
            TextBox box = Ui.Find<TextBox>(dialog, b => true);
            Assert.Equal("base", box.Text);
            box.Text = "";
            Assert.False(((Button)dialog.AcceptButton).Enabled);
            box.Text = "ab中";
            Assert.False(((Button)dialog.AcceptButton).Enabled);
            box.Text = " new name ";
            Ui.Accept(dialog);
        });
        Assert.Equal("new name", text);
        Assert.Equal(DialogOutcome.OK, PromptDialog.Outcome);
        Ui.Answer(() => text = PromptDialog.PromptWithDefault("Name", "Prompt", "base"), Ui.Accept);
        Assert.Equal("base", text);
        Assert.Equal(DialogOutcome.Unchanged, PromptDialog.Outcome);
        // A plain prompt offers no earlier default, and one closed by the system returns nothing.
        Ui.Answer(() => text = PromptDialog.PromptText("Name", "Prompt"), dialog => {
            Assert.Equal("", Ui.Find<TextBox>(dialog, b => true).Text);
            dialog.Close();
        });
        Assert.Null(text);
        Assert.Equal(DialogOutcome.None, PromptDialog.Outcome);
        Ui.Answer(() => text = PromptDialog.PromptText("Name", "Prompt"), Ui.Cancel);
        Assert.Null(text);
        Assert.Equal(DialogOutcome.Cancel, PromptDialog.Outcome);
    }

    [Fact]
    public void ByteEditorStepsWrapsOnlyWhenModifiedAndTakesHex()
    {
        using (Form form = new Form())
        {
            HexByteEditor editor = new HexByteEditor(254);
            form.Controls.Add(editor);
            form.Show();
            TextBox box = Ui.Find<TextBox>(editor, b => true);
            Ui.Find<Button>(editor, b => b.Text == "+").PerformClick();
            Ui.Find<Button>(editor, b => b.Text == "+").PerformClick();
            Assert.Equal(255, editor.Value);
            editor.Modified = true;
            Ui.Call(box, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
            Assert.Equal(0, editor.Value);
            editor.Modified = false;
            Ui.Find<Button>(editor, b => b.Text == "-").PerformClick();
            Assert.Equal(0, editor.Value);
            box.Focus();
            Ui.Type(form, Keys.Up, Keys.Up, Keys.Down);
            Assert.Equal(1, editor.Value);
            KeyPressEventArgs letter = new KeyPressEventArgs('g');
            Ui.Call(box, "OnKeyPress", letter);
            Assert.True(letter.Handled);
            box.Text = "1F";
            Ui.Type(form, Keys.Back);
            Assert.Equal(0x1F, editor.Value);
            Assert.Equal("1F", box.Text);
            form.Close();
        }
    }
}
