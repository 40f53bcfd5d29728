using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SpdReaderWriterCore;
using Xunit;

/// <summary>
/// Saving, closing and the data actions of the menus, then the copy formats' rules.
/// </summary>
public class FileActionTests
{
    private static readonly byte[] Original = Enumerable.Range(0, 48).Select(i => (byte)i).ToArray();

    private static HexViewer View(MainForm form) => Ui.Get<HexViewer>(form, "hexView");

    private static string LastLog(MainForm form)
    {
        ListView log = Ui.Get<ListView>(form, "logList");
        return log.Items[log.Items.Count - 1].SubItems[2].Text;
    }

    [Fact]
    public void SaveWritesTheEditAndTheViewCountsItSaved()
    {
        string path = Ui.SmallDump();
        using (MainForm form = Ui.StartMain(path))
        {
            View(form).Focus();
            Ui.Type(form, Keys.F, Keys.F);
            Ui.Call(form, "OnSaveClick", form, EventArgs.Empty);
            Assert.Equal(0xFF, File.ReadAllBytes(path)[0]);
            Assert.False(View(form).IsModified);
            Assert.Equal(0xFF, View(form).GetEditedBytes()[0]);
            Ui.Call(form, "OnReadClick", form, EventArgs.Empty);
            Assert.Equal(0xFF, View(form).GetEditedBytes()[0]);
            form.Close();
        }
    }

    [Fact]
    public void SaveAsWritesANewFileAndTheTitleFollows()
    {
        string target = Ui.NewFile();
        using (MainForm form = Ui.StartMain(Ui.SmallDump()))
        {
            Ui.Answer(() => Ui.Call(form, "OnSaveAsClick", form, EventArgs.Empty), Ui.ChooseFile(target));
            Assert.Equal(Original, File.ReadAllBytes(target));
            Assert.Equal(target, AppState.CurrentFile);
            Assert.EndsWith(Path.GetFileName(target), form.Text);
            form.Close();
        }
    }

    [Fact]
    public void ClosingWithChangesAsksAndNoKeepsTheData()
    {
        using (MainForm form = Ui.StartMain(Ui.SmallDump()))
        {
            View(form).RecordChange(3, 0x33);
            Ui.Answer(form.Close, Ui.Click("No"));
            Assert.True(form.Visible);
            Assert.Equal(0x33, View(form).GetEditedBytes()[3]);
            Ui.Answer(() => Ui.Call(form, "OnFormClosing", form, EventArgs.Empty), Ui.Click("Yes"));
            Assert.False(form.Visible);
        }
    }

    [Fact]
    public void CopyPutsTheChosenFormatOnTheClipboard()
    {
        using (MainForm form = Ui.StartMain(Ui.SmallDump()))
        {
            AppState.Settings.hexViewCopyFormat = CopyFormat.CByteArray;
            Ui.Get<ToolStripMenuItem>(form, "deviceMenu").PerformClick();
            Assert.StartsWith("0x00, 0x01, 0x02", Clipboard.GetText());
            AppState.Settings.Reload();
            form.Close();
        }
    }

    [Fact]
    public void ImportAppliesDumpTextAndReportsTextThatDoesNotFit()
    {
        using (MainForm form = Ui.StartMain(Ui.SmallDump()))
        {
            View(form).RecordChange(0, 0x99);
            Clipboard.SetText(string.Join(" ", Original.Select((b, i) => i + "." + b.ToString("X2"))));
            Ui.Call(form, "OnImportClick", form, EventArgs.Empty);
            Assert.Equal(Original, View(form).GetEditedBytes());
            foreach (string text in new[] { "0.QQ", "0.01 1.02" })
            {
                Clipboard.SetText(text);
                Ui.Answer(() => Ui.Call(form, "OnImportClick", form, EventArgs.Empty), Ui.Click("OK"));
                Assert.Equal(Original, View(form).GetEditedBytes());
                Assert.StartsWith("Import failed", LastLog(form));
            }
            Ui.CloseDropping(form);
        }
    }

    [Fact]
    public void CutCopiesThenClearsTheBytes()
    {
        using (MainForm form = Ui.StartMain(Ui.SmallDump()))
        {
            Ui.Call(form, "OnCutClick", form, EventArgs.Empty);
            Assert.StartsWith("00 01 02", Clipboard.GetText());
            Assert.All(View(form).GetEditedBytes(), b => Assert.Equal(0, b));
            View(form).UndoMultiple(47);
            Assert.Equal(Original, View(form).GetEditedBytes());
            form.Close();
        }
    }

    [Fact]
    public void ExportDumpAndLoadGoThroughFilesTheUserPicks()
    {
        string path = Ui.SmallDump();
        string text = Ui.Dump(), dump = Ui.Dump(), other = Ui.Dump(Enumerable.Repeat((byte)5, 48).ToArray());
        using (MainForm form = Ui.StartMain(path))
        {
            Ui.Answer(() => Ui.Call(form, "OnExportClick", form, EventArgs.Empty), Ui.ChooseFile(text), Ui.Click("OK"));
            Assert.Equal(View(form).FormatBytes(AppState.Settings.hexViewCopyFormat, AppState.Settings.hexViewCopyFormatting), File.ReadAllText(text));
            View(form).RecordChange(0, 0x77);
            Ui.Answer(() => Ui.Call(form, "OnDumpClick", form, EventArgs.Empty), Ui.ChooseFile(dump), Ui.Click("OK"));
            Assert.Equal(0x77, File.ReadAllBytes(dump)[0]);
            Assert.Equal(path, AppState.CurrentFile);
            Ui.Answer(() => Ui.Call(form, "OnLoadClick", form, EventArgs.Empty), Ui.ChooseFile(other));
            Assert.All(View(form).GetEditedBytes(), b => Assert.Equal(5, b));
            Ui.Answer(() => Ui.Call(form, "OnLoadClick", form, EventArgs.Empty), Ui.ChooseFile(Ui.Dump(1, 2, 3)));
            Assert.All(View(form).GetEditedBytes(), b => Assert.Equal(5, b));
            Assert.Contains("holds 3 bytes", LastLog(form));
            Ui.CloseDropping(form);
        }
    }

    [Fact]
    public void FormatAndEraseSetEveryByteAndOnlyWithData()
    {
        using (MainForm form = Ui.StartMain())
        {
            Ui.Call(form, "OnEraseMenuOpening", form, EventArgs.Empty);
            Assert.False(Ui.Get<ToolStripMenuItem>(form, "formatMenuItem").Enabled);
            Ui.Call(form, "LoadFile", Ui.SmallDump());
            Ui.Call(form, "OnEraseMenuOpening", form, EventArgs.Empty);
            Assert.True(Ui.Get<ToolStripMenuItem>(form, "dumpMenuItem").Enabled);
            Ui.Get<ToolStripMenuItem>(form, "formatMenuItem").PerformClick();
            Assert.All(View(form).GetEditedBytes(), b => Assert.Equal(0x00, b));
            Ui.Call(form, "OnEraseClick", form, EventArgs.Empty);
            Assert.All(View(form).GetEditedBytes(), b => Assert.Equal(0xFF, b));
            Ui.CloseDropping(form);
        }
    }

    [Fact]
    public void VerifyAndPropertiesReportRamTypeAndCrc()
    {
        byte[] bytes = (byte[])Original.Clone();
        bytes[2] = (byte)RamType.DDR4;
        using (MainForm form = Ui.StartMain(Ui.Dump(bytes)))
        {
            Ui.Call(form, "OnVerifyClick", form, EventArgs.Empty);
            Assert.Equal("Invalid SPD: DDR4, CRC bad", LastLog(form));
            Ui.Answer(() => Ui.Call(form, "OnPropertiesClick", form, EventArgs.Empty), Ui.Click("OK"));
            form.Close();
        }
    }

    [Fact]
    public void CopyFormatsFollowTheirRules()
    {
        using (HexViewer view = new HexViewer())
        {
            view.LoadBytes(new byte[] { 0x00, 0x7F, 0x80, 0xAB });
            Assert.Equal("00 7F 80 AB", view.FormatBytes(CopyFormat.SpaceDelimited, false));
            Assert.Equal("00,7F,80,AB", view.FormatBytes(CopyFormat.CommaDelimited, false));
            Assert.Equal("00, 7F, 80, AB", view.FormatBytes(CopyFormat.CommaAndSpaceDelimited, false));
            Assert.Equal("007F80AB", view.FormatBytes(CopyFormat.NonDelimeted, false));
            Assert.Equal("0x00, 0x7F, 0x80, 0xAB", view.FormatBytes(CopyFormat.CByteArray, false));
            Assert.Equal("$00, $7F, $80, $AB", view.FormatBytes(CopyFormat.PascalByteArray, false));
            Assert.Equal("0x00, 0x7F, (byte)0x80, (byte)0xAB", view.FormatBytes(CopyFormat.JavaByteArray, false));
            view.TypeCase = HexViewer.LetterCase.Lower;
            Assert.Equal("0x00, 0x7f, 0x80, 0xab", view.FormatBytes(CopyFormat.CByteArray, false));
            Assert.Equal("&H00, &H7F, &H80, &HAB", view.FormatBytes(CopyFormat.VbByteArray, false));
            view.BytesPerRow = 2;
            Assert.Equal("00 7f \r\n80 ab", view.FormatBytes(CopyFormat.SpaceDelimited, true));
        }
    }
}
