using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SpdReaderWriterCore;

#pragma warning disable IDE1006, CS0169, CS0414, IDE0051, IDE0060, CS0108

public partial class HexViewer : UserControl
{
    private static StringFormat TrimmedTextFormat
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // GenericTypographic is used as the base so drawn text has no extra padding around
            // glyphs.
            StringFormat stringFormat = StringFormat.GenericTypographic;
            stringFormat.Alignment = StringAlignment.Near;
            stringFormat.LineAlignment = StringAlignment.Near;
            stringFormat.Trimming = StringTrimming.None;
            stringFormat.FormatFlags = StringFormatFlags.NoWrap;
            return stringFormat;
        }
    }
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
        // Only printable ASCII 0x20 to 0x7E is shown as itself; every other byte becomes the
        // placeholder character.
        if (b < 0x20 || b > 0x7E)
        {
            return NonAsciiPlaceholder.ToString();
        }
        return ((char)b).ToString();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CreateScrollBars()
    {
        if (this.buffer.RuQ == null)
        {
            this.buffer.RuQ = new VScrollBar
            {
                Name = "scrollbarVertical"
            };
            // Attached only when the bar is created, so repeated calls do not subscribe it twice.
            this.buffer.RuQ.ValueChanged += new EventHandler(this.OnVerticalScroll);
        }
        if (this.buffer.FxQ == null)
        {
            this.buffer.FxQ = new HScrollBar
            {
                Name = "scrollbarHorizontal"
            };
            // The horizontal handler is attached only when the bar is created, so repeated calls
            // do not subscribe it twice.
            this.buffer.FxQ.ValueChanged += new EventHandler(this.OnHorizontalScroll);
        }
        base.Controls.Add(this.buffer.RuQ);
        base.Controls.Add(this.buffer.FxQ);
    }
    private void UpdateScrollBars()
    {
        this.CreateScrollBars();
        this.buffer.RuQ.Minimum = 0;
        this.buffer.RuQ.Maximum = this.TotalRows;
        // LargeChange spans the rows that do not fit, so the thumb size tracks how much of the
        // data is hidden; a scroll bar's reachable maximum is Maximum - LargeChange + 1.
        this.buffer.RuQ.LargeChange = this.TotalRows - this.VisibleRowCount + 1;
        this.buffer.RuQ.SmallChange = 1;
        // Largest Value reachable by the user; a Value kept from a longer buffer is pulled back to
        // it so the content is not left past its end.
        int maxValue = this.buffer.RuQ.Maximum - this.buffer.RuQ.LargeChange + 1;
        if (this.buffer.RuQ.Value > maxValue)
        {
            this.buffer.RuQ.Value = maxValue;
        }
        if (this.buffer.RuQ.Minimum < 0)
        {
            this.buffer.RuQ.Value = 0;
        }
        this.hasBorder = true;
        this.buffer.RuQ.Visible = this.HasScrollableContent;
        this.buffer.RuQ.Top = (this.ShowTopHeaders ? Math.Max(this.asciiCaret.Height, this.footerBox.Height) : this.baseSize.Height);
        this.buffer.RuQ.Left = this.Width - this.buffer.RuQ.Width;
        this.buffer.RuQ.Height = this.Height - this.buffer.RuQ.Top;
        this.buffer.RuQ.Invalidate();
        this.buffer.FxQ.Visible = this.IsAsciiScrollVisible;
        this.hasBorder = false;
    }
    private bool HasScrollableContent => this.data.Length != 0 && this.VisibleRowCount > 0;
    private bool IsAsciiScrollVisible => false;
    /// <summary>
    /// A MouseWheelScrollLines of -1 means one wheel notch should scroll a full page, so the page
    /// size is used instead.
    /// </summary>
    private int WheelStepLines => (SystemInformation.MouseWheelScrollLines == -1) ? this.buffer.RuQ.LargeChange : SystemInformation.MouseWheelScrollLines;
    private void OnVerticalScroll(object b, EventArgs e)
    {
        this.ScrollToRow(((ScrollBar)b).Value);
    }
    private void OnHorizontalScroll(object b, EventArgs e)
    {
    }
    private void OnMouseWheel(object b, MouseEventArgs e)
    {
        // Upward scrolling only applies when not already at the top; the downward branch is
        // clamped to the same reachable maximum the scroll bar uses.
        bool flag = this.buffer.RuQ.Value > 0;
        bool flag2 = e.Delta < 0;
        int num = this.buffer.RuQ.Maximum - this.buffer.RuQ.LargeChange + 1;
        if (this.buffer.RuQ.Visible)
        {
            if (e.Delta > 0)
            {
                if (flag)
                {
                    // Steps larger than the current offset stop at row 0 so Value never goes below
                    // Minimum.
                    if (this.buffer.RuQ.Value < this.WheelStepLines)
                    {
                        this.buffer.RuQ.Value = 0;
                    }
                    else
                    {
                        this.buffer.RuQ.Value -= this.WheelStepLines;
                    }
                }
            }
            else if (flag2)
            {
                if (this.buffer.RuQ.Value + this.WheelStepLines > num)
                {
                    this.buffer.RuQ.Value = num;
                }
                else
                {
                    this.buffer.RuQ.Value += this.WheelStepLines;
                }
            }
        }
    }
    private void ScrollToRow(int b)
    {
        // Rows that would scroll beyond the last possible first row are ignored instead of
        // clamped.
        if (b < 0 || b + this.MaxFirstRow > this.TotalRows || this.MaxFirstRow > this.TotalRows)
        {
            return;
        }
        this.SuspendLayout();
        // Rows are stacked at an even-rounded row height plus VerticalPadding; for example
        // with height 15 rounded up to 16 and padding 4, row 3 puts the boxes at top -60.
        int top = 0 - b * (Data.ToEven(this.HexAreaSize.Height, Data.Direction.Up) + this.VerticalPadding);
        // The header, hex and text boxes move together so their rows stay aligned.
        this.headerPictureBox.Top = (this.hexBox.Top = (this.asciiBox.Top = top));
        // Setting Value raises ValueChanged, which calls back into ScrollToRow; this check ends
        // that loop once the value matches. A value the scroll bar already holds still moves the
        // boxes above.
        if (this.buffer.RuQ.Value != b)
        {
            this.buffer.RuQ.Value = b;
        }
        this.ResumeLayout();
    }
    public void EnsureRowVisible()
    {
        bool flag = this.FirstVisibleRow >= this.CurrentRow + this.MaxFirstRow;
        bool flag2 = this.FirstVisibleRow < this.CurrentRow;
        if (flag)
        {
            this.ScrollToRow(this.FirstVisibleRow - this.MaxFirstRow + 1);
            return;
        }
        if (flag2)
        {
            this.ScrollToRow(this.FirstVisibleRow);
        }
    }
    private int TotalRows
    {
        get
        {
            // Row count rounds up so a partial last row is counted; for example 17 bytes at 16 per
            // row gives 2 rows, and an empty buffer gives 0.
            return (this.data.Length != 0) ? ((int)Math.Ceiling((double)this.data.Length / (double)BytesPerRow)) : 0;
        }
    }

    private int CurrentRow => this.buffer.RuQ.Value;
    private int FirstVisibleRow => this.CurrentPosition / BytesPerRow;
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
            if (this.ActivePanel != value)
            {
                // The previous position and panel are pushed before switching, and the redo stack
                // is cleared because a new navigation discards forward history.
                this.undoStack.Push(new NavEntry
                {
                    Position = this.CurrentPosition,
                    Panel = this.activePanel
                });
                this.activePanel = value;
                this.UpdateColors();
                this.OnColumnResized(EventArgs.Empty);
                this.OrQ();
                // Focus follows the active panel so keyboard input goes to the matching box.
                if (this.activePanel == PanelKind.PanelHex)
                {
                    this.hexBox.Focus();
                }
                else
                {
                    this.asciiBox.Focus();
                }
                this.redoStack.Clear();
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
    public void ApplyBytes(byte[] b)
    {
        // Content is replaced and the change event raised only when the bytes differ, so applying
        // identical bytes is silent.
        if (this.contentBytes == null || !Data.CompareArray<byte, byte>(this.contentBytes, b))
        {
            this.contentBytes = b;
            this.OnSelectionChanged(EventArgs.Empty);
        }
    }
    [Browsable(false)]
    public byte[] GetEditedBytes()
    {
        // The result is sized to the source data, taking each byte from its entry.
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

    public void LoadBytes(byte[] b)
    {
        // A null input is treated as an empty buffer, so data is never null after loading.
        bool flag = b == null;
        if (flag)
        {
            b = new byte[0];
        }
        CancelArgs pi = new CancelArgs();
        // Handlers can cancel the load through the arguments, in which case nothing is changed.
        this.OnNodeExpanded(pi);
        if (!pi.Cancel)
        {
            // ApplyBytes runs before data is assigned so its comparison sees the old content and
            // raises the change event only on a real difference.
            this.ApplyBytes(b);
            this.data = b;
            this.contentBytes = b;
            this.OnContentChanged(EventArgs.Empty);
            this.SetSelectedIndex(0);
            // Position, history, bookmarks and entries are reset since they refer to offsets in
            // the old buffer.
            this.currentPosition = 0;
            this.undoStack.Clear();
            this.redoStack.Clear();
            this.bookmarks.Clear();
            this.entries.Clear();
            this.OnRefreshed(EventArgs.Empty);
            this.FocusView();
        }
    }
}
