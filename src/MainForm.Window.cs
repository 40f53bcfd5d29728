/*
 * Keeps the main window's state and chrome: logging to the status bar and log list, the title,
 * close confirmation, enabling of menu and tool bar items, pinning, zoom, a colour swap and a
 * window capture. OnFormLoad hooks Application.Idle and AppState.DataChanged, marks the window
 * initialized, then opens the first command-line argument. The isInitialized, isBusy and isClosing
 * flags decide through CanStartOperation whether a new operation may start, while IsLoaded gates
 * the commands that need bytes. Menus are set up per state when they open and fully re-enabled
 * when they close.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SpdReaderWriterCore;

public partial class MainForm : BaseForm
{
    /// <summary>
    /// Target of both OpenHelp and OpenWebsite, handed to Process.Start through ExecuteCommand.
    /// </summary>
    private const string ProjectPage = "https://project.example/";

    /// <summary>
    /// Set while OnColumnWidthChanged resizes the columns, so the width changes it causes are
    /// ignored.
    /// </summary>
    private bool autosizing;

    /// <summary>
    /// An empty source array counts as nothing loaded.
    /// </summary>
    private bool IsLoaded => hexView.GetSourceBytes().Length > 0;

    /// <summary>
    /// Whether the window can start a new operation.
    /// </summary>
    private bool CanStartOperation()
    {
        // All three flags must agree: initialized, not busy and not closing.
        return isInitialized && !isBusy && !isClosing;
    }

    /// <summary>
    /// Shows the text in the status bar and adds it to the log.
    /// </summary>
    private void Log(string text, bool error)
    {
        statusLabel.Text = text;
        statusLabel.ForeColor = error ? Color.Red : SystemColors.ControlText;
        // The number is taken before the line is added, so the first line gets 1; with the counter
        // off the column stays empty.
        string number = AppState.Settings.logCounter ? (logList.Items.Count + 1).ToString() : "";
        // The three columns are number, time and text, the order LineText joins them in.
        ListViewItem line = logList.Items.Add(new ListViewItem(new[] { number, DateTime.Now.ToLongTimeString(), text }));
        if (AppState.Settings.logAutoscroll)
        {
            line.EnsureVisible();
        }
        OnColumnWidthChanged(logList, null);
    }

    private void ShowError(string text)
    {
        Dialogs.ShowMessage(text, DefaultTitle, MessageButtons.OK, MessageIcon.Error);
    }

    /// <summary>
    /// Asks for one of the values; -1 when the dialog is cancelled.
    /// </summary>
    private int AskForValue(string prompt, string caption, byte[] values)
    {
        byte value = OptionPickerDialog.PickValue(prompt, caption, values, values[0]);
        // A picked byte is 0 to 255, so -1 cannot be mistaken for a value; an empty values array
        // throws at values[0].
        return OptionPickerDialog.Result == DialogOutcome.Ok ? value : -1;
    }

    private void UpdateTitle()
    {
        Text = AppState.CurrentFile == null ? DefaultTitle : DefaultTitle + " - " + Path.GetFileName(AppState.CurrentFile);
    }

    private bool CanCloseFile()
    {
        // The question is only asked when the viewer holds changes; otherwise closing goes ahead
        // at once.
        return !hexView.IsModified || Dialogs.ShowMessage("Drop the changes?", DefaultTitle, MessageButtons.YesNo, MessageIcon.Question) == DialogOutcome.Yes;
    }

    private void HandleFormClosing(object sender, FormClosingEventArgs e)
    {
        e.Cancel = !CanCloseFile();
        // isClosing is set only when the close is not cancelled, which then blocks new operations.
        isClosing = !e.Cancel;
    }

    private void OnFormClosing(object sender, EventArgs e)
    {
        // Close raises FormClosing, so the same change check in HandleFormClosing applies to this
        // route.
        Close();
    }

    private void OnFormLoad(object sender, EventArgs e)
    {
        // The designer's caption is kept before UpdateTitle first appends a file name to it.
        DefaultTitle = Text;
        ApplyHexViewSettings();
        Application.Idle += OnApplicationIdle;
        AppState.DataChanged += OnStateDataChanged;
        // Handlers are attached and the flag set before a command-line file is loaded, so that
        // load already reaches OnStateDataChanged.
        isInitialized = true;
        // Only the first argument is used; a path that does not exist is logged rather than
        // loaded.
        if (CommandLineArgs != null && CommandLineArgs.Length > 0)
        {
            if (File.Exists(CommandLineArgs[0]))
            {
                LoadFile(CommandLineArgs[0]);
            }
            else
            {
                Log("File not found: " + CommandLineArgs[0], true);
            }
        }
    }

    private void OnStateDataChanged(object sender, EventArgs e)
    {
        ShowLoadedData();
    }

    /// <summary>
    /// The tool bar and the Tools menu follow the state they act on.
    /// </summary>
    private void OnApplicationIdle(object sender, EventArgs e)
    {
        // Application.Idle fires each time the message queue empties, so these states follow every
        // change without their own events.
        actionButton.Enabled = saveToolButton.Enabled = eraseToolButton.Enabled = verifyToolButton.Enabled = zoomInToolButton.Enabled = closeItem.Enabled = IsLoaded;
        openItem.Enabled = CanStartOperation();
        // The help menu is enabled only while the viewer can undo.
        helpMenu.Enabled = hexView.CanUndo;
        stopToolButton.Enabled = isBusy;
    }

    private void UpdateControls(object sender, EventArgs e)
    {
        verifyMenuItem2.Enabled = exportMenuItem.Enabled = IsLoaded;
        readMenuItem.Enabled = AppState.CurrentFile != null;
        recentItem.Enabled = lastFilePath != null;
    }

    private void OnMenuDropDownOpening(object sender, EventArgs e)
    {
        deviceMenu.Enabled = importMenuItem.Enabled = cutItem.Enabled = IsLoaded;
        pasteItem.Enabled = hexView.CanRedo;
        replaceItem.Enabled = hexView.CanGoBack;
        gotoItem.Enabled = hexView.CanGoForward;
        clearLogItem.Enabled = logList.Items.Count > 0;
    }

    private void OnMenuDropDownClosed(object sender, EventArgs e)
    {
        // The sender must be a ToolStripMenuItem, or the cast throws.
        EnableSubItems((ToolStripMenuItem)sender);
    }

    /// <summary>
    /// A closed menu's items are enabled again, so their shortcuts keep working.
    /// </summary>
    private void EnableSubItems(ToolStripMenuItem menu)
    {
        foreach (ToolStripItem item in menu.DropDownItems)
        {
            item.Enabled = true;
        }
    }

    private void OnTabChanged(object sender, EventArgs e)
    {
        // Tab and device changes reuse the idle update rather than waiting for the next idle pass.
        OnApplicationIdle(sender, e);
    }

    private void OnDeviceChanged(object sender, EventArgs e)
    {
        OnApplicationIdle(sender, e);
    }

    private void OnContextMenuOpening(object sender, CancelEventArgs e)
    {
        selectAllItem.Enabled = deleteItem.Enabled = IsLoaded;
    }

    private void SetUiEnabled(bool enabled)
    {
        // Disables or enables the menu, tool bar and tabs together.
        mainMenu.Enabled = toolStrip.Enabled = mainTabs.Enabled = enabled;
    }

    private void ExecuteCommand(string command)
    {
        try
        {
            // A failure to start the target is logged instead of thrown.
            Process.Start(command);
        }
        catch (Exception ex)
        {
            Log(ex.Message, true);
        }
    }

    private void OpenHelp2(object sender, EventArgs e)
    {
        ExecuteGuarded(sender, e);
    }

    private void OpenHelp(object sender, EventArgs e)
    {
        ExecuteCommand(ProjectPage);
    }

    private void OpenWebsite(object sender, EventArgs e)
    {
        ExecuteCommand(ProjectPage);
    }

    private void OnPinClick(object sender, EventArgs e)
    {
        TopMost = !TopMost;
        // The three checks always mirror TopMost after the toggle, whichever of the two handlers
        // ran.
        pinToolButton.Checked = pinMenuItem.Checked = windowMenuItem.Checked = TopMost;
    }

    private void OnPinMenuClick(object sender, EventArgs e)
    {
        OnPinClick(sender, e);
    }

    private void OnZoomInClick(object sender, EventArgs e)
    {
        // Each click makes a new font one point larger, keeping family and style.
        hexView.Font = new Font(hexView.Font.FontFamily, hexView.Font.Size + 1, hexView.Font.Style);
    }

    private void OnZoomInItemClick(object sender, EventArgs e)
    {
        OnZoomInClick(sender, e);
    }

    private void OnResetZoomClick(object sender, EventArgs e)
    {
        // Goes back to the font saved in the settings, not to the size before zooming.
        hexView.Font = AppState.Settings.hexViewFont;
    }

    private void OnThemeClick(object sender, EventArgs e)
    {
        // Swaps fore and back colours; a second click swaps them back.
        Color foreColor = hexView.ForeColor;
        hexView.ForeColor = hexView.BackColor;
        hexView.BackColor = foreColor;
    }

    private void OnFormKeyDown(object sender, KeyEventArgs e)
    {
        // With the edit tab shown, keys pressed elsewhere in the window move focus into the
        // viewer.
        if (mainTabs.SelectedTab == editTab && !hexView.ContainsFocus)
        {
            hexView.Focus();
        }
    }

    /// <summary>
    /// Copies the window's pixels into ScreenCapture and puts it on the clipboard.
    /// </summary>
    private void SaveSnapshot(object sender, EventArgs e)
    {
        try
        {
            NativeRect rect;
            // The window rectangle and GetWindowDC both cover the whole window including its
            // frame, so the capture matches that size.
            GetWindowRect(Handle, out rect);
            int width = rect.Right - rect.Left;
            int height = rect.Bottom - rect.Top;
            nint source = GetWindowDC(Handle);
            nint target = CreateCompatibleDC(source);
            nint bitmap = CreateCompatibleBitmap(source, width, height);
            // The bitmap is selected into the memory DC so BitBlt draws into it, and the previous
            // object is put back before the DC is deleted.
            nint previous = SelectObject(target, bitmap);
            BitBlt(target, 0, 0, width, height, source, 0, 0, SrcCopy);
            SelectObject(target, previous);
            DeleteDC(target);
            ReleaseDC(Handle, source);
            // FromHbitmap makes a managed image of its own, so the GDI bitmap can be deleted right
            // after.
            ScreenCapture = Image.FromHbitmap(bitmap);
            DeleteObject(bitmap);
            Clipboard.SetImage(ScreenCapture);
        }
        catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
        {
            Log(ex.Message, true);
        }
    }

    private void OnStopClick(object sender, EventArgs e)
    {
        isBusy = false;
        SetUiEnabled(true);
        // Stopping hides both pause and resume and re-enables the whole interface.
        pauseToolButton.Visible = resumeToolButton.Visible = false;
    }

    private void AskConfirmation(object sender, EventArgs e)
    {
        if (Dialogs.ShowMessage("Stop the running operation?", DefaultTitle, MessageButtons.YesNo, MessageIcon.Question) == DialogOutcome.Yes)
        {
            OnStopClick(sender, e);
        }
    }

    private void OnPauseClick(object sender, EventArgs e)
    {
        isBusy = true;
        pauseToolButton.Visible = false;
        // Pausing swaps the pause button for the resume button.
        resumeToolButton.Visible = resumeToolButton.Enabled = true;
    }

    private void OnResumeClick(object sender, EventArgs e)
    {
        isBusy = false;
        resumeToolButton.Visible = false;
        pauseToolButton.Visible = true;
    }

    private void UpdateDdr4MenuText(object sender, EventArgs e)
    {
        // The item is enabled only when the edited bytes report DDR4.
        ddr4MenuItem.Enabled = Spd.GetRamType(hexView.GetEditedBytes()) == RamType.DDR4;
    }

    private void MarkReady(object sender, EventArgs e)
    {
        isInitialized = true;
    }

    private void Initialize(object sender, EventArgs e)
    {
        ApplyHexViewSettings();
    }

    private void OnStartClick(object sender, EventArgs e)
    {
        OnReadClick(sender, e);
    }

    private void OnResetClick(object sender, EventArgs e)
    {
        OnRestoreClick(sender, e);
    }

    private void OnConnectClick(object sender, EventArgs e)
    {
        // No device access exists here, so connecting only logs an error.
        Log("Device access is not available.", true);
    }
}
