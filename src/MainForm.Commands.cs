/*
 * Handles the main window's file, edit, log-list and drag-and-drop commands. Files come in through
 * LoadFile and go out through SaveTo or OnDumpClick, both of which write through WriteBytes, which
 * reports success as a bool. Byte commands read hexView's edited or source bytes and push a whole
 * new array back through hexView.UpdateData, keeping the source length. Feedback goes through Log,
 * which also fills the log list that the copy commands read back through LineText.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SpdReaderWriterCore;

public partial class MainForm : BaseForm
{
    private void OnOpenClick(object sender, EventArgs e)
    {
        LoadFile("");
    }

    private void OnBrowseClick(object sender, EventArgs e)
    {
        LoadFile("");
    }

    private void OnReadClick(object sender, EventArgs e)
    {
        // Read reloads the current file from disk and does nothing while no file has been opened
        // or saved.
        if (AppState.CurrentFile != null)
        {
            LoadFile(AppState.CurrentFile);
        }
    }

    private void OnRecentClick(object sender, EventArgs e)
    {
        if (lastFilePath != null)
        {
            LoadFile(lastFilePath);
        }
    }

    private void OnFileDragEnter(object sender, DragEventArgs e)
    {
        // Only file drops are accepted; any other dragged data shows the no-drop cursor.
        e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
    }

    private void OnFileDrop(object sender, DragEventArgs e)
    {
        // When several files are dropped, only the first path is loaded.
        LoadFile(((string[])e.Data.GetData(DataFormats.FileDrop))[0]);
    }

    private void OnSaveClick(object sender, EventArgs e)
    {
        // A file that has never been saved has no path yet, so Save falls through to the Save As
        // dialog.
        if (AppState.CurrentFile == null)
        {
            OnSaveAsClick(sender, e);
        }
        else
        {
            SaveTo(AppState.CurrentFile);
        }
    }

    private void OnSaveAsClick(object sender, EventArgs e)
    {
        if (saveFileDialog.ShowDialog() == DialogResult.OK)
        {
            SaveTo(saveFileDialog.FileName);
        }
    }

    /// <summary>
    /// Writes the edited bytes, makes the path the current file and counts the bytes saved.
    /// </summary>
    private void SaveTo(string path)
    {
        // The path becomes the current file only when the write succeeds, so a failed Save As
        // keeps the previous title and target.
        if (WriteBytes(path, hexView.GetEditedBytes()))
        {
            AppState.CurrentFile = path;
            UpdateTitle();
            hexView.RaiseDataChanged();
        }
    }

    /// <summary>
    /// Any exception from the write is logged and shown, and false is returned; no exception leaves
    /// this method.
    /// </summary>
    private bool WriteBytes(string path, byte[] bytes)
    {
        try
        {
            File.WriteAllBytes(path, bytes);
            Log("Saved " + path, false);
            return true;
        }
        catch (Exception ex)
        {
            Log(ex.Message, true);
            ShowError(ex.Message);
            return false;
        }
    }

    private void OnVerifyClick(object sender, EventArgs e)
    {
        byte[] bytes = hexView.GetEditedBytes();
        bool valid = Spd.ValidateSpd(bytes);
        // An invalid result is logged with the error flag, which turns the status text red.
        Log(string.Format("{0} SPD: {1}, CRC {2}", valid ? "Valid" : "Invalid", Spd.GetRamType(bytes), new Spd(bytes).CrcStatus ? "OK" : "bad"), !valid);
    }

    private void OnPropertiesClick(object sender, EventArgs e)
    {
        byte[] bytes = hexView.GetEditedBytes();
        Dialogs.Show(DefaultTitle, string.Format("File: {0}\nSize: {1} bytes\nRAM type: {2}\nCRC: {3}", Path.GetFileName(AppState.CurrentFile), bytes.Length, Spd.GetRamType(bytes), new Spd(bytes).CrcStatus ? "OK" : "bad"), MessageButtons.OK, MessageIcon.Information);
    }

    /// <summary>
    /// Shared by the clipboard copy and the text export, so both follow the copy format and
    /// formatting settings.
    /// </summary>
    private string CopyText => hexView.FormatBytes(AppState.Settings.hexViewCopyFormat, AppState.Settings.hexViewCopyFormatting);

    private void OnSelectAllClick(object sender, EventArgs e)
    {
        Clipboard.SetText(CopyText);
    }

    private void OnImportClick(object sender, EventArgs e)
    {
        try
        {
            // Errors from parsing the clipboard text or from the update are logged and shown; the
            // bytes stay as they were.
            hexView.UpdateData(ParseHexBytes(Clipboard.GetText()));
        }
        catch (Exception ex)
        {
            Log("Import failed: " + ex.Message, true);
            ShowError(ex.Message);
        }
    }

    private void OnCutClick(object sender, EventArgs e)
    {
        // Copies the formatted text first, then replaces every byte with zero, so the length is
        // kept.
        OnSelectAllClick(sender, e);
        OnFormatClick(sender, e);
    }

    private void OnExportClick(object sender, EventArgs e)
    {
        if (saveFileDialog.ShowDialog() == DialogResult.OK)
        {
            File.WriteAllText(saveFileDialog.FileName, CopyText);
        }
    }

    private void OnDumpClick(object sender, EventArgs e)
    {
        if (saveFileDialog.ShowDialog() == DialogResult.OK)
        {
            // The bool result is not needed here because WriteBytes has already logged and shown
            // any failure.
            WriteBytes(saveFileDialog.FileName, hexView.GetEditedBytes());
        }
    }

    private void OnLoadClick(object sender, EventArgs e)
    {
        if (openFileDialog.ShowDialog() != DialogResult.OK)
        {
            return;
        }
        byte[] bytes = File.ReadAllBytes(openFileDialog.FileName);
        // The file must match the loaded length exactly; for example a 512-byte file against 256
        // loaded bytes is logged as an error and not applied.
        if (bytes.Length != hexView.GetSourceBytes().Length)
        {
            Log(string.Format("{0} holds {1} bytes, not {2}.", openFileDialog.FileName, bytes.Length, hexView.GetSourceBytes().Length), true);
            return;
        }
        hexView.UpdateData(bytes);
    }

    private void OnFormatClick(object sender, EventArgs e)
    {
        // A new byte array is all zeros, one byte per source byte.
        hexView.UpdateData(new byte[hexView.GetSourceBytes().Length]);
    }

    private void OnEraseClick(object sender, EventArgs e)
    {
        // Fills every byte with 0xFF at the same length.
        hexView.UpdateData(Enumerable.Repeat((byte)0xFF, hexView.GetSourceBytes().Length).ToArray());
    }

    private void OnEraseMenuOpening(object sender, EventArgs e)
    {
        formatMenuItem.Enabled = dumpMenuItem.Enabled = loadMenuItem.Enabled = IsLoaded;
    }

    private void OnHistoryClick(object sender, EventArgs e)
    {
        hexView.Undo();
    }

    private void OnHexViewerDataBound(object sender, EventArgs e)
    {
        GoToOffset();
    }

    /// <summary>
    /// The cursor moved: the status bar shows the offset and the byte there.
    /// </summary>
    private void OnHexViewerThemeChanged(object sender, EventArgs e)
    {
        byte[] bytes = hexView.GetEditedBytes();
        int position = hexView.CurrentPosition;
        // For example position 18 holding 0x0C shows "0x0012: 0x0C"; a position outside the bytes,
        // such as -1 with no cursor, clears the label.
        timeStatusLabel.Text = position >= 0 && position < bytes.Length ? string.Format("0x{0:X4}: 0x{1:X2}", position, bytes[position]) : "";
        ShowEditedBytes(bytes);
    }

    private void ShowEditedBytes(byte[] bytes)
    {
        // The CRC state is recomputed from the edited bytes on every cursor move, not from the
        // loaded data.
        CrcValid = new Spd(bytes).CrcStatus;
        voltageStatusLabel.Text = CrcValid ? "CRC OK" : "CRC bad";
    }

    private void OnHexViewerActivated(object sender, EventArgs e)
    {
        UpdateTitle();
        // Reuses the menu handler so the edit items match the viewer's undo, redo and navigation
        // state.
        OnMenuDropDownOpening(sender, e);
    }

    private void OnRestoreClick(object sender, EventArgs e)
    {
        ShowLoadedData();
    }

    private void OnRefreshClick(object sender, EventArgs e)
    {
        ShowLoadedData();
    }

    private void OnSettingsClick(object sender, EventArgs e)
    {
        // The dialog is disposed when it closes, and the settings are applied again whatever
        // button closed it.
        using (HexSettingsForm settingsForm = new HexSettingsForm())
        {
            settingsForm.ShowDialog(this);
        }
        ApplyHexViewSettings();
        hexView.Refresh();
    }

    private void RefreshDevice(object sender, EventArgs e)
    {
        // Clears only the log list; the status label keeps its last text.
        logList.Items.Clear();
    }

    private void OnStatusDoubleClick(object sender, EventArgs e)
    {
        mainTabs.SelectedTab = contentTab;
    }

    private void OnListContextMenuOpening(object sender, CancelEventArgs e)
    {
        // Cancelling the menu with nothing selected lets OnCopyItemClick index SelectedItems[0]
        // without a check.
        e.Cancel = logList.SelectedItems.Count == 0;
    }

    private static string LineText(ListViewItem line)
    {
        // Joins the columns with tabs, so a log line reads as number, time and text separated by
        // tabs.
        return string.Join("\t", line.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(item => item.Text));
    }

    private void OnCopyItemClick(object sender, EventArgs e)
    {
        Clipboard.SetText(LineText(logList.SelectedItems[0]));
    }

    private void OnVerifyMenuClick(object sender, EventArgs e)
    {
        // Copies every log line, one per line, whether or not it is selected.
        Clipboard.SetText(string.Join(Environment.NewLine, logList.Items.Cast<ListViewItem>().Select(LineText)));
    }

    private void OnDeviceListDoubleClick(object sender, EventArgs e)
    {
        if (logList.SelectedItems.Count > 0)
        {
            Dialogs.Show(DefaultTitle, LineText(logList.SelectedItems[0]), MessageButtons.OK, MessageIcon.Information);
        }
    }

    private void FocusList(object sender, EventArgs e)
    {
        logList.Focus();
    }

    /// <summary>
    /// While autosizing is on, the column widths follow the text; the flag stops the resize from
    /// coming back here.
    /// </summary>
    private void OnColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
    {
        // Log calls this with null arguments, which is fine because neither argument is read.
        if (AppState.Settings.logAutosizeColumns && !autosizing)
        {
            autosizing = true;
            logList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            autosizing = false;
        }
    }
}
