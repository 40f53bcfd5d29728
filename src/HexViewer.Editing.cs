/*
 * Handles the hex view's keyboard navigation and scrolling, formats the edited bytes as text, and
 * keeps an undo/redo log of byte edits. Edits are appended to `changes` as `HighlightRange`
 * entries, and undo and redo move entries between `changes` and `undoneChanges`.
 * `savedChangeCount` marks how many entries in `changes` are already saved. `GetEntryAt` consults
 * only the entries past that mark and otherwise reads the saved bytes. `RaiseDataChanged` applies
 * the edited bytes and moves the mark up to the end of the log.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SpdReaderWriterCore;


public partial class HexViewer : UserControl
{

    /// <summary>
    /// Every key first calls `ClearPendingNibble`. Only Right acts when `CurrentPosition` is
    /// negative. Home and End assign `CurrentPosition` directly and skip the `EnsureRowVisible`
    /// call that `MoveCursorBy` makes.
    /// </summary>
    private void HandleNavigationKey(NavigationKey key)
    {
        int position;
        ClearPendingNibble();
        switch (key)
        {
            case NavigationKey.Up:
                if (this.CurrentPosition >= 0)
                {
                    this.MoveCursorBy(-this.BytesPerRow);
                }
                break;

            case NavigationKey.Down:
                if (this.CurrentPosition >= 0)
                {
                    this.MoveCursorBy(this.BytesPerRow);
                }
                break;

            case NavigationKey.Left:
                if (this.CurrentPosition >= 0)
                {
                    this.MoveCursorBy(-1);
                }
                break;

            case NavigationKey.Right:
                this.MoveCursorBy(1);
                break;

            case NavigationKey.Home:
                this.CurrentPosition = 0;
                break;

            case NavigationKey.End:
                this.CurrentPosition = this.data.Length - 1;
                break;

            case NavigationKey.PageUp:
                if (this.CurrentPosition >= 0)
                {
                    // This keeps the column while stepping back whole rows until the position is
                    // non-negative. With `BytesPerRow` 16, `MaxFirstRow` 8 and position 40, the
                    // start is -88, which rises by 16 to land on 8, the same column as 40.
                    position = this.CurrentPosition - this.BytesPerRow * this.MaxFirstRow;
                    while (position < 0)
                    {
                        position += this.BytesPerRow;
                    }
                    this.CurrentPosition = position;
                }
                break;

            case NavigationKey.PageDown:
                if (this.CurrentPosition >= 0)
                {
                    // Steps back whole rows until the position falls within the data. With length
                    // 256, `BytesPerRow` 16, `MaxFirstRow` 8 and position 200, the start is 328,
                    // which drops by 16 to land on 248, keeping column 8.
                    position = this.CurrentPosition + this.BytesPerRow * this.MaxFirstRow;
                    int length = this.data.Length;
                    while (position > length - 1)
                    {
                        position -= this.BytesPerRow;
                    }
                    this.CurrentPosition = position;
                }
                break;
        }
    }

    /// <summary>
    /// A move that would leave the range [0, data.Length) is ignored. `EnsureRowVisible` runs only
    /// when the cursor actually moved.
    /// </summary>
    private void MoveCursorBy(int offset)
    {
        if ((this.CurrentPosition + offset >= 0) && (this.CurrentPosition + offset < this.data.Length))
        {
            this.CurrentPosition += offset;
            this.EnsureRowVisible();
        }
    }

    /// <summary>
    /// These keys only change the first visible row through `ScrollToRow` and never touch
    /// `CurrentPosition`. Left and Right do nothing.
    /// </summary>
    private void HandleScrollKey(ScrollKey key)
    {
        switch (key)
        {
            case ScrollKey.Up:
                this.ScrollToRow(this.CurrentRow - 1);
                break;

            case ScrollKey.Down:
                this.ScrollToRow(this.CurrentRow + 1);
                break;

            case ScrollKey.Left:
                break;

            case ScrollKey.Right:
                break;

            case ScrollKey.Top:
                this.ScrollToRow(0);
                break;

            case ScrollKey.Bottom:
                this.ScrollToRow(this.TotalRows - this.MaxFirstRow);
                break;

            case ScrollKey.PageUp:
                this.ScrollToRow((this.CurrentRow - this.MaxFirstRow) < 0 ? 0 : (this.CurrentRow - this.MaxFirstRow));
                break;

            case ScrollKey.PageDown:
                // Clamped to `TotalRows - MaxFirstRow`, the same row Bottom uses. With `TotalRows`
                // 32, `MaxFirstRow` 8 and `CurrentRow` 20, 28 exceeds 24, so the view scrolls to
                // row 24.
                this.ScrollToRow((this.CurrentRow + this.MaxFirstRow) <= (this.TotalRows - this.MaxFirstRow) ? (this.CurrentRow + this.MaxFirstRow) : (this.TotalRows - this.MaxFirstRow));
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Delimited formats derive their separator from ", ": SpaceDelimited gives " ", CommaDelimited
    /// gives ",", and NonDelimeted gives none. The array formats keep ", " and set a per-byte
    /// prefix.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string FormatBytes(CopyFormat format, bool wrapLines)
    {
        string prefix = string.Empty;
        string separator = ", ";
        switch (format)
        {
            case CopyFormat.SpaceDelimited:
                separator = separator.TrimStart(new char[] { ',' });
                break;

            case CopyFormat.CommaDelimited:
                separator = separator.TrimEnd(new char[] { ' ' });
                break;

            case CopyFormat.CommaAndSpaceDelimited:
                break;

            case CopyFormat.NonDelimeted:
                separator = string.Empty;
                break;

            case CopyFormat.CByteArray:
                prefix = ("0x");
                break;

            case CopyFormat.VbByteArray:
                prefix = ("&H");
                break;

            case CopyFormat.PascalByteArray:
                prefix = ("$");
                break;
        }

        StringBuilder builder = new StringBuilder();
        bool javaArray = format == CopyFormat.JavaByteArray;
        // VB output is always upper case. Every other format follows `TypeCase`.
        string hexFormat = (TypeCase == LetterCase.Upper || format == CopyFormat.VbByteArray) ? "X2" : "x2";

        for (int i = 0; i < this.GetEditedBytes().Length; i++)
        {
            // A line break goes before every `BytesPerRow`-th byte, after the separator that ended
            // the previous byte.
            if (wrapLines && i != 0 && (i % BytesPerRow) == 0)
            {
                builder.Append("\r\n");
            }

            if (javaArray)
            {
                // Java bytes are signed, so values above 127 get a cast. With lower case, bytes 0A
                // FF give "0x0a, (byte)0xff".
                prefix = GetEditedBytes()[i] > 127 ? "(byte)0x" : "0x";
            }
            builder.Append(prefix);
            builder.Append(GetEditedBytes()[i].ToString(hexFormat, CultureInfo.InvariantCulture));

            if (i != GetEditedBytes().Length - 1)
            {
                builder.Append(separator);
            }
        }

        return builder.ToString().Trim();
    }

    public void Undo()
    {
        this.UndoMultiple(1);
    }

    /// <summary>
    /// Does nothing unless `steps` is positive and no larger than the number of recorded changes,
    /// so a partial undo never happens. The saved-change mark is not moved.
    /// </summary>
    public void UndoMultiple(int steps)
    {
        if (steps <= 0 || !this.CanUndo)
        {
            return;
        }
        if (this.changes == null || this.changes.Count == 0 || this.changes.Count < steps)
        {
            return;
        }

        int offset = this.CurrentPosition;
        // Pops the newest changes onto the redo list. offset ends at the byte of the oldest change
        // undone, which is where the cursor is reported.
        for (int i = 0; i < steps; i++)
        {
            int last = this.changes.Count - 1;
            this.undoneChanges.Add(this.changes[this.changes.Count - 1]);
            offset = this.changes[last].Index;
            this.changes.RemoveAt(last);
        }
        this.OnRequestCompleted(new ChangeEventArgs
        {
            Offset = offset
        });
    }

    [Browsable(false)]
    public bool CanUndo
    {
        get
        {
            return (this.changes?.Count > 0);
        }
    }

    public void Redo()
    {
        this.RedoMultiple(1);
    }

    /// <summary>
    /// The mirror of `UndoMultiple`: it takes entries from the end of `undoneChanges`, restoring
    /// the original order in `changes`. `offset` ends at the last change redone, and
    /// `OnLayoutSuspended` is raised with it.
    /// </summary>
    public void RedoMultiple(int steps)
    {
        if (steps <= 0 || !this.CanRedo)
        {
            return;
        }
        if (this.undoneChanges == null || this.undoneChanges.Count < steps || this.undoneChanges.Count == 0)
        {
            return;
        }

        int offset = this.CurrentPosition;
        for (int i = 0; i < steps; i++)
        {
            offset = this.undoneChanges[this.undoneChanges.Count - 1].Index;
            this.changes.Add(this.undoneChanges[this.undoneChanges.Count - 1]);
            this.undoneChanges.RemoveAt(this.undoneChanges.Count - 1);
        }
        this.OnLayoutSuspended(new ChangeEventArgs()
        {
            Offset = offset
        });
    }

    [Browsable(false)]
    public bool CanRedo
    {
        get
        {
            return (this.undoneChanges?.Count > 0);
        }
    }

    /// <summary>
    /// An index outside the data throws. A value equal to what `GetEntryAt` currently reports is
    /// ignored, so no-op edits neither add an undo entry nor clear the redo list.
    /// </summary>
    public void RecordChange(int index, byte value)
    {
        if (index < 0)
        {
            throw new IndexOutOfRangeException();
        }
        if (index >= this.data.Length)
        {
            throw new IndexOutOfRangeException();
        }
        if (this.GetEntryAt(index).Value == value)
        {
            return;
        }
        this.changes.Add(new HighlightRange()
        {
            Index = index,
            Value = value,
            Timestamp = DateTime.Now
        });
        // Any new edit discards the redo history.
        this.undoneChanges.Clear();
        // After undoing below the saved mark, e.g. saved 5 with 2 changes left, a new edit makes 3
        // changes. The mark drops to 3, so `GetEntryAt`'s cutoff never exceeds the list.
        if (this.GetSavedChangeCount() > this.changes.Count)
        {
            this.SetSavedChangeCount(this.changes.Count);
        }
        this.OnFilterApplied(new ChangeEventArgs()
        {
            Offset = index,
            Value = value,
            RecordedValue = this.changes[this.changes.Count - 1].Value
        });
    }

    /// <summary>
    /// Applies the edited bytes only when modified, then marks every current change as saved, so
    /// `GetEntryAt` afterwards reads those bytes from the saved data.
    /// </summary>
    public void RaiseDataChanged()
    {
        if (this.IsModified)
        {
            this.ApplyBytes(this.GetEditedBytes());
        }
        this.OnScrolled(EventArgs.Empty);
        this.SetSavedChangeCount(this.changes.Count);
        this.Refresh();
    }

    [Browsable(false)]
    public int GetSavedChangeCount()
    {
        return this.savedChangeCount;
    }

    /// <summary>
    /// `OnTimerTicked` is raised only when the mark actually changes.
    /// </summary>
    [Browsable(false)]
    public void SetSavedChangeCount(int index)
    {
        if (this.savedChangeCount != index)
        {
            this.savedChangeCount = index;
            this.OnTimerTicked(EventArgs.Empty);
        }
    }

    /// <summary>
    /// Empty data is never modified. Otherwise an unsaved change count or any difference between
    /// current and edited bytes counts.
    /// </summary>
    [Browsable(false)]
    public bool IsModified
    {
        get
        {
            if (this.data.Length == 0)
            {
                return false;
            }
            return (this.changes.Count != this.GetSavedChangeCount()) || !Data.CompareArray<byte, byte>(this.GetCurrentBytes(), this.GetEditedBytes());
        }
    }

    /// <summary>
    /// Scans newest-first, so the latest edit of a byte wins, and it stops at the saved mark. With
    /// mark 2 and five changes, entries 4, 3 and 2 are checked, then the loop breaks at 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private ByteInfo GetEntryAt(int position)
    {
        for (int i = this.changes.Count - 1; i >= 0; i--)
        {
            if (this.GetSavedChangeCount() > i)
            {
                break;
            }
            if (this.changes[i].Index == position)
            {
                ByteInfo info = default(ByteInfo);
                info.Offset = position;
                info.Value = this.changes[i].Value;
                info.IsModified = true;
                return info;
            }
        }
        // With no unsaved change for the byte, its value is read from the saved bytes.
        if (this.data.Length != 0 && this.data.Length >= position)
        {
            ByteInfo info = default(ByteInfo);
            info.Offset = position;
            info.Value = this.GetCurrentBytes()[position];
            return info;
        }
        else
        {
            // Reached when the data is empty or `position` exceeds its length.
            throw new ArgumentOutOfRangeException("pos");
        }
    }

}
