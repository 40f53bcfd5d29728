/*
 * Exercises the settings window and the main window's log, menu and toolbar handlers, calling
 * private handlers by name through Ui.Call. Settings live in the run's temporary folder that Ui
 * sets up. Tests that change them call RestoreDefaults before and after, so no saved value leaks
 * into another test. Settings.Default.Reload after a dialog closes proves that a value was written
 * to storage and not only held in memory.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SpdReaderWriterGUI.Properties;
using Xunit;

/// <summary>
/// The settings window, the log and the main window's own handlers.
/// </summary>
public class SettingsAndLogTests
{
    private static void RestoreDefaults()
    {
        // Reset puts the defaults in memory, and Save writes them out, so a later Reload also sees
        // defaults.
        Settings.Default.Reset();
        Settings.Default.Save();
    }

    [Fact]
    public void ChangedOptionIsMarkedCountedSavedAndFollowedByTheView()
    {
        RestoreDefaults();
        using (MainForm form = Ui.StartMain(Ui.SmallDump()))
        {
            Ui.Answer(() => Ui.Call(form, "OnSettingsClick", form, EventArgs.Empty), dialog => {
                Assert.Equal(Settings.Default.hexViewFontColor, Ui.Get<FontDialog>(dialog, "fontDialog").Color);
                CheckBox grid = Ui.Get<CheckBox>(dialog, "showGridCheck");
                // Each changed option turns its control red and raises the count on
                // deviceTypeLabel. The dialog's own hexView previews the change at once.
                grid.Checked = true;
                Assert.Equal(Color.Red, grid.ForeColor);
                Assert.Equal("1 option changed", Ui.Get<Label>(dialog, "deviceTypeLabel").Text);
                Assert.True(Ui.Get<HexViewer>(dialog, "hexView").ShowContentGrid);
                Ui.Get<TextBox>(dialog, "nonAsciiPlaceholderBox").Text = "*";
                Assert.Equal('*', Ui.Get<HexViewer>(dialog, "hexView").NonAsciiPlaceholder);
                Assert.Equal("2 options changed", Ui.Get<Label>(dialog, "deviceTypeLabel").Text);
                // Accepting saves the options, and the main window's view takes the new grid
                // setting.
                Ui.Accept(dialog);
            });
            Assert.True(Ui.Get<HexViewer>(form, "hexView").ShowContentGrid);
            Settings.Default.Reload();
            Assert.True(Settings.Default.hexViewShowGrid);
            Assert.Equal('*', Settings.Default.textViewNonAsciiPlaceholder);
            form.Close();
        }
        RestoreDefaults();
    }

    [Fact]
    public void CancelWritesNothingAndResetRestoresDefaults()
    {
        RestoreDefaults();
        // logCounter is saved off, away from its default, so the reset button's effect can be
        // seen.
        Settings.Default.logCounter = false;
        Settings.Default.Save();
        using (HexSettingsForm settings = new HexSettingsForm())
        {
            Ui.Answer(() => settings.ShowDialog(), dialog => {
                Ui.Get<CheckBox>(dialog, "logAutoscrollCheck").Checked = false;
                Ui.Cancel(dialog);
            });
            Assert.True(Settings.Default.logAutoscroll);
            // The reset button asks for confirmation (Yes) and reports with OK, then the dialog is
            // cancelled. The reset is written even so, while the earlier cancel wrote nothing and
            // logAutoscroll kept its default.
            Ui.Answer(() => settings.ShowDialog(), dialog => Ui.Get<Button>(dialog, "refreshButton").PerformClick(), Ui.Click("Yes"), Ui.Click("OK"), Ui.Cancel);
            Settings.Default.Reload();
            Assert.True(Settings.Default.logCounter);
        }
    }

    [Fact]
    public void LogCountsLinesAndCopiesShowsAndClearsThem()
    {
        RestoreDefaults();
        using (MainForm form = Ui.StartMain())
        {
            ListView log = Ui.Get<ListView>(form, "logList");
            Ui.Call(form, "Log", "first", false);
            Ui.Call(form, "Log", "second", true);
            // Each log line is numbered in its first column, and a line logged with true turns the
            // status text red.
            Assert.Equal(new[] { "1", "2" }, log.Items.Cast<ListViewItem>().Select(line => line.Text));
            Assert.Equal(Color.Red, Ui.Get<ToolStripStatusLabel>(form, "statusLabel").ForeColor);
            System.ComponentModel.CancelEventArgs opening = new System.ComponentModel.CancelEventArgs();
            // The log's context menu is cancelled here, before any line is selected.
            Ui.Call(form, "OnListContextMenuOpening", log, opening);
            Assert.True(opening.Cancel);
            Ui.Call(form, "OnStatusDoubleClick", form, EventArgs.Empty);
            Assert.Equal(Ui.Get<TabPage>(form, "contentTab"), Ui.Get<TabControl>(form, "mainTabs").SelectedTab);
            Ui.Pump();
            log.Items[0].Selected = true;
            // Copy takes the selected line with its columns joined by tabs; the second copy
            // handler yields text ending in the newest line.
            Ui.Call(form, "OnCopyItemClick", log, EventArgs.Empty);
            Assert.EndsWith("\tfirst", Clipboard.GetText());
            Ui.Call(form, "OnVerifyMenuClick", log, EventArgs.Empty);
            Assert.EndsWith("\tsecond", Clipboard.GetText());
            Ui.Answer(() => Ui.Call(form, "OnDeviceListDoubleClick", log, EventArgs.Empty), Ui.Click("OK"));
            // With logCounter off, a new line gets an empty number. Connecting logs that device
            // access is not available instead of failing.
            Settings.Default.logCounter = false;
            Ui.Call(form, "OnConnectClick", form, EventArgs.Empty);
            Assert.Equal("", log.Items[2].Text);
            Assert.Equal("Device access is not available.", log.Items[2].SubItems[2].Text);
            Ui.Get<ToolStripMenuItem>(form, "clearLogItem").PerformClick();
            Assert.Empty(log.Items);
            form.Close();
        }
        RestoreDefaults();
    }

    [Fact]
    public void PinZoomAndThemeChangeTheWindowAndView()
    {
        using (MainForm form = Ui.StartMain(Ui.SmallDump()))
        {
            HexViewer view = Ui.Get<HexViewer>(form, "hexView");
            // Pin can be toggled from the toolbar or the menu, and each keeps the window's TopMost
            // and the other control's check mark in step.
            Ui.Call(form, "OnPinClick", form, EventArgs.Empty);
            Assert.True(form.TopMost);
            Assert.True(Ui.Get<ToolStripMenuItem>(form, "pinMenuItem").Checked);
            Ui.Call(form, "OnPinMenuClick", form, EventArgs.Empty);
            Assert.False(Ui.Get<ToolStripButton>(form, "pinToolButton").Checked);
            float size = view.Font.Size;
            // Zoom steps the view font by one point, reset returns to the saved font size, and the
            // theme swaps the view's fore and back colors.
            Ui.Call(form, "OnZoomInClick", form, EventArgs.Empty);
            Assert.Equal(size + 1, view.Font.Size);
            Ui.Call(form, "OnResetZoomClick", form, EventArgs.Empty);
            Assert.Equal(Settings.Default.hexViewFont.Size, view.Font.Size);
            Color fore = view.ForeColor, back = view.BackColor;
            Ui.Call(form, "OnThemeClick", form, EventArgs.Empty);
            Assert.Equal(fore, view.BackColor);
            Assert.Equal(back, view.ForeColor);
            form.Close();
        }
    }

    [Fact]
    public void MenuItemsFollowTheStateTheyActOnAndReopenForShortcuts()
    {
        using (MainForm form = Ui.StartMain())
        {
            ToolStripMenuItem verify = Ui.Get<ToolStripMenuItem>(form, "verifyMenuItem2"), redo = Ui.Get<ToolStripMenuItem>(form, "pasteItem");
            // UpdateControls leaves the verify item disabled with no data and enables it once a
            // file is loaded.
            Ui.Call(form, "UpdateControls", form, EventArgs.Empty);
            Assert.False(verify.Enabled);
            Ui.Call(form, "LoadFile", Ui.SmallDump());
            Ui.Call(form, "UpdateControls", form, EventArgs.Empty);
            Assert.True(verify.Enabled);
            // While a menu is open, pasteItem is disabled; closing a menu enables it again so that
            // its shortcut works.
            Ui.Call(form, "OnMenuDropDownOpening", form, EventArgs.Empty);
            Assert.False(redo.Enabled);
            Ui.Call(form, "OnMenuDropDownClosed", Ui.Get<ToolStripMenuItem>(form, "aboutItem"), EventArgs.Empty);
            Assert.True(redo.Enabled);
            // On idle, helpMenu is enabled once the view has a recorded change. That change also
            // makes closing ask to drop it, which CloseDropping answers with Yes.
            Ui.Call(form, "OnApplicationIdle", form, EventArgs.Empty);
            Assert.False(Ui.Get<ToolStripMenuItem>(form, "helpMenu").Enabled);
            Ui.Get<HexViewer>(form, "hexView").RecordChange(0, 5);
            Ui.Call(form, "OnApplicationIdle", form, EventArgs.Empty);
            Assert.True(Ui.Get<ToolStripMenuItem>(form, "helpMenu").Enabled);
            Ui.CloseDropping(form);
        }
    }

    [Fact]
    public void PauseHoldsNewOperationsAndAFailedCommandIsLogged()
    {
        using (MainForm form = Ui.StartMain())
        {
            // While paused, the resume button shows and LoadFile leaves CurrentFile unset;
            // resuming lets operations start again.
            Ui.Call(form, "OnPauseClick", form, EventArgs.Empty);
            Assert.True(Ui.Get<ToolStripButton>(form, "resumeToolButton").Visible);
            Ui.Call(form, "LoadFile", Ui.SmallDump());
            Assert.Null(AppState.CurrentFile);
            Ui.Call(form, "OnResumeClick", form, EventArgs.Empty);
            Assert.True((bool)Ui.Call(form, "CanStartOperation"));
            // OpenHelp2 fails, yet the main menu is enabled again and the failure is the one line
            // in the log.
            Ui.Call(form, "OpenHelp2", form, EventArgs.Empty);
            Assert.True(Ui.Get<MenuStrip>(form, "mainMenu").Enabled);
            Assert.Equal(1, Ui.Get<ListView>(form, "logList").Items.Count);
            form.Close();
        }
    }
}
