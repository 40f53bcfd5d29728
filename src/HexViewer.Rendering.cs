/*
 * Renders one panel of the hex viewer (hex digits or text characters) into a new bitmap. The
 * bitmap is sized from the measured width of one formatted sample character and from the column
 * count. It paints the background, an optional grid, byte-group separators, similar-byte and
 * cursor highlights, then each cell's text in a colour that reflects its edit state. When the
 * focused cell is the selection, it also moves the system caret. Text measurements are stored in
 * HexAreaSize or ViewportSize for later calls.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SpdReaderWriterCore;

public partial class HexViewer : UserControl
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private Bitmap RenderDataBitmap(byte[] bytes, Font font, Color foreColor, Color backColor, DisplayMode mode, int columns, int groupSize, string format, ColumnKind kind, int cellPadding = 0, int extraWidth = 0)
    {
        // The whole render runs under the shared lock, so measurement, sizing and drawing see one
        // consistent state.
        object lockObject = this.lockObject;
        lock (lockObject)
        {
            Size size = Size.Empty;
            if (bytes == null || bytes.Length == 0)
            {
                // Callers must handle a null result for an empty or missing buffer; no bitmap is
                // created in that case.
                return null;
            }

            using (Graphics graphics = base.CreateGraphics())
            {
                string sample = "A";
                if (mode == DisplayMode.Hex && format != null)
                {
                    // The format string is switched to the chosen letter case, so "x2" and "X2"
                    // both render to match TypeCase.
                    format = TypeCase == LetterCase.Upper
                        ? format.ToUpper(CultureInfo.InvariantCulture)
                        : format.ToLower(CultureInfo.InvariantCulture);
                }
                if (format != null)
                {
                    // A hex cell is measured with the sample character formatted by the same
                    // format string, so the width matches the real digit count.
                    HexAreaSize = size = graphics.MeasureString(((byte)sample[0]).ToString(format, CultureInfo.InvariantCulture), font, 0, TrimmedTextFormat).ToSize();
                }
                else
                {
                    // Without a format, ViewportSize holds one plain character's width; the text
                    // offset at draw time reads this value even in hex calls.
                    ViewportSize = size = graphics.MeasureString(sample, font, 0, TrimmedTextFormat).ToSize();
                }
            }

            // Heights are rounded up to even, e.g. 15 becomes 16, so the halved vertical paddings
            // below divide evenly.
            size.Height = Data.ToEven<int>(size.Height, Data.Direction.Up);
            int fullRows = bytes.Length / columns;
            // Rows use ceiling division: 10 bytes in 4 columns give 2 full rows plus 1 partial
            // row, 3 in all.
            int rows = bytes.Length % columns == 0 ? fullRows : fullRows + 1;
            int padding = mode == DisplayMode.Hex ? HexHorizontalPadding : AsciiPadding;
            if (cellPadding > 0)
            {
                // A positive cellPadding overrides the mode's default horizontal padding.
                padding = cellPadding;
            }
            int cellHeight = Data.ToEven<int>(size.Height + VerticalPadding, Data.Direction.Up);
            int cellWidth = Data.ToEven<int>(size.Width + padding, Data.Direction.Up);
            // The extra pixel leaves room for the final grid line at the bottom and right edges,
            // which are drawn at rows * cellHeight and columns * cellWidth.
            int height = rows * cellHeight + 1;
            int width = columns * cellWidth + 1;
            if (extraWidth > 0)
            {
                width += extraWidth;
            }

            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics graphics2 = Graphics.FromImage(bitmap))
            {
                SolidBrush solidBrush = new SolidBrush(backColor);
                // The separator pen uses a confetti hatch over the control's back colour, so group
                // separators look dotted rather than solid.
                HatchBrush hatchBrush = new HatchBrush(HatchStyle.SmallConfetti, Color.Transparent, this.BackColor);
                Pen pen = new Pen(hatchBrush, 1f);
                Color gridColor = ControlPaint.Light(SystemColors.ControlLight);
                Pen hexGridPen = new Pen(gridColor, 2f);
                Pen asciiGridPen = new Pen(gridColor, 1f);
                SolidBrush cursorBrush = new SolidBrush(SystemColors.Highlight);
                SolidBrush similarBrush = new SolidBrush(ControlPaint.Light(SystemColors.Highlight, 0.5f));
                SolidBrush foreBrush = new SolidBrush(foreColor);
                SolidBrush pendingBrush = new SolidBrush(this.ModifiedDataColor);
                SolidBrush highlightTextBrush = new SolidBrush(SystemColors.HighlightText);
                SolidBrush modifiedBrush = new SolidBrush(this.ModifiedDataColor);
                SolidBrush redoableBrush = new SolidBrush(this.RedoableDataColor);
                graphics2.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

                graphics2.FillRectangle(solidBrush, 0, 0, bitmap.Width, bitmap.Height);

                // Only the panel matching ActivePanel gets the grid, similar-byte highlight and
                // filled cursor; the other panel shows a focus rectangle instead.
                bool activePanel = (mode == DisplayMode.Hex && ActivePanel == PanelKind.PanelHex)
                    || (mode == DisplayMode.Ascii && ActivePanel == PanelKind.PanelAscii);

                if (ShowContentGrid && kind == ColumnKind.Content && activePanel)
                {
                    Pen linePen = mode == DisplayMode.Hex ? hexGridPen : asciiGridPen;
                    // In hex mode with the text panel shown, the right-edge line at x = columns *
                    // cellWidth is not drawn; otherwise the loop reaches it.
                    int lastColumn = mode == DisplayMode.Hex && ShowAsciiPanel ? columns : columns + 1;
                    for (int line = 1; line < lastColumn; line++)
                    {
                        graphics2.DrawLine(linePen, line * cellWidth, 0, line * cellWidth, height);
                    }
                    for (int line = 1; line <= rows; line++)
                    {
                        graphics2.DrawLine(linePen, 0, line * cellHeight, width, line * cellHeight);
                    }
                }

                if (mode == DisplayMode.Hex && groupSize < columns)
                {
                    // With 16 columns and a group size of 4, separators fall at columns 4, 8 and
                    // 12; column 0 is skipped so no line sits on the left edge.
                    for (int line = 0; line < columns; line += groupSize)
                    {
                        if (line % columns != 0)
                        {
                            graphics2.DrawLine(pen, line * cellWidth, 0, line * cellWidth, height);
                        }
                    }
                }

                // PendingNibble holds a half-typed value. While it has a value, the cursor cell shows that
                // digit instead of the stored byte.
                bool pendingEdit = selection.PendingNibble.HasValue;
                for (int row = 0; row < rows; row++)
                {
                    for (int column = 0; column < columns; column++)
                    {
                        int index = row * columns + column;
                        int x = column * cellWidth;
                        int y = row * cellHeight;
                        // Only content cells can hold the cursor; other column kinds never match
                        // CurrentPosition.
                        bool isCursor = kind == ColumnKind.Content && index == CurrentPosition;

                        // Compares edited values, not the raw array, so highlighting follows
                        // unsaved changes. Only content cells hold data bytes, and
                        // index < bytes.Length keeps cells past the end out.
                        if (HighlightSimilarBytes && activePanel && kind == ColumnKind.Content && index < bytes.Length
                            && CurrentPosition >= 0 && data.Length > CurrentPosition && index != CurrentPosition
                            && GetEditedBytes()[index] == GetEditedBytes()[CurrentPosition])
                        {
                            graphics2.FillRectangle(similarBrush, x, y, cellWidth + 1, cellHeight + 1);
                        }

                        if (isCursor && activePanel)
                        {
                            // A focused cursor is a thin bar of height VerticalPadding / 2 near
                            // the cell's bottom; without focus the whole cell is filled.
                            graphics2.FillRectangle(cursorBrush, x + 1, isFocused ? y + cellHeight - 2 : y + 1, cellWidth - 1, isFocused ? VerticalPadding / 2 : cellHeight - 1);
                        }
                        else if (isCursor)
                        {
                            ControlPaint.DrawFocusRectangle(graphics2, new Rectangle(x + 1, y + 1, cellWidth - 1, cellHeight - 1), SystemColors.ControlText, focusColor);
                        }

                        string text;
                        ByteInfo entry = default(ByteInfo);
                        ByteInfo segment = default(ByteInfo);
                        if (index >= bytes.Length)
                        {
                            // Cells past the buffer end in the last row stay blank but still get
                            // grid and background.
                            text = string.Empty;
                        }
                        else
                        {
                            byte value;
                            if (kind == ColumnKind.Content)
                            {
                                // Content cells read their value and modified state from the edit
                                // entries, so unsaved edits appear; other kinds show the raw array
                                // byte.
                                entry = GetEntryAt(index);
                                value = entry.Value;
                                segment = FindSegment(index);
                            }
                            else
                            {
                                value = bytes[index];
                            }

                            if (mode == DisplayMode.Hex && isCursor && isFocused && pendingEdit)
                            {
                                // While a nibble is pending, the focused hex cursor shows that
                                // single typed digit instead of the two-digit stored value.
                                text = selection.PendingNibble.HasValue
                                    ? selection.PendingNibble.Value.ToString(TypeCase == LetterCase.Upper ? "X" : "x", CultureInfo.InvariantCulture)
                                    : null;
                            }
                            else if (mode == DisplayMode.Hex)
                            {
                                text = value.ToString(format, CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                // Text mode maps each byte to a display string through ByteToText.
                                text = this.ByteToText(value);
                            }
                        }

                        Brush brush;
                        if (!isCursor || !activePanel)
                        {
                            // Modified entries or modified segments take the modified colour;
                            // otherwise highlighted segments use the redoable colour.
                            if (kind == ColumnKind.Content && (entry.IsModified || segment.IsModified))
                            {
                                brush = modifiedBrush;
                            }
                            else
                            {
                                brush = segment.IsHighlighted ? redoableBrush : foreBrush;
                            }
                        }
                        else if (!isFocused)
                        {
                            // An unfocused active cursor sits on the highlight fill, so it uses
                            // the highlight text colour for contrast.
                            brush = highlightTextBrush;
                        }
                        else
                        {
                            int? pending = selection.PendingNibble;
                            // When the typed nibble equals the byte's current high nibble the
                            // digit is drawn normally; any other or missing nibble uses the
                            // modified colour.
                            brush = pending == (GetEntryAt(index).Value >> 4) ? foreBrush : pendingBrush;
                        }

                        int textX = x + (padding + extraWidth) / 2;
                        // Spaces pad the text on both sides; shifting left by one measured
                        // character width offsets the leading space so digits sit within the
                        // padding.
                        graphics2.DrawString(" " + text + " ", font, brush, (float)(textX - ViewportSize.Width), (float)(y + VerticalPadding / 2), TrimmedTextFormat);

                        if (isFocused && selection.Index == index)
                        {
                            NativeKeyboard.CreateCaret(hexBox.Handle, IntPtr.Zero, 0, font.Height);
                            // The caret sits mid-cell after the first nibble is typed, marking the
                            // second digit; otherwise it sits at the text start.
                            int caretX = pendingEdit ? x + cellWidth / 2 : x + padding / 2;
                            NativeKeyboard.SetCaretPos(caretX, y + 1);
                            NativeKeyboard.ShowCaret(hexBox.Handle);
                        }
                    }
                }

                // Every pen and brush made above is released here; the bitmap itself is returned
                // undisposed and belongs to the caller.
                pen.Dispose();
                hexGridPen.Dispose();
                asciiGridPen.Dispose();
                cursorBrush.Dispose();
                pendingBrush.Dispose();
                highlightTextBrush.Dispose();
                modifiedBrush.Dispose();
                redoableBrush.Dispose();
                foreBrush.Dispose();
                similarBrush.Dispose();
                solidBrush.Dispose();
                hatchBrush.Dispose();
            }

            return bitmap;
        }
    }
}
