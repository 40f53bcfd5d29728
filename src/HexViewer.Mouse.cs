/*
 * Handles mouse, focus and keyboard input for a hex viewer control with a hex panel and an ASCII
 * panel, and exposes designer properties and events. Mouse-down handlers first ask
 * ProcessMouseButton whether to act, and mouse-up handlers turn the click point into a byte index
 * through SelectByteFromMouse before recording the active panel. Property setters return early on
 * an unchanged value, then raise a change notification and refresh the affected view and layout.
 * Each custom event stores its handlers in a backing delegate field, updated with a
 * compare-exchange retry loop.
 */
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
   private void HandleMouseDownAscii(object sender, EventArgs e) {
      // The cast throws InvalidCastException if the handler is wired to an event whose arguments
      // are not MouseEventArgs.
      MouseEventArgs m =(MouseEventArgs)e;

      // When ProcessMouseButton returns false, the sender takes focus and only hexPanel's colour
      // changes. When it returns true, only a left click activates the ASCII panel.
      if (!ProcessMouseButton(m)) {
         ((Control)sender).Focus();
         hexPanel.BackColor =focusColor;
      }
      else if (m.Button ==MouseButtons.Left) {
         asciiPanel.BackColor =activeColor;

         ActivePanel =PanelKind.PanelAscii;

         OnAsciiMouseDown(m);
      }
   }

   [MethodImpl(MethodImplOptions.NoInlining)]
   private void HandleMouseDownHex(object sender, EventArgs e) {
      // The cast requires MouseEventArgs, as in the ASCII handler.
      MouseEventArgs m =(MouseEventArgs)e;

      // Unlike the ASCII handler, nothing happens here when ProcessMouseButton returns true.
      if (!ProcessMouseButton(m)) {
         ((Control)sender).Focus();
         ActivePanel =PanelKind.PanelHex;

         if (m.Button ==MouseButtons.Left)
            OnHexMouseDown(m);
      }
   }

   private void HandleKeyNavigation(object sender, EventArgs e) {
      // The same event arguments are forwarded unchanged to OnScrollChanged.
      OnScrollChanged(e);
   }

   private void HandleLayoutRefresh(object sender, EventArgs e) {
      UpdateScrollBars();
   }
   #endregion PictureBox pbHex

   #region Symmetric PictureBoxes: pbAscii, pbInfo

   private void HandleFocusChanged(object sender, EventArgs e) {
      // default(PanelKind) is the enum's zero value, so that active-panel state sends focus to
      // hexBox.
      if (ActivePanel ==default(PanelKind) && !hexBox.Focused)
         hexBox.Focus();
      if (ActivePanel ==PanelKind.PanelAscii && !asciiBox.Focused)
         asciiBox.Focus();
      // Scroll bars are updated before the views are redrawn.
      UpdateScrollBars();
      RefreshViews();
   }

   private void RefreshAfterReadOnlyChange(object sender, EventArgs e) {
      // Colours and layout are recomputed only while isFocused is set, but the views are refreshed
      // either way.
      if (isFocused) {
         UpdateColors();
         LayoutControls();
      }
      RefreshViews();
   }

   /// <summary>
   /// Both handlers cast the sender, so they may only be attached to PictureBox controls.
   /// </summary>
   private void HandleHexBoxEnter(object sender, EventArgs e) => UpdateCursor((PictureBox)sender);
   private void HandleAsciiBoxEnter (object sender, EventArgs e) => UpdateCursor((PictureBox)sender);

   #endregion Symmetric PictureBoxes: pbAscii, pbInfo
   #endregion Event handlers

   #region Instance methods

   /// <summary>
   /// Shows an I-beam while there is at least one byte to select and the default arrow otherwise,
   /// so data must be non-null here.
   /// </summary>
   private void UpdateCursor(PictureBox box)
      => box.Cursor =data.Length > 0
         ?Cursors.IBeam
         :Cursors.Default;

   [MethodImpl(MethodImplOptions.NoInlining)]
   private void HandleMouseUpHex(object sender, MouseEventArgs e) {
      // Only a plain left or right button passes; middle, extra or combined buttons are ignored.
      if (e.Button != MouseButtons.Left && e.Button != MouseButtons.Right)
         return;

      // The byte is selected first, so OnHexMouseUp sees the updated CurrentPosition.
      SelectByteFromMouse(sender, e);
      OnHexMouseUp(e);
      ActivePanel =PanelKind.PanelHex;
   }

   private void HandleMouseMove(object sender, MouseEventArgs e) {
   }

   [MethodImpl(MethodImplOptions.NoInlining)]
   private void HandleMouseUpAscii(object sender, MouseEventArgs e) {
      if (e.Button != MouseButtons.Left && e.Button != MouseButtons.Right)
         return;

      // As in the hex handler, selection happens before OnAsciiMouseUp and before the panel
      // switch.
      SelectByteFromMouse(sender, e);
      OnAsciiMouseUp(e);
      ActivePanel =PanelKind.PanelAscii;
   }

   [MethodImpl(MethodImplOptions.NoInlining)]
   private void SelectByteFromMouse(object sender, MouseEventArgs e) {
      // The control takes focus even when no button is pressed and the method returns early.
      this.Focus();

      if (e.Button ==MouseButtons.None)
         return;

      // Multiplying before dividing keeps integer precision, e.g. BytesPerRow 16, Width 320, X 100
      // gives column 1600/320 = 5. With TotalRows 10, Height 200 and Y 45, row = 450/200 = 2,
      // giving index 2*16+5 = 37.
      int column =e.X *BytesPerRow /((PictureBox)sender).Width;
      int row =e.Y *TotalRows /((PictureBox)sender).Height;

      // The index is clamped to the last byte, so with 31 bytes an index of 37 becomes 30.
      // Math.Max keeps the bound at 0 when data is empty.
      int index =Math.Min(Math.Max(0, data.Length -1), row *BytesPerRow +column);
      bool moved =CurrentPosition !=index;
      bool empty =data ==null || data.Length ==0;
      // The position only moves when the sender is not a PictureBox, or is one at least a row of
      // the hex area high.
      bool tallEnough =sender.GetType() != typeof (PictureBox) || ((PictureBox)sender).Height >=HexAreaSize.Height;

      // CurrentPosition is assigned only on a real change with data present, so its setter does
      // not run for clicks on the current byte.
      if (moved && !empty && tallEnough)
         CurrentPosition =index;
   }

   [MethodImpl(MethodImplOptions.NoInlining)]
   private string GetKeyCharacter(Keys key) {
      // One byte per virtual-key code; if reading the keyboard state fails, an empty string is
      // returned.
      byte[] keyState =new byte[256];
      if (!NativeKeyboard.GetKeyboardState(keyState))
         return "";

      uint virtualKey =(uint)key;
      // The virtual key is converted to a scan code because the Unicode translation call takes
      // both.
      uint scanCode =NativeKeyboard.MapVirtualKey(virtualKey, NativeKeyboard.MapType.MAPVK_VK_TO_VSC);
      StringBuilder text =new StringBuilder();
      // A layout argument of 0 asks for the current thread's keyboard layout. The return value is
      // not checked, so the result is whatever text the builder ends up holding, up to 8
      // characters.
      NativeKeyboard.ToUnicode(virtualKey, scanCode, keyState, text, /*size*/8, /*flags*/0u, NativeKeyboard.GetKeyboardLayout(0u));
      return text.ToString();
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
         // Any int is accepted; only an unchanged value is skipped.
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
         if (nonAsciiPlaceholder !=value) {
            nonAsciiPlaceholder =value;
            // The notification is raised before the ASCII view is rebuilt and the layout redone.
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
         // The notification is raised before the header is redrawn and the controls laid out
         // again.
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
         // Values larger than BytesPerRow are ignored, e.g. 32 with 16 bytes per row. Zero and
         // negative values pass this check.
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
         // The backing field is read once; each pass combines the handler into that snapshot.
         EventHandler current =readOnlyChanged;

         for (;;) {
            EventHandler          previous;
            EventHandler          combined;
            previous=current;
            combined=(EventHandler)Delegate.Combine(previous, value);
            // CompareExchange stores the new list only if the field still holds the snapshot.
            // Otherwise it returns the newer value, and the loop retries on it, so concurrent
            // subscribers are not lost.
            current =Interlocked.CompareExchange(ref readOnlyChanged, combined, previous);

            if (current ==previous)
               break;
         }
      }
      remove {
         EventHandler previous;
         EventHandler       current =readOnlyChanged;

         for (;;) {
            EventHandler          combined;
            // Removing a handler that is not in the list leaves it unchanged, and removing the
            // last one leaves the field null.
            combined=(EventHandler)Delegate.Remove(previous=current, value);
            current =Interlocked.CompareExchange(ref readOnlyChanged, combined, previous);

            if (current ==previous)
               break;
         }
      }
   }

   [Description("Occurs when the Font property is changed")]
   public event EventHandler FontChanged {
      add {
         EventHandler          previous;
         EventHandler          combined;
         // Handlers for this event are kept in caretMovedHandler, with the same retry loop as
         // ReadOnlyChanged.
         EventHandler       current =caretMovedHandler;

         for (;;) {
            previous=current;
            combined=(EventHandler)Delegate.Combine(previous, value);
            current =Interlocked.CompareExchange(ref caretMovedHandler, combined, previous);

            if (current ==previous)
               break;
         }
      }
      remove {
         EventHandler previous;
         EventHandler       current =caretMovedHandler;

         for (;;) {
            EventHandler          combined;
            combined=(EventHandler)Delegate.Remove(previous=current, value);
            current =Interlocked.CompareExchange(ref caretMovedHandler, combined, previous);

            if (current ==previous)
               break;
         }
      }
   }

   [Description("Occurs when the FontColor property is changed")]
   public event EventHandler FontColorChanged {
      add {
         EventHandler          previous;
         EventHandler          combined;
         // Handlers for this event are kept in dataChangedHandler.
         EventHandler       current =dataChangedHandler;

         for (;;) {
            previous=current;
            combined=(EventHandler)Delegate.Combine(previous, value);
            current =Interlocked.CompareExchange(ref dataChangedHandler, combined, previous);

            if (current ==previous)
               break;
         }
      }
      remove {
         EventHandler previous;
         EventHandler       current =dataChangedHandler;

         for (;;) {
            EventHandler          combined;
            combined=(EventHandler)Delegate.Remove(previous=current, value);
            current =Interlocked.CompareExchange(ref dataChangedHandler, combined, previous);

            if (current ==previous)
               break;
         }
      }
   }

   [Description("Occurs when the FontColorModified property is changed")]
   public event EventHandler FontColorModifiedChanged {
      add {
         EventHandler          previous;
         EventHandler          combined;
         // Handlers for this event are kept in bytesPerLineChangedHandler.
         EventHandler       current =bytesPerLineChangedHandler;

         for (;;) {
            previous=current;
            combined=(EventHandler)Delegate.Combine(previous, value);
            current =Interlocked.CompareExchange(ref bytesPerLineChangedHandler, combined, previous);

            if (current ==previous)
               break;
         }
      }
      remove {
         EventHandler previous;
         EventHandler       current =bytesPerLineChangedHandler;

         for (;;) {
            EventHandler          combined;
            combined=(EventHandler)Delegate.Remove(previous=current, value);
            current =Interlocked.CompareExchange(ref bytesPerLineChangedHandler, combined, previous);

            if (current ==previous)
               break;
         }
      }
   }

   [Description("Occurs when the FontColorRedoable property is changed")]
   public event EventHandler FontColorRedoableChanged {
      add {
         EventHandler          previous;
         EventHandler          combined;
         // Handlers for this event are kept in fontColorRedoableChanged, using the same add and
         // remove loops.
         EventHandler       current =fontColorRedoableChanged;

         for (;;) {
            previous=current;
            combined=(EventHandler)Delegate.Combine(previous, value);
            current =Interlocked.CompareExchange(ref fontColorRedoableChanged, combined, previous);

            if (current ==previous)
               break;
         }
      }
      remove {
         EventHandler previous;
         EventHandler       current =fontColorRedoableChanged;

         for (;;) {
            EventHandler          combined;
            combined=(EventHandler)Delegate.Remove(previous=current, value);
            current =Interlocked.CompareExchange(ref fontColorRedoableChanged, combined, previous);

            if (current ==previous)
               break;
         }
      }
   }

#endregion Overridden descriptors

#endregion Descriptors
}
