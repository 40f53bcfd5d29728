/*
 * Renders the viewer's byte data as bitmaps in picture boxes (hex content, ascii content, an
 * offset column, top headers and a current-position label) and arranges those boxes. Refresh and
 * FocusView drive the work: the Update* and RefreshHeader methods render images, then
 * LayoutControls sizes and places each box from its current image. LayoutControls therefore has to
 * run after rendering. The methods share data, ActivePanel, activeColor, focusColor and baseSize.
 * UpdateData records edits against the stored entries, and FindSegment looks them up in
 * undoneChanges.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using SpdReaderWriterCore;

#pragma warning disable IDE0090 // Use 'new (...)'
#pragma warning disable IDE1006
#pragma warning disable CA1303 // Do not pass literals as localized parameters
#pragma warning disable CA1305 // Specify IFormatProvider
#pragma warning disable CA1307 // Specify StringComparison
#pragma warning disable CA1921 // Explicitly define a GetObjectData method
public partial class HexViewer : UserControl
{
    /// <summary>
    /// Returns a highlighted ByteInfo for the first matching entry in undoneChanges, or default
    /// when no entry matches the offset and still holds the stored value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private ByteInfo FindSegment(int offset)
    {
        if (data.Length < offset)
        {
            throw new ArgumentOutOfRangeException(nameof(offset));
        }

        // Walking backwards lets the most recently added matching entry decide the result.
        for (int index = undoneChanges.Count - 1; index >= 0; index--)
        {
            var matches = undoneChanges[index].Index == offset;
            if (!matches)
            {
                continue;
            }

            // An entry only counts while its Value still equals the value stored for this offset;
            // otherwise the search moves on to an earlier entry.
            if (undoneChanges[index].Value != GetEntryAt(offset).Value)
            {
                continue;
            }

            var info = new ByteInfo
            {
                Offset = offset,
                IsHighlighted = true
            };
            // For example, a stored value of 0x10 against a current byte of 0x20 sets IsModified;
            // if both are equal, the byte is only highlighted.
            if (GetCurrentBytes()[offset] != GetEntryAt(offset).Value)
            {
                info.IsModified = true;
            }

            return info;
        }

        return default;
    }
    /// <summary>
    /// Calls RecordChange only at positions where the incoming byte differs from GetEntryAt, so an
    /// identical array records nothing. A null array, a null store or a length mismatch throws
    /// before any change is recorded.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateData(byte[] bytes)
    {
        if (bytes is not null)
        {
            if (data is null)
            {
                throw new NullReferenceException();
            }

            if (bytes.Length != data.Length)
            {
                throw new IndexOutOfRangeException();
            }

            for (var index = 0; index < data.Length; index++)
            {
                if (bytes[index] == GetEntryAt(index).Value)
                {
                    continue;
                }

                RecordChange(index, bytes[index]);
            }
        }
        else
        {
            throw new ArgumentNullException(nameof(bytes));
        }
    }
    /// <summary>
    /// In design mode only EnsureRowVisible runs. Otherwise the images are re-rendered before
    /// LayoutControls, because layout reads their sizes.
    /// </summary>
    public override void Refresh()
    {
        var designMode = DesignMode;
        if (!designMode)
        {
            UpdateColors();
            LayoutControls();
        }

        EnsureRowVisible();
    }
    /// <summary>
    /// The active panel gets activeColor and the other gets focusColor. The ascii view and the
    /// title are rendered only when their panels are enabled.
    /// </summary>
    private void UpdateColors()
    {
        if (DesignMode)
        {
            return;
        }

        UpdateHexView();
        // Both views go through this path, so switching ActivePanel needs a new render to swap the
        // background colors.
        hexPanel.BackColor = ActivePanel == PanelKind.PanelHex ? activeColor : focusColor;
        if (ShowAsciiPanel)
        {
            UpdateAsciiView();
            asciiPanel.BackColor = ActivePanel == PanelKind.PanelAscii ? activeColor : focusColor;
            asciiPanel.ResumeLayout();
        }

        if (ShowOffsetPanel)
        {
            UpdateTitle();
        }
    }

    /// <summary>
    /// The value is kept in rowHeight. Setting the same value does nothing. A new value raises
    /// OnSearchCompleted, rebuilds the offset column and re-runs layout. Zero makes RefreshHeader
    /// derive the width from the last offset.
    /// </summary>
    [Browsable(true)]
    [Description("Length of side offsets, set to 0 for auto")]
    [DefaultValue(4)]
    public int SideOffsetLength
    {
        get => rowHeight;
        set
        {
            var unchanged = rowHeight == value;
            if (!unchanged)
            {
                rowHeight = value;
                OnSearchCompleted(EventArgs.Empty);
                RefreshHeader();
                LayoutControls();
            }
        }
    }
    /// <summary>
    /// Focuses hexBox or asciiBox according to ActivePanel, then re-renders every header and view,
    /// re-runs layout and scrolls to row 0. Changing panels therefore also resets the scroll
    /// position.
    /// </summary>
    private void FocusView()
    {
        if (DesignMode)
        {
            return;
        }

        UpdateHeaderImage();
        var isHex = ActivePanel == PanelKind.PanelHex;
        if (isHex)
        {
            hexBox.Focus();
        }
        else
        {
            asciiBox.Focus();
        }

        UpdateColors();
        RefreshHeader();
        UpdateHexHeader();
        UpdateTitle();
        LayoutControls();
        ScrollToRow(0);
    }
    /// <summary>
    /// Concatenates one label per row start into a single string and renders it as ascii into
    /// headerPictureBox. With no data, the column collapses to zero width.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RefreshHeader()
    {
        if (DesignMode)
        {
            return;
        }

        headerPictureBox.Visible = ShowOffsetSidePanel;
        addressPanel.Visible = ShowOffsetSidePanel;
        var builder = new StringBuilder();
        if (data.Length != 0)
        {
            var length = SideOffsetLength;
            var isAuto = length == 0;
            if (isAuto)
            {
                // Auto width example: 256 bytes give a last offset of 255, which formats as "FF",
                // so the length is 2.
                var lastOffset = Math.Max(0, data.Length - 1);
                length = lastOffset.ToString("X0", CultureInfo.InvariantCulture).Length;
            }

            var offsets = SpdReaderWriterCore.Data.ConsecutiveArray<short>(0, Math.Max(0, data.Length - 1), BytesPerRow);
            // When the side panel is hidden, the method returns before rendering, so
            // headerPictureBox keeps its previous image.
            var hidden = !ShowOffsetSidePanel;
            if (hidden)
            {
                return;
            }

            for (var index = 0; index < offsets.Length; index++)
            {
                var offset = offsets[index];
                // A TypeCase of 0 gives upper-case hex, and any OffsetFormat other than 0 gives
                // decimal. For example, offset 32 with length 4 gives "0020" as hex and "0032" as
                // decimal.
                var label = OffsetFormat == 0
                    ? offset.ToString(TypeCase == 0 ? $"X{length}" : $"x{length}", CultureInfo.InvariantCulture)
                    : offset.ToString($"D{length}", CultureInfo.InvariantCulture);
                builder.Append(label);

                // Placeholders pad a shorter offset to the column's width, so each label fills
                // the one rendered row beside its data row.
                for (var padding = label.Length; padding < length; padding++)
                {
                    builder.Append(EmptyPlaceholder);
                }
            }

            // Length is passed as both the row width and the group size, so each label renders on
            // its own line.
            headerPictureBox.Image = RenderDataBitmap(Encoding.ASCII.GetBytes(builder.ToString()), Font, ForeColor, BackColor, DisplayMode.Ascii, length, length, null, ColumnKind.Header, 1, 4);
        }
        else
        {
            headerPictureBox.Size = new Size(0, 0);
            addressPanel.Width = 0;
        }
    }
    /// <summary>
    /// Visibility is set before the early returns, so hiding the header takes effect even in design
    /// mode.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateHexHeader()
    {
        var hidden = !ShowTopHeaders;
        asciiCaret.Visible = ShowTopHeaders;
        if (hidden)
        {
            return;
        }

        if (DesignMode)
        {
            return;
        }

        // Renders the column numbers 0 through BytesPerRow - 1. OffsetFormat chooses between "X2"
        // and a blank format.
        asciiCaret.Image = RenderDataBitmap(SpdReaderWriterCore.Data.ConsecutiveArray<byte>(0, (byte)(BytesPerRow - 1)), Font, ForeColor, BackColor, DisplayMode.Hex, BytesPerRow, GroupSize, OffsetFormat == 0 ? "X2" : "  ", ColumnKind.Header, 0, 0);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateHexView()
    {
        if (!DesignMode)
        {
            // The hex image covers the whole of data, and its background follows whether the hex
            // panel is active.
            hexBox.Image = RenderDataBitmap(data, Font, HeaderForeColor, ActivePanel == PanelKind.PanelHex ? activeColor : focusColor, DisplayMode.Hex, BytesPerRow, GroupSize, "X2", ColumnKind.Content, 0, 0);
        }
    }
    private void UpdateHeaderImage()
    {
        var designMode = DesignMode;
        if (designMode)
        {
            return;
        }

        // footerBox is shown only when both the top headers and the ascii panel are on, but its
        // image is rendered whenever ShowTopHeaders is true.
        footerBox.Visible = ShowTopHeaders && ShowAsciiPanel;
        if (!ShowTopHeaders)
        {
            return;
        }

        footerBox.Image = RenderDataBitmap(Encoding.ASCII.GetBytes(AsciiHeaderCaption), Font, ForeColor, BackColor, DisplayMode.Ascii, BytesPerRow, GroupSize, null, ColumnKind.Header, AsciiPadding, 0);
    }
    private void UpdateAsciiView()
    {
        if (DesignMode)
        {
            return;
        }

        // Visibility is updated before the early return, so turning off ShowAsciiPanel hides both
        // the box and the panel.
        asciiBox.Visible = ShowAsciiPanel;
        asciiPanel.Visible = ShowAsciiPanel;
        var hidden = !ShowAsciiPanel;
        if (hidden)
        {
            return;
        }

        asciiBox.Image = RenderDataBitmap(data, Font, HeaderForeColor, ActivePanel == PanelKind.PanelAscii ? activeColor : focusColor, DisplayMode.Ascii, BytesPerRow, GroupSize, null, ColumnKind.Content, 0, 0);
    }
    /// <summary>
    /// Renders CurrentPosition into resizeBox in underlined blue, formatted like the side offsets
    /// but with SideOffsetLength used as is.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateTitle()
    {
        if (DesignMode)
        {
            return;
        }

        // resizeBox is hidden when no position is selected, when data is null or empty, or when
        // either offset panel is off.
        resizeBox.Visible = ShowOffsetPanel && ShowOffsetSidePanel && CurrentPosition >= 0 && !(data is null || data.Length == 0);
        if (CurrentPosition < 0 || (data is not null && data.Length == 0))
        {
            return;
        }

        if (!ShowOffsetPanel)
        {
            return;
        }

        var position = CurrentPosition;
        var text = OffsetFormat == 0
            ? position.ToString(TypeCase == 0 ? $"X{SideOffsetLength}" : $"x{SideOffsetLength}", CultureInfo.InvariantCulture)
            : position.ToString($"D{SideOffsetLength}", CultureInfo.InvariantCulture);
        // The underlined font is disposed once RenderDataBitmap returns.
        using (Font underlined = new Font(Font, Font.Style | FontStyle.Underline))
            resizeBox.Image = RenderDataBitmap(Encoding.ASCII.GetBytes(text), underlined, Color.Blue, BackColor, DisplayMode.Ascii, SideOffsetLength, SideOffsetLength, null, ColumnKind.Header, 1, 4);
    }
    /// <summary>
    /// Sizes each box from its image, using baseSize when an image is null, and places the columns
    /// left to right: side column, hex panel, splitter, ascii panel.
    /// </summary>
    private void LayoutControls()
    {
        // With the ascii panel shown, the hex panel is as wide as the wider of the hex image and
        // the column header. Otherwise it takes the full control width.
        hexPanel.Width = ShowAsciiPanel ? Math.Max(hexBox.Image?.Size.Width ?? baseSize.Width, asciiCaret.Width) : Width;
        hexPanel.Top = ShowTopHeaders ? asciiCaret.Height : baseSize.Width;
        // The side column takes its image's width before the hex panel is placed beside it.
        headerPictureBox.Size = headerPictureBox.Image?.Size ?? baseSize;
        addressPanel.Width = headerPictureBox.Width;
        hexPanel.Left = ShowOffsetSidePanel ? addressPanel.Width : baseSize.Width;
        hexPanel.Height = Height - hexPanel.Top;
        addressPanel.Top = ShowTopHeaders ? Math.Max(asciiCaret.Height, footerBox.Height) : baseSize.Width;
        layoutSuspended = false;
        addressPanel.Height = Height - addressPanel.Top;
        asciiPanel.Top = ShowTopHeaders ? footerBox.Height : baseSize.Width;
        // Example: a side column of 40, a hex panel of 400 and a SplitterWidth of 8 put the ascii
        // panel at Left 448.
        asciiPanel.Left = (ShowOffsetSidePanel ? addressPanel.Width : baseSize.Width) + hexPanel.Width + SplitterWidth;
        asciiPanel.Height = Height - asciiPanel.Top;
        asciiPanel.Width = Width - asciiPanel.Left;
        asciiCaret.Left = ShowOffsetSidePanel ? addressPanel.Width : baseSize.Width;
        // footerBox uses the same left edge as asciiPanel but takes the wider of the hex panel and
        // the column header.
        footerBox.Left = (ShowOffsetSidePanel ? addressPanel.Width : baseSize.Width) + Math.Max(hexPanel.Width, asciiCaret.Width) + SplitterWidth;
        asciiCaret.Size = asciiCaret.Image?.Size ?? baseSize;
        asciiCaret.Top = 0;
        hexBox.Size = hexBox.Image?.Size ?? baseSize;
        asciiBox.Size = asciiBox.Image?.Size ?? baseSize;
        footerBox.Size = footerBox.Image?.Size ?? baseSize;
        footerBox.Top = 0;
        if (!layoutSuspended)
        {
            layoutSuspended = true;
            resizeBox.Size = resizeBox.Image?.Size ?? baseSize;
        }

        // Scroll bars are updated last, once every size is final.
        UpdateScrollBars();
    }
}
#pragma warning restore CA1921 // Explicitly define a GetObjectData method
#pragma warning restore CA1307 // Specify StringComparison
#pragma warning restore CA1303 // Do not pass literals as localized parameters
#pragma warning restore IDE1006
#pragma warning restore IDE0090 // Use 'new (...)'
