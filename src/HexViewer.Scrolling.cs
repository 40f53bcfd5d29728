/*
 * Implements the vertical scrolling, padding settings, active-panel switching and byte-buffer
 * loading of a hex viewer control. UpdateScrollBars sizes the vertical bar from the buffer's row
 * count and the panel height. The mouse wheel and the scroll bar both change the bar's Value,
 * whose ValueChanged handler calls ScrollToRow, and ScrollToRow shifts the header, hex and ASCII
 * boxes upward by whole rows. LoadBytes swaps in a new buffer and resets position, history and
 * change lists, and switching panels records the previous position on a back stack.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SpdReaderWriterCore;

#pragma warning disable IDE1006, CS0169, CS0414, IDE0051, IDE0060, CS0108

public partial class HexViewer : UserControl
{
    /// <summary>
    /// Builds a top-left aligned format with no trimming and no wrapping from the
    /// GenericTypographic base.
    /// </summary>
    private static StringFormat TrimmedTextFormat
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            StringFormat stringFormat = StringFormat.GenericTypographic;
            stringFormat.Alignment = StringAlignment.Near;
            stringFormat.LineAlignment = StringAlignment.Near;
            stringFormat.Trimming = StringTrimming.None;
            stringFormat.FormatFlags = StringFormatFlags.NoWrap;
            return stringFormat;
        }
    }
    /// <summary>
    /// Same top-left alignment as TrimmedTextFormat, but it leaves the base trimming and wrap flags
    /// in place.
    /// </summary>
    private static StringFormat NearTextFormat
    {
        get
        {
            StringFormat stringFormat = StringFormat.GenericTypographic;
            stringFormat.Alignment = StringAlignment.Near;
            stringFormat.LineAlignment = StringAlignment.Near;
            return stringFormat;
        }
    }
    public Size ViewportSize
    {
        get
        {
            return this.panelSize;
        }
        private set
        {
            this.panelSize = value;
        }
    }
    public Size HexAreaSize
    {
        get
        {
            return this.hexAreaSize;
        }
        private set
        {
            this.hexAreaSize = value;
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private string ByteToText(byte b)
    {
        // Only printable ASCII from 0x20 to 0x7E is shown as its character, so 0x41 gives "A"
        // while 0x0A gives the placeholder.
        if (b < 0x20 || b > 0x7E)
        {
            return NonAsciiPlaceholder.ToString();
        }
        return ((char)b).ToString();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CreateScrollBars()
    {
        // Each bar is created and has its handler attached only on the first call, so repeated
        // calls reuse the same bars.
        if (this.scrollBars.Vertical == null)
        {
            this.scrollBars.Vertical = new VScrollBar
            {
                Name = "scrollbarVertical"
            };
            // Attached only when the bar is created, so repeated calls do not subscribe it twice.
            this.scrollBars.Vertical.ValueChanged += new EventHandler(this.OnVerticalScroll);
        }
        if (this.scrollBars.Horizontal == null)
        {
            this.scrollBars.Horizontal = new HScrollBar
            {
                Name = "scrollbarHorizontal"
            };
            this.scrollBars.Horizontal.ValueChanged += new EventHandler(this.OnHorizontalScroll);
        }
        base.Controls.Add(this.scrollBars.Vertical);
        base.Controls.Add(this.scrollBars.Horizontal);
    }
    private void UpdateScrollBars()
    {
        this.CreateScrollBars();
        this.scrollBars.Vertical.Minimum = 0;
        // With 10 total rows and a panel that fits 6, VisibleRowCount is 4, LargeChange is 7 and
        // the highest reachable Value is 10 - 7 + 1 = 4.
        this.scrollBars.Vertical.Maximum = this.TotalRows;
        this.scrollBars.Vertical.LargeChange = this.TotalRows - this.VisibleRowCount + 1;
        this.scrollBars.Vertical.SmallChange = 1;
        int maxValue = this.scrollBars.Vertical.Maximum - this.scrollBars.Vertical.LargeChange + 1;
        // Clamps a value left over from a larger buffer so that it stays within the new range.
        if (this.scrollBars.Vertical.Value > maxValue)
        {
            this.scrollBars.Vertical.Value = maxValue;
        }
        if (this.scrollBars.Vertical.Minimum < 0)
        {
            this.scrollBars.Vertical.Value = 0;
        }
        this.hasBorder = true;
        this.scrollBars.Vertical.Visible = this.HasScrollableContent;
        // With top headers shown, the bar starts below the taller of the caret and footer boxes;
        // otherwise it starts at the base height.
        this.scrollBars.Vertical.Top = (this.ShowTopHeaders ? Math.Max(this.asciiCaret.Height, this.footerBox.Height) : this.baseSize.Height);
        this.scrollBars.Vertical.Left = this.Width - this.scrollBars.Vertical.Width;
        this.scrollBars.Vertical.Height = this.Height - this.scrollBars.Vertical.Top;
        this.scrollBars.Vertical.Invalidate();
        this.scrollBars.Horizontal.Visible = this.IsAsciiScrollVisible;
        this.hasBorder = false;
    }
    private bool HasScrollableContent => this.data.Length != 0 && this.VisibleRowCount > 0;
    private bool IsAsciiScrollVisible => false;
    /// <summary>
    /// A system setting of -1 means scrolling by a screen, which maps here to the bar's
    /// LargeChange.
    /// </summary>
    private int WheelStepLines => (SystemInformation.MouseWheelScrollLines == -1) ? this.scrollBars.Vertical.LargeChange : SystemInformation.MouseWheelScrollLines;
    private void OnVerticalScroll(object sender, EventArgs e)
    {
        this.ScrollToRow(((ScrollBar)sender).Value);
    }
    private void OnHorizontalScroll(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Scrolls only while the vertical bar is visible, and clamps at 0 going up and at Maximum -
    /// LargeChange + 1 going down. Each change to Value passes through ValueChanged to ScrollToRow.
    /// </summary>
    private void OnMouseWheel(object sender, MouseEventArgs e)
    {
        bool canScrollUp = this.scrollBars.Vertical.Value > 0;
        bool scrollsDown = e.Delta < 0;
        int maxValue = this.scrollBars.Vertical.Maximum - this.scrollBars.Vertical.LargeChange + 1;
        if (this.scrollBars.Vertical.Visible)
        {
            if (e.Delta > 0)
            {
                if (canScrollUp)
                {
                    // With Value 2 and a 3-line step, the value goes to 0 rather than -1.
                    if (this.scrollBars.Vertical.Value < this.WheelStepLines)
                    {
                        this.scrollBars.Vertical.Value = 0;
                    }
                    else
                    {
                        this.scrollBars.Vertical.Value -= this.WheelStepLines;
                    }
                }
            }
            else if (scrollsDown)
            {
                if (this.scrollBars.Vertical.Value + this.WheelStepLines > maxValue)
                {
                    this.scrollBars.Vertical.Value = maxValue;
                }
                else
                {
                    this.scrollBars.Vertical.Value += this.WheelStepLines;
                }
            }
        }
    }
    private void ScrollToRow(int row)
    {
        // Rows that are negative or that would push the last shown row past TotalRows are ignored
        // and leave the view unchanged.
        if (row < 0 || row + this.MaxFirstRow > this.TotalRows || this.MaxFirstRow > this.TotalRows)
        {
            return;
        }
        this.SuspendLayout();
        // The three boxes move together by a negative offset of row times the row step. For
        // example, a step of 16 plus padding 4 at row 3 gives a top of -60.
        int top = 0 - row * (Data.ToEven(this.HexAreaSize.Height, Data.Direction.Up) + this.VerticalPadding);
        this.headerPictureBox.Top = (this.hexBox.Top = (this.asciiBox.Top = top));
        // Setting Value raises ValueChanged, which calls back into ScrollToRow; this check ends
        // that loop once the value matches. A value the scroll bar already holds still moves the
        // boxes above.
        if (this.scrollBars.Vertical.Value != row)
        {
            this.scrollBars.Vertical.Value = row;
        }
        this.ResumeLayout();
    }
    public void EnsureRowVisible()
    {
        // FirstVisibleRow is the cursor's row and CurrentRow is the bar's value. Scrolls down when
        // the cursor row is at or beyond CurrentRow + MaxFirstRow, and up to the cursor row when
        // the cursor is above the bar's row.
        if (this.FirstVisibleRow >= this.CurrentRow + this.MaxFirstRow)
        {
            this.ScrollToRow(this.FirstVisibleRow - this.MaxFirstRow + 1);
            return;
        }
        if (this.FirstVisibleRow < this.CurrentRow)
        {
            this.ScrollToRow(this.FirstVisibleRow);
        }
    }
    private int TotalRows
    {
        get
        {
            // Rounds up so that a partial last row counts. At 16 bytes per row, a 40-byte buffer
            // gives 3 rows, and an empty buffer gives 0.
            return (this.data.Length != 0) ? (int)Math.Ceiling((double)this.data.Length / BytesPerRow) : 0;
        }
    }

    private int CurrentRow => this.scrollBars.Vertical.Value;
    private int FirstVisibleRow => this.CurrentPosition / BytesPerRow;
    /// <summary>
    /// Subtracts the number of whole rows that fit in the hex panel from TotalRows, floored at 0.
    /// With 10 rows and a panel 120 high at a 20-pixel step, the result is 10 - 6 = 4.
    /// </summary>
    private int VisibleRowCount => Math.Max(0, this.TotalRows - this.hexPanel.Height / (Data.ToEven(this.HexAreaSize.Height, Data.Direction.Up) + this.VerticalPadding));
    private int MaxFirstRow => this.TotalRows - this.VisibleRowCount;
    [Browsable(true)]
    [Description("Vertical contents padding")]
    [DefaultValue(4)]
    public int VerticalPadding
    {
        get
        {
            return this.columnWidth;
        }
        // Backed by columnWidth; assigning the current value does nothing.
        set
        {
            if (this.columnWidth != value)
            {
                this.columnWidth = value;
                this.FocusView();
                this.OnSortChanged(EventArgs.Empty);
            }
        }
    }

    [Browsable(true)]
    [Description("Horizontal Hex padding")]
    [DefaultValue(4)]
    public int HexHorizontalPadding
    {
        get
        {
            return this.hexPadding;
        }
        set
        {
            // A change rebuilds the hex view, then the header, then the layout, so that the header
            // and layout use the new padding.
            if (this.hexPadding != value)
            {
                this.hexPadding = value;
                this.UpdateHexView();
                this.OnGroupChanged(EventArgs.Empty);
                this.UpdateHexHeader();
                this.LayoutControls();
            }
        }
    }
    [Browsable(false), Description("Active Panel")]
    public PanelKind ActivePanel
    {
        get
        {
            return this.activePanel;
        }
        set
        {
            // Before switching, records the current position and the old panel on the back stack
            // and clears the forward stack. The pending nibble is dropped so that a half-typed hex
            // byte does not carry into the other panel.
            if (this.ActivePanel != value)
            {
                this.backStack.Push(new NavEntry
                {
                    Position = this.CurrentPosition,
                    Panel = this.activePanel
                });
                this.activePanel = value;
                this.UpdateColors();
                this.OnColumnResized(EventArgs.Empty);
                this.ClearPendingNibble();
                if (this.activePanel == PanelKind.PanelHex)
                {
                    this.hexBox.Focus();
                }
                else
                {
                    this.asciiBox.Focus();
                }
                this.forwardStack.Clear();
                this.LayoutControls();
            }
        }
    }
    [Browsable(false)]
    public byte[] GetCurrentBytes()
    {
        return this.contentBytes;
    }
    [Browsable(false)]
    public void ApplyBytes(byte[] bytes)
    {
        // A null current buffer is always replaced. Otherwise the buffer is replaced only when
        // Data.CompareArray reports a difference, and only then is OnSelectionChanged raised.
        if (this.contentBytes == null || !Data.CompareArray<byte, byte>(this.contentBytes, bytes))
        {
            this.contentBytes = bytes;
            this.OnSelectionChanged(EventArgs.Empty);
        }
    }
    [Browsable(false)]
    public byte[] GetEditedBytes()
    {
        // Builds a new array the length of the source buffer from each entry's current Value.
        byte[] array = new byte[this.data.Length];
        for (int i = 0; i < array.Length; i++)
        {
            array[i] = this.GetEntryAt(i).Value;
        }
        return array;
    }
    public byte[] GetSourceBytes()
    {
        return this.data;
    }

    public void LoadBytes(byte[] bytes)
    {
        if (bytes == null)
        {
            bytes = new byte[0];
        }
        // Handlers of OnNodeExpanded can set Cancel to keep the current buffer and state
        // untouched.
        CancelArgs args = new CancelArgs();
        this.OnNodeExpanded(args);
        if (!args.Cancel)
        {
            // ApplyBytes runs while contentBytes still holds the old buffer, so its change event
            // fires only for differing content. The assignments that follow then set both buffers
            // regardless.
            this.ApplyBytes(bytes);
            this.data = bytes;
            this.contentBytes = bytes;
            this.OnContentChanged(EventArgs.Empty);
            // Resets the saved change count to zero so that the new buffer counts as unchanged.
            this.SetSavedChangeCount(0);
            // Position, history, changes and undone changes are reset since they refer to offsets in
            // the old buffer.
            this.currentPosition = 0;
            this.backStack.Clear();
            this.forwardStack.Clear();
            this.changes.Clear();
            this.undoneChanges.Clear();
            this.OnRefreshed(EventArgs.Empty);
            this.FocusView();
        }
    }
}
