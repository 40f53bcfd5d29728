using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;

public partial class HexViewer:UserControl {

   #region Event handlers

   #region PictureBox pbHex

   [MethodImpl(MethodImplOptions.NoInlining)]
   private void HandleMouseDownAscii(object b, EventArgs e) {
      MouseEventArgs m =(MouseEventArgs)e;

      // When ProcessMouseButton returns false, the click only focuses the sender and marks the hex
      // panel with the focus color.
      if (!ProcessMouseButton(m)) {
         ((Control)b).Focus();
         hexPanel.BackColor =focusColor;
      }
      else if (m.Button ==MouseButtons.Left) {
         asciiPanel.BackColor =activeColor;

         ActivePanel =PanelKind.PanelAscii;

         OnAsciiMouseDown(m);
      }
   }

   [MethodImpl(MethodImplOptions.NoInlining)]
   private void HandleMouseDownHex(object b, EventArgs e) {
      MouseEventArgs m =(MouseEventArgs)e;

      // Unlike the ASCII handler, the hex handler sets the active panel and forwards left clicks
      // in the false branch.
      if (!ProcessMouseButton(m)) {
         ((Control)b).Focus();
         ActivePanel =PanelKind.PanelHex;

         if (m.Button ==MouseButtons.Left)
            OnHexMouseDown(m);
      }
   }

   private void HandleKeyNavigation(object b, EventArgs e) {
      OnScrollChanged(e);
   }

   private void HandleLayoutRefresh(object b, EventArgs e) {
      UpdateScrollBars();
   }
   #endregion PictureBox pbHex

   #region Symmetric PictureBoxes: pbAscii, pbInfo

   private void HandleFocusChanged(object b, EventArgs e) {
      // Comparing to default covers the hex panel as the zero value of PanelKind.
      if (ActivePanel ==default(PanelKind) && !hexBox.Focused)
         hexBox.Focus();
      if (ActivePanel ==PanelKind.PanelAscii && !asciiBox.Focused)
         asciiBox.Focus();
      UpdateScrollBars();
      RefreshViews();
   }

   private void RefreshAfterReadOnlyChange(object b, EventArgs e) {
      // Colors and layout are rebuilt only while focused; the views are refreshed either way.
      if (isFocused) {
         UpdateColors();
         LayoutControls();
      }
      RefreshViews();
   }

   private void HandleHexBoxEnter(object b, EventArgs e) => UpdateCursor((PictureBox)b);
   private void HandleAsciiBoxEnter (object b, EventArgs e) => UpdateCursor((PictureBox)b);

   #endregion Symmetric PictureBoxes: pbAscii, pbInfo
   #endregion Event handlers

   #region Instance methods

   /// <summary>
   /// An I-beam is shown only when there is data to select.
   /// </summary>
   private void UpdateCursor(PictureBox b)
      => b.Cursor =data.Length > 0
         ?Cursors.IBeam
         :Cursors.Default;

   [MethodImpl(MethodImplOptions.NoInlining)]
   private void HandleMouseUpHex(object b, MouseEventArgs e) {
      // Only left and right buttons select a byte; others are ignored.
      if (e.Button != MouseButtons.Left && e.Button != MouseButtons.Right)
         return;

      SelectByteFromMouse(b, e);
      OnHexMouseUp(e);
      // The active panel is set after OnHexMouseUp, so handlers of that call still see the
      // previous panel.
      ActivePanel =PanelKind.PanelHex;
   }

   private void HandleMouseMove(object b, MouseEventArgs e) {
   }

   [MethodImpl(MethodImplOptions.NoInlining)]
   private void HandleMouseUpAscii(object b, MouseEventArgs e) {
      if (e.Button != MouseButtons.Left && e.Button != MouseButtons.Right)
         return;

      SelectByteFromMouse(b, e);
      OnAsciiMouseUp(e);
      // The active panel is set after OnAsciiMouseUp, so handlers still see the previous panel.
      ActivePanel =PanelKind.PanelAscii;
   }

   [MethodImpl(MethodImplOptions.NoInlining)]
   private void SelectByteFromMouse(object b, MouseEventArgs e) {
      // Takes focus before the button check, so even a button-less event still moves focus to the
      // control.
      this.Focus();

      if (e.Button ==MouseButtons.None)
         return;

      // Maps the click to a column and row by proportion of the box size, e.g. X=150 in a 400-wide
      // box with 16 bytes per row gives column 6.
      int m =e.X *BytesPerRow /((PictureBox)b).Width;
      int fb =e.Y *TotalRows /((PictureBox)b).Height;

      // Clamps to the last byte so a click past the end selects it; with empty data the upper
      // bound is 0, never negative.
      int ab =Math.Min(Math.Max(0, data.Length -1), fb *BytesPerRow +m);
      bool aw =CurrentPosition !=ab;
      bool al =data ==null || data.Length ==0;
      // The position only moves when the sender is not a PictureBox, or is one at least a row of
      // the hex area high.
      bool an =b.GetType() != typeof (PictureBox) || ((PictureBox)b).Height >=HexAreaSize.Height;

      // Moves only on a real change with data present, so repeated clicks on the same byte raise
      // no position change.
      if (aw && !al && an)
         CurrentPosition =ab;
   }

   [MethodImpl(MethodImplOptions.NoInlining)]
   private string GetKeyCharacter(Keys b) {
      // GetKeyboardState fills one byte per virtual key, so the buffer needs all 256 entries.
      byte[]                     e   =new byte[256];
      // Returns an empty string when the keyboard state cannot be read.
      if (!NativeKeyboard.GetKeyboardState(e))
         return "";

      uint               m;
      uint               h;
      StringBuilder      sb;
      m=(uint)b;
      // ToUnicode needs the scan code as well as the virtual key, so it is looked up first.
      h=NativeKeyboard.MapVirtualKey(m, NativeKeyboard.MapType.MAPVK_VK_TO_VSC);
      sb=new StringBuilder();
      // Translates using the current thread's layout and modifier state; up to 8 chars can be
      // written.
      NativeKeyboard.ToUnicode(m, h, e, sb, /*size*/8, /*flags*/0u, NativeKeyboard.GetKeyboardLayout(0u));
      return sb.ToString();
   }

   #endregion Instance methods

   #region Descriptors

#region User-defined descriptors

   [Browsable(true)]
   [Description("Horizontal ASCII spacing padding")]
   [DefaultValue(2)]
   public int AsciiPadding {
      get => asciiPadding;
      set {
         // Equal values return early, so no notification fires.
         if (asciiPadding ==value) return;

         asciiPadding =value;
         OnFocusChanged(EventArgs.Empty);
      }
   }

   [Browsable(true)]
   [Description("Non-ASCII placeholder character")]
   [DefaultValue('·')]
   public char NonAsciiPlaceholder {
      get => nonAsciiPlaceholder;
      set {
         bool b =nonAsciiPlaceholder ==value;

         if (!b) {
            nonAsciiPlaceholder =value;
            OnCursorMoved(EventArgs.Empty);

            UpdateAsciiView();
            LayoutControls();
         }
      }
   }

   [Browsable(true)]
   [Description("Side offset placeholder for empty data")]
   [DefaultValue(' ')]
   public char EmptyPlaceholder {
      get => emptyPlaceholder;
      set {
         if (emptyPlaceholder ==value) return;

         emptyPlaceholder =value;
         OnEditCommitted(EventArgs.Empty);

         RefreshHeader();
         LayoutControls();
      }
   }

   [Browsable(true)]
   [Description("Byte group size")]
   [DefaultValue(8)]
   public int GroupSize {
      get => groupSize2;
      set {
         // Values larger than BytesPerRow are ignored without error, keeping a group within one
         // row.
         if (groupSize2 ==value || value >BytesPerRow)
            return;

         groupSize2 =value;
         OnModeChanged(EventArgs.Empty);

         UpdateHexView();
         LayoutControls();
      }
   }

#endregion User-defined descriptors

#region Overridden descriptors

   [Description("Occurs when the ReadOnly property is changed")]
   public event EventHandler ReadOnlyChanged {
      add {
         EventHandler b =readOnlyChanged;

         // Lock-free subscribe: combine against a snapshot and retry if another thread swapped the
         // field meanwhile.
         for (;;) {
            EventHandler          A;
            EventHandler          f;
            A=b;
            f=(EventHandler)Delegate.Combine(A, value);
            b =Interlocked.CompareExchange(ref readOnlyChanged, f, A);

            // CompareExchange returns the value it found; equal to the snapshot means our combined
            // delegate was stored.
            if (b ==A)
               break;
         }
      }
      remove {
         EventHandler A;
         EventHandler       b =readOnlyChanged;

         for (;;) {
            EventHandler          f;
            // Removing a handler that was never added leaves the list unchanged, so the loop still
            // ends after one pass.
            f=(EventHandler)Delegate.Remove(A=b, value);
            b =Interlocked.CompareExchange(ref readOnlyChanged, f, A);

            if (b ==A)
               break;
         }
      }
   }

   /// <summary>
   /// Subscribers go to caretMovedHandler, not a field named after the event.
   /// </summary>
   [Description("Occurs when the Font property is changed")]
   public event EventHandler FontChanged {
      add {
         EventHandler          A;
         EventHandler          f;
         EventHandler       b =caretMovedHandler;

         for (;;) {
            A=b;
            f=(EventHandler)Delegate.Combine(A, value);
            b =Interlocked.CompareExchange(ref caretMovedHandler, f, A);

            if (b ==A)
               break;
         }
      }
      remove {
         EventHandler A;
         EventHandler       b =caretMovedHandler;

         for (;;) {
            EventHandler          f;
            f=(EventHandler)Delegate.Remove(A=b, value);
            b =Interlocked.CompareExchange(ref caretMovedHandler, f, A);

            if (b ==A)
               break;
         }
      }
   }

   /// <summary>
   /// Subscribers go to dataChangedHandler.
   /// </summary>
   [Description("Occurs when the FontColor property is changed")]
   public event EventHandler FontColorChanged {
      add {
         EventHandler          A;
         EventHandler          f;
         EventHandler       b =dataChangedHandler;

         for (;;) {
            A=b;
            f=(EventHandler)Delegate.Combine(A, value);
            b =Interlocked.CompareExchange(ref dataChangedHandler, f, A);

            if (b ==A)
               break;
         }
      }
      remove {
         EventHandler A;
         EventHandler       b =dataChangedHandler;

         for (;;) {
            EventHandler          f;
            f=(EventHandler)Delegate.Remove(A=b, value);
            b =Interlocked.CompareExchange(ref dataChangedHandler, f, A);

            if (b ==A)
               break;
         }
      }
   }

   /// <summary>
   /// Subscribers go to bytesPerLineChangedHandler.
   /// </summary>
   [Description("Occurs when the FontColorModified property is changed")]
   public event EventHandler FontColorModifiedChanged {
      add {
         EventHandler          A;
         EventHandler          f;
         EventHandler       b =bytesPerLineChangedHandler;

         for (;;) {
            A=b;
            f=(EventHandler)Delegate.Combine(A, value);
            b =Interlocked.CompareExchange(ref bytesPerLineChangedHandler, f, A);

            if (b ==A)
               break;
         }
      }
      remove {
         EventHandler A;
         EventHandler       b =bytesPerLineChangedHandler;

         for (;;) {
            EventHandler          f;
            f=(EventHandler)Delegate.Remove(A=b, value);
            b =Interlocked.CompareExchange(ref bytesPerLineChangedHandler, f, A);

            if (b ==A)
               break;
         }
      }
   }

   [Description("Occurs when the FontColorRedoable property is changed")]
   public event EventHandler FontColorRedoableChanged {
      add {
         EventHandler          A;
         EventHandler          f;
         EventHandler       b =fontColorRedoableChanged;

         for (;;) {
            A=b;
            f=(EventHandler)Delegate.Combine(A, value);
            b =Interlocked.CompareExchange(ref fontColorRedoableChanged, f, A);

            if (b ==A)
               break;
         }
      }
      remove {
         EventHandler A;
         EventHandler       b =fontColorRedoableChanged;

         for (;;) {
            EventHandler          f;
            f=(EventHandler)Delegate.Remove(A=b, value);
            b =Interlocked.CompareExchange(ref fontColorRedoableChanged, f, A);

            if (b ==A)
               break;
         }
      }
   }

#endregion Overridden descriptors

#endregion Descriptors
}
