using System;
using System.Windows.Forms;
using SpdReaderWriterCore;

public partial class HexViewer : UserControl
{
    /// <summary>
    /// Keys of the hex panel: navigation, Ctrl with a navigation key scrolls, numpad + and - step
    /// the byte, and two hex digits make a byte.
    /// </summary>
    private void HandleHexPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
        if (HandleViewKey(e))
        {
            return;
        }
        if (e.Modifiers != Keys.None || CurrentPosition < 0 || CurrentPosition >= data.Length)
        {
            return;
        }
        if (NumpadEditing && (e.KeyCode == Keys.Add || e.KeyCode == Keys.Subtract))
        {
            e.IsInputKey = true;
            int value = GetEntryAt(CurrentPosition).Value + (e.KeyCode == Keys.Add ? 1 : -1);
            if (AllowOverflow || (value >= 0 && value <= 255))
            {
                RecordChange(CurrentPosition, (byte)value);
                RefreshViews();
            }
            return;
        }
        // Digit and letter keys have the codes of their characters; numpad digits are moved onto them.
        char digit = (char)(e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9 ? e.KeyCode - (Keys.NumPad0 - Keys.D0) : e.KeyCode);
        if (!Data.ValidateHex(digit))
        {
            return;
        }
        e.IsInputKey = true;
        int nibble = Data.HexStringToNumber<int>(digit.ToString());
        // The first digit waits in the selection; the second one completes the byte at the same
        // position and moves on.
        if (selection.PendingNibble.HasValue && selection.Index == CurrentPosition)
        {
            byte value = (byte)(selection.PendingNibble.Value << 4 | nibble);
            ClearPendingNibble();
            RecordChange(CurrentPosition, value);
            MoveCursorBy(1);
        }
        else
        {
            selection.PendingNibble = nibble;
            selection.Index = CurrentPosition;
        }
        RefreshViews();
    }

    /// <summary>
    /// Keys of the text panel: navigation, and a printable character records its byte.
    /// </summary>
    private void HandleAsciiPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
        if (HandleViewKey(e) || (e.Modifiers & (Keys.Control | Keys.Alt)) != Keys.None)
        {
            return;
        }
        string text = GetKeyCharacter(e.KeyCode);
        if (text.Length != 1 || text[0] < 0x20 || text[0] > 0x7E || CurrentPosition < 0 || CurrentPosition >= data.Length)
        {
            return;
        }
        e.IsInputKey = true;
        RecordChange(CurrentPosition, (byte)text[0]);
        MoveCursorBy(1);
        RefreshViews();
    }

    /// <summary>
    /// Navigation keys move the cursor; with Ctrl they scroll through scrollKeys.
    /// </summary>
    private bool HandleViewKey(PreviewKeyDownEventArgs e)
    {
        ScrollKey scrollKey;
        if (e.Modifiers == Keys.Control && scrollKeys.TryGetValue(e.KeyCode, out scrollKey))
        {
            HandleScrollKey(scrollKey);
            e.IsInputKey = true;
            return true;
        }
        e.IsInputKey = ProcessHotKey(e.KeyData);
        return e.IsInputKey;
    }

    /// <summary>
    /// Drops a half-typed digit.
    /// </summary>
    private void ClearPendingNibble()
    {
        selection.PendingNibble = null;
    }

    private void SelectNextPanel()
    {
        ActivePanel = ActivePanel == PanelKind.PanelHex ? PanelKind.PanelAscii : PanelKind.PanelHex;
    }

    /// <summary>
    /// Puts the boxes at the row the scroll bar shows, as ScrollToRow does.
    /// </summary>
    private void UpdateScrollPosition()
    {
        headerPictureBox.Top = hexBox.Top = asciiBox.Top = -CurrentRow * (Data.ToEven(HexAreaSize.Height, Data.Direction.Up) + VerticalPadding);
    }

    private void RefreshViews()
    {
        UpdateHexView();
        UpdateAsciiView();
    }

    protected override void OnEnter(EventArgs e)
    {
        isFocused = true;
        base.OnEnter(e);
    }

    protected override void OnLeave(EventArgs e)
    {
        isFocused = false;
        base.OnLeave(e);
    }
}
