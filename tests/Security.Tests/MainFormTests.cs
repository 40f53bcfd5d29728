/*
 * Starts the main window through Ui.StartMain, as Program.Main would, and checks how a dump
 * reaches the hex view. The paths covered are the command line, a drop, the open dialog, Read and
 * Recent. It also checks what is shown and logged when the path is missing or the data is not
 * accepted as SPD.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SpdReaderWriterCore;
using Xunit;

public class MainFormTests
{
    [Fact]
    public void MainFormStartsAndShowsTheHexView()
    {
        using (MainForm form = Ui.StartMain())
        {
            Assert.True(form.Visible);
            Assert.True(Ui.Get<HexViewer>(form, "hexView").Visible);
            Assert.Equal(4, Ui.Get<ImageList>(form, "iconList").Images.Count);
            form.Close();
        }
    }

    [Fact]
    public void SettingsWindowOpensFromCode()
    {
        using (HexSettingsForm form = new HexSettingsForm())
        {
            form.Show();
            // Pumping lets the messages queued by Show run before the check.
            Ui.Pump();
            Assert.True(form.Visible);
            form.Close();
        }
    }

    [Fact]
    public void PathOnTheCommandLineIsOpenedAtStart()
    {
        string path = Ui.SmallDump();
        using (MainForm form = Ui.StartMain(path))
        {
            Assert.Equal(Enumerable.Range(0, 48).Select(i => (byte)i), Ui.Get<HexViewer>(form, "hexView").GetEditedBytes());
            ListView log = Ui.Get<ListView>(form, "logList");
            // The status bar and the newest log line carry the same message, which is held in the
            // line's third column.
            Assert.Equal(Ui.Get<ToolStripStatusLabel>(form, "statusLabel").Text, log.Items[log.Items.Count - 1].SubItems[2].Text);
            Assert.EndsWith(" - " + Path.GetFileName(path), form.Text);
            // The title ends in the file name, and AppState.CurrentFile keeps the full path.
            Assert.Equal(path, AppState.CurrentFile);
            form.Close();
        }
    }

    [Fact]
    public void MissingPathOnTheCommandLineIsLogged()
    {
        using (MainForm form = Ui.StartMain("/nonexistent/dump.bin"))
        {
            // A missing file leaves the view empty and names the path in the status bar instead of
            // throwing.
            Assert.Empty(Ui.Get<HexViewer>(form, "hexView").GetEditedBytes());
            Assert.Contains("/nonexistent/dump.bin", Ui.Get<ToolStripStatusLabel>(form, "statusLabel").Text);
            form.Close();
        }
    }

    [Fact]
    public void DroppedFileIsOpened()
    {
        string path = Ui.SmallDump();
        using (MainForm form = Ui.StartMain())
        {
            HexViewer view = Ui.Get<HexViewer>(form, "hexView");
            DragEventArgs drag = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { path }), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
            // Dragging a file list over the view must offer Copy before the drop loads the file.
            Ui.Call(view, "OnDragOver", drag);
            Assert.Equal(DragDropEffects.Copy, drag.Effect);
            Ui.Call(view, "OnDragDrop", drag);
            Assert.Equal(48, view.GetEditedBytes().Length);
            form.Close();
        }
    }

    [Fact]
    public void OpenDialogOpensFromTheMenuBrowseAndOnOpenClick()
    {
        string path = Ui.SmallDump();
        using (MainForm form = Ui.StartMain())
        {
            // The open dialog is reached from the edit menu and from the content tab's browse
            // button. The tab is selected and pumped first so the button can be clicked, and both
            // dialogs are cancelled, leaving no file loaded.
            Ui.Answer(() => Ui.Get<ToolStripMenuItem>(form, "editMenu").PerformClick(), Ui.Click("Cancel"));
            Ui.Get<TabControl>(form, "mainTabs").SelectedTab = Ui.Get<TabPage>(form, "contentTab");
            Ui.Pump();
            Ui.Answer(() => Ui.Get<Button>(form, "browseButton").PerformClick(), Ui.Click("Cancel"));
            Assert.Null(AppState.CurrentFile);
            Ui.Answer(() => Ui.Call(form, "OnOpenClick", form, EventArgs.Empty), Ui.ChooseFile(path));
            Assert.Equal(path, AppState.CurrentFile);
            form.Close();
        }
    }

    [Fact]
    public void ReadOpensTheCurrentFileAgainAndRecentTheOneBefore()
    {
        string first = Ui.SmallDump();
        string second = Ui.Dump(Enumerable.Repeat((byte)7, 32).ToArray());
        using (MainForm form = Ui.StartMain(first))
        {
            HexViewer view = Ui.Get<HexViewer>(form, "hexView");
            Ui.Call(form, "LoadFile", second);
            // The second file is changed on disk after it is loaded. Read must take the bytes from
            // disk again, and Recent must reopen the first file with its 48 bytes.
            File.WriteAllBytes(second, Enumerable.Repeat((byte)9, 32).ToArray());
            Ui.Call(form, "OnReadClick", form, EventArgs.Empty);
            Assert.Equal(9, view.GetEditedBytes()[0]);
            Ui.Call(form, "OnRecentClick", form, EventArgs.Empty);
            Assert.Equal(first, AppState.CurrentFile);
            Assert.Equal(48, view.GetEditedBytes().Length);
            form.Close();
        }
    }

    [Fact]
    public void InvalidDataIsShownAndLogged()
    {
        string path = Ui.Dump(new byte[] { 1, 2, 0x0C, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17 });
        using (MainForm form = Ui.StartMain(path))
        {
            // All 17 bytes are still shown although they are not accepted as SPD; RawFilePath is
            // cleared and exactly one line is logged.
            Assert.Equal(17, Ui.Get<HexViewer>(form, "hexView").GetEditedBytes().Length);
            Assert.Equal("", AppState.RawFilePath);
            Assert.Equal(1, Ui.Get<ListView>(form, "logList").Items.Count);
            form.Close();
        }
    }
}
