using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The hex view's jobs in the main window, then the rules of its edit history.
/// </summary>
public class HexViewTests
{
    private static HexViewer FocusedView(MainForm form)
    {
        HexViewer view = Ui.Get<HexViewer>(form, "hexView");
        view.Focus();
        Ui.Pump();
        return view;
    }

    [Fact]
    public void TypingTwoHexDigitsChangesTheByte()
    {
        using (MainForm form = Ui.StartMain(Ui.SmallDump()))
        {
            HexViewer view = FocusedView(form);
            Ui.Type(form, Keys.Right, Keys.A);
            Assert.Equal(1, view.GetEditedBytes()[1]);
            Ui.Type(form, Keys.B);
            Assert.Equal(0xAB, view.GetEditedBytes()[1]);
            Assert.Equal(2, view.CurrentPosition);
            Assert.True(view.IsModified);
            Ui.CloseDropping(form);
        }
    }

    [Fact]
    public void NavigationKeysMoveTheCursorAndCtrlScrolls()
    {
        using (MainForm form = Ui.StartMain(Ui.SmallDump()))
        {
            HexViewer view = FocusedView(form);
            Ui.Type(form, Keys.Down, Keys.Right);
            Assert.Equal(17, view.CurrentPosition);
            Ui.Type(form, Keys.End);
            Assert.Equal(47, view.CurrentPosition);
            Ui.Type(form, Keys.Left, Keys.Up);
            Assert.Equal(30, view.CurrentPosition);
            Ui.Type(form, Keys.Home);
            Assert.Equal(0, view.CurrentPosition);
            Ui.Type(form, Keys.Control | Keys.End);
            Assert.Equal(0, view.CurrentPosition);
            form.Close();
        }
    }

    [Fact]
    public void PageKeysKeepTheColumnAtTheEnds()
    {
        using (MainForm form = Ui.StartMain(Ui.SmallDump()))
        {
            HexViewer view = FocusedView(form);
            Ui.Type(form, Keys.Right, Keys.Right, Keys.PageUp);
            Assert.Equal(2, view.CurrentPosition);
            Ui.Type(form, Keys.PageDown);
            Assert.Equal(34, view.CurrentPosition);
            form.Close();
        }
    }

    [Fact]
    public void TextTypedInTheTextPanelChangesBytes()
    {
        using (MainForm form = Ui.StartMain(Ui.SmallDump()))
        {
            HexViewer view = FocusedView(form);
            view.ActivePanel = PanelKind.PanelAscii;
            Ui.Pump();
            Ui.Type(form, Keys.H, Keys.I, Keys.D1);
            Assert.Equal(new byte[] { (byte)'h', (byte)'i', (byte)'1', 3 }, view.GetEditedBytes().Take(4));
            Ui.CloseDropping(form);
        }
    }

    [Fact]
    public void NumpadStepsTheByteAndWrapsOnlyWithOverflow()
    {
        using (MainForm form = Ui.StartMain(Ui.SmallDump()))
        {
            HexViewer view = FocusedView(form);
            view.NumpadEditing = true;
            Ui.Type(form, Keys.Add, Keys.Add, Keys.Subtract);
            Assert.Equal(1, view.GetEditedBytes()[0]);
            Ui.Type(form, Keys.Subtract, Keys.Subtract);
            Assert.Equal(0, view.GetEditedBytes()[0]);
            view.AllowOverflow = true;
            Ui.Type(form, Keys.Subtract);
            Assert.Equal(0xFF, view.GetEditedBytes()[0]);
            Ui.CloseDropping(form);
        }
    }

    [Fact]
    public void DigitWithNoByteUnderTheCursorChangesNothing()
    {
        using (MainForm form = Ui.StartMain())
        {
            HexViewer view = FocusedView(form);
            Ui.Type(form, Keys.A, Keys.B);
            Assert.Empty(view.GetEditedBytes());
            Assert.False(view.CanUndo);
            form.Close();
        }
    }

    [Fact]
    public void UndoRedoBackForwardAndRestore()
    {
        using (MainForm form = Ui.StartMain(Ui.SmallDump()))
        {
            HexViewer view = FocusedView(form);
            Ui.Type(form, Keys.Right, Keys.D1, Keys.D2, Keys.D3, Keys.D4);
            Assert.Equal(new byte[] { 0, 0x12, 0x34, 3 }, view.GetEditedBytes().Take(4));
            Ui.Call(form, "OnHistoryClick", form, EventArgs.Empty);
            Assert.Equal(new byte[] { 0, 0x12, 2 }, view.GetEditedBytes().Take(3));
            Assert.Equal(2, view.CurrentPosition);
            Ui.Call(form, "OnHexViewUpdate", form, EventArgs.Empty);
            Assert.Equal(0x34, view.GetEditedBytes()[2]);
            Ui.Call(form, "OnCopyClicked", form, EventArgs.Empty);
            int back = view.CurrentPosition;
            Ui.Call(form, "OnPasteClicked", form, EventArgs.Empty);
            Assert.NotEqual(back, view.CurrentPosition);
            Ui.Call(form, "OnRestoreClick", form, EventArgs.Empty);
            Assert.Equal(Enumerable.Range(0, 48).Select(i => (byte)i), view.GetEditedBytes());
            Assert.False(view.IsModified);
            form.Close();
        }
    }

    [Fact]
    public void GoToDialogMovesTheCursorAndCancelLeavesIt()
    {
        using (MainForm form = Ui.StartMain(Ui.SmallDump()))
        {
            HexViewer view = Ui.Get<HexViewer>(form, "hexView");
            Ui.Answer(() => Ui.Call(form, "OnHexViewerDataBound", view, EventArgs.Empty), dialog => {
                Ui.Find<NumericUpDown>(dialog, box => true).Value = 0x2A;
                Ui.Click("OK")(dialog);
            });
            Assert.Equal(0x2A, view.CurrentPosition);
            Ui.Answer(() => Ui.Call(form, "OnHexViewerDataBound", view, EventArgs.Empty), dialog => {
                Ui.Find<NumericUpDown>(dialog, box => true).Value = 3;
                Ui.Click("Cancel")(dialog);
            });
            Assert.Equal(0x2A, view.CurrentPosition);
            form.Close();
        }
    }

    /// <summary>
    /// Presses the left button on the cell of the box, through the message the window gets; the
    /// small dump has three rows.
    /// </summary>
    private static void PressOnCell(HexViewer view, string box, int column, int row)
    {
        PictureBox picture = Ui.Get<PictureBox>(view, box);
        int x = (2 * column + 1) * picture.Width / (2 * view.BytesPerRow);
        int y = (2 * row + 1) * picture.Height / 6;
        Message message = Message.Create(picture.Handle, 0x201, (IntPtr)1, (IntPtr)(y << 16 | x));
        typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(picture, new object[] { message });
        Ui.Pump();
    }

    [Fact]
    public void PressingOnAByteInEitherPanelSelectsIt()
    {
        using (MainForm form = Ui.StartMain(Ui.SmallDump()))
        {
            HexViewer view = FocusedView(form);
            PressOnCell(view, "hexBox", 4, 2);
            Assert.Equal(0x24, view.CurrentPosition);
            Assert.Equal("0x0024: 0x24", Ui.Get<ToolStripStatusLabel>(form, "timeStatusLabel").Text);
            PressOnCell(view, "asciiBox", 7, 1);
            Assert.Equal(0x17, view.CurrentPosition);
            form.Close();
        }
    }

    [Fact]
    public void SideOffsetColumnHasARowForEachDataRow()
    {
        using (MainForm form = Ui.StartMain(Ui.SmallDump()))
        {
            HexViewer view = FocusedView(form);
            Assert.Equal(Ui.Get<PictureBox>(view, "hexBox").Image.Height, Ui.Get<PictureBox>(view, "headerPictureBox").Image.Height);
            form.Close();
        }
    }

    [Fact]
    public void DraggingTheScrollBarMovesTheRows()
    {
        using (MainForm form = Ui.StartMain(Ui.SmallDump()))
        {
            form.ClientSize = new System.Drawing.Size(800, 200);
            Ui.Pump();
            HexViewer view = Ui.Get<HexViewer>(form, "hexView");
            // A drag sets the bar's value first, then raises its value change.
            view.Controls.OfType<VScrollBar>().Single().Value = 1;
            Assert.True(Ui.Get<PictureBox>(view, "hexBox").Top < 0);
            Assert.Equal(Ui.Get<PictureBox>(view, "hexBox").Top, Ui.Get<PictureBox>(view, "headerPictureBox").Top);
            form.Close();
        }
    }

    private static int[] Pixels(HexViewer view, string box)
    {
        System.Drawing.Bitmap image = (System.Drawing.Bitmap)Ui.Get<PictureBox>(view, box).Image;
        return Enumerable.Range(0, image.Width * image.Height).Select(i => image.GetPixel(i % image.Width, i / image.Width).ToArgb()).ToArray();
    }

    [Fact]
    public void OffsetLabelsFollowTheLetterCaseAndTheDecimalBase()
    {
        using (MainForm form = Ui.StartMain(Ui.SmallDump()))
        {
            HexViewer view = FocusedView(form);
            view.TrySetPosition(0x10);
            int[] position = Pixels(view, "resizeBox");
            int[] side = Pixels(view, "headerPictureBox");
            // 0000, 0010 and 0020 hold no letters: lower case draws them the same.
            view.TypeCase = HexViewer.LetterCase.Lower;
            Assert.Equal(side, Pixels(view, "headerPictureBox"));
            Assert.Equal(position, Pixels(view, "resizeBox"));
            view.TypeCase = HexViewer.LetterCase.Upper;
            view.OffsetFormat = NumberBase.Decimal;
            view.TrySetPosition(10);
            Assert.Equal(position, Pixels(view, "resizeBox"));
            form.Close();
        }
    }

    [Fact]
    public void FontChangeIsAnnouncedToControlSubscribers()
    {
        using (HexViewer view = LoadedView())
        {
            int raised = 0;
            ((Control)view).FontChanged += (sender, e) => raised++;
            view.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 12);
            Assert.Equal(1, raised);
        }
    }

    private static HexViewer LoadedView()
    {
        HexViewer view = new HexViewer();
        view.LoadBytes(Enumerable.Range(0, 32).Select(i => (byte)i).ToArray());
        return view;
    }

    [Fact]
    public void SavedMarkerDecidesWhatCountsAsModified()
    {
        using (HexViewer view = LoadedView())
        {
            view.RecordChange(1, 9);
            Assert.True(view.IsModified);
            view.RaiseDataChanged();
            Assert.False(view.IsModified);
            Assert.Equal(9, view.GetEditedBytes()[1]);
            view.RecordChange(1, 9);
            Assert.False(view.IsModified);
            view.SetSavedChangeCount(0);
            Assert.True(view.IsModified);
            Assert.Throws<IndexOutOfRangeException>(() => view.RecordChange(32, 1));
        }
    }

    [Fact]
    public void UndoAndRedoOfSeveralStepsAreAllOrNothing()
    {
        using (HexViewer view = LoadedView())
        {
            view.RecordChange(1, 9);
            view.RecordChange(2, 9);
            view.UndoMultiple(3);
            Assert.Equal(9, view.GetEditedBytes()[1]);
            view.UndoMultiple(2);
            Assert.Equal(new byte[] { 0, 1, 2 }, view.GetEditedBytes().Take(3));
            view.RedoMultiple(3);
            Assert.False(view.CanUndo);
            view.RedoMultiple(1);
            Assert.Equal(9, view.GetEditedBytes()[1]);
            view.RecordChange(5, 9);
            Assert.False(view.CanRedo);
        }
    }

    [Fact]
    public void UpdateDataNeedsBytesOfTheSameLengthAndRecordsOnlyChanges()
    {
        using (HexViewer view = LoadedView())
        {
            Assert.Throws<IndexOutOfRangeException>(() => view.UpdateData(new byte[31]));
            Assert.Throws<ArgumentNullException>(() => view.UpdateData(null));
            view.UpdateData(view.GetEditedBytes());
            Assert.False(view.CanUndo);
            byte[] bytes = view.GetEditedBytes();
            bytes[4] = 0xEE;
            view.UpdateData(bytes);
            view.Undo();
            Assert.False(view.CanUndo);
        }
    }

    [Fact]
    public void TrySetPositionAcceptsOnlyOffsetsInsideTheData()
    {
        using (HexViewer view = LoadedView())
        {
            Assert.False(view.TrySetPosition(-1));
            Assert.False(view.TrySetPosition(32));
            Assert.True(view.TrySetPosition(31));
            Assert.Equal(31, view.CurrentPosition);
        }
    }

    [Fact]
    public void BackAndForwardStayPairedAndANewMoveDropsForward()
    {
        using (HexViewer view = LoadedView())
        {
            view.TrySetPosition(5);
            view.TrySetPosition(10);
            Assert.True(view.GoBack());
            Assert.Equal(5, view.CurrentPosition);
            Assert.True(view.GoBack());
            Assert.Equal(0, view.CurrentPosition);
            Assert.False(view.GoBack());
            Assert.True(view.GoForward());
            Assert.Equal(5, view.CurrentPosition);
            view.TrySetPosition(7);
            Assert.False(view.CanGoForward);
        }
    }
}
