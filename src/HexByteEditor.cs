/*
 * Edits one byte in a Windows Forms control as two hex digits between minus and plus buttons. The
 * byte lives in _value, and setting Value raises ValueChanged and then rewrites the text box as
 * two uppercase hex digits. Keystrokes are filtered to hex digits and backspace, and the text is
 * parsed once two digits are typed or focus leaves. Arrow keys, the mouse wheel and the buttons
 * step the value, and a button that gains focus hands it back to the text box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
 using SpdReaderWriterCore;
 
 // ReSharper disable once CheckNamespace
 
 public class HexByteEditor : UserControl
 {
     private byte _value;
     /// <summary>
     /// Set when the text box gains focus and cleared on Leave; while set, PreviewKeyDown resets
     /// Value to 0 on any hex key.
     /// </summary>
     private bool _entered;
     private TextBox txtByte;
     private Button btnMinus;
     private Button btnPlus;
     private IContainer components = null;
     public HexByteEditor()
     {
         InitializeComponent();
         // Buttons auto-size briefly to measure their natural width, then both are fixed to the
         // wider width and the taller of button and text box heights, so they match.
         btnMinus.AutoSize = btnPlus.AutoSize = true;
         var width = Math.Max(btnMinus.Width, btnPlus.Width);
         var height = Math.Max(btnPlus.Height, txtByte.Height);
         btnMinus.AutoSize = btnPlus.AutoSize = false;
         btnMinus.Width = btnPlus.Width = width;
         btnMinus.Height = btnPlus.Height = height;
         txtByte.MouseWheel += txtByte_MouseWheel;
     }
     public HexByteEditor(byte value) : this()
     {
         this.Value = value;
     }
     public byte Value
     {
         get { return _value; }
         set
         {
             _value = value;
             // ValueChanged fires before the text is rewritten, so handlers still see the old
             // text.
             OnValueChanged(EventArgs.Empty);
             txtByte.Text = _value.ToString("X2", CultureInfo.InvariantCulture);
         }
     }
     public event EventHandler ValueChanged;
     protected virtual void OnValueChanged(EventArgs e)
     {
         ValueChanged?.Invoke(this, e);
     }
     private bool _modified = false;
     public bool Modified
     {
         get { return _modified; }
         set
         {
             _modified = value;
             OnModifiedChanged(EventArgs.Empty);
         }
     }
     public event EventHandler ModifiedChanged;
     protected virtual void OnModifiedChanged(EventArgs e)
     {
         ModifiedChanged?.Invoke(this, e);
     }
     private CharacterCasing _textCasing = CharacterCasing.Normal;
     public CharacterCasing TextCasing
     {
         get { return _textCasing; }
         set
         {
             _textCasing = value;
             txtByte.CharacterCasing = value;
         }
     }
     private bool _buttonsVisible = true;
     public bool ButtonsVisible
     {
         get { return _buttonsVisible; }
         set
         {
             _buttonsVisible = value;
             this.Invalidate();
             btnPlus.Visible = btnMinus.Visible = _buttonsVisible;
         }
     }
     private void txtByte_MouseWheel(object sender, MouseEventArgs e)
     {
         if (e.Delta > 0)
         {
             Increment();
         }
         else if (e.Delta < 0)
         {
             Decrement();
         }
     }
     private void btnPlus_Click(object sender, EventArgs e)
     {
         Increment();
     }
     private void btnMinus_Click(object sender, EventArgs e)
     {
         Decrement();
     }
     public void Increment()
     {
         // At 255 this steps only when Modified is set; byte increment then wraps to 0 in the
         // default unchecked context.
         if (Value < 255 || Modified)
         {
             Value++;
         }
     }
     public void Decrement()
     {
         if (Value > 0 || Modified)
         {
             byte current = Value;
             // At 0 with Modified set, the explicit cast wraps -1 to 255.
             Value = (byte)(current - 1);
         }
     }
     private void txtByte_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
     {
         if (e.KeyCode == Keys.Down)
         {
             this.Decrement();
             // Marks the arrow as an input key so it reaches the text box instead of moving focus.
             e.IsInputKey = true;
         }
         else if (e.KeyCode == Keys.Up)
         {
             this.Increment();
             e.IsInputKey = true;
         }
         // && binds tighter than ||, so this is either backspace on empty text, or any hex key
         // after the box was entered.
         if (e.KeyCode == Keys.Back && txtByte.Text.Length < 1 ||
             _entered && Data.ValidateHex((char)e.KeyValue))
         {
             Value = 0;
         }
     }
     private void txtByte_Leave(object sender, EventArgs e)
     {
         if (txtByte.Text.Length == 0)
         {
             Value = 0;
         }
         else
         {
             // Empty text counts as 0; otherwise the text is parsed as hex.
             Value = Data.HexStringToNumber<byte>(txtByte.Text);
         }
         _entered = false;
     }
     private void txtByte_TextChanged(object sender, EventArgs e)
     {
         // MaxLength is 2, so the value commits as soon as both digits are present.
         if (txtByte.Text.Length == txtByte.MaxLength)
         {
             Value = Data.HexStringToNumber<byte>(txtByte.Text);
         }
     }
     private void txtByte_Validating(object sender, CancelEventArgs e)
     {
         if (!Data.ValidateHex(txtByte.Text))
         {
             e.Cancel = true;
         }
     }
     private void txtByte_KeyPress(object sender, KeyPressEventArgs e)
     {
         bool isHex = Data.ValidateHex(e.KeyChar);
         // Character 8 is backspace, which is let through; every other non-hex character is
         // dropped.
         if (!isHex && e.KeyChar != 8)
         {
             e.Handled = true;
         }
     }
     private void txtByte_Enter(object sender, EventArgs e)
     {
         _entered = true;
     }
     private void btnPlus_Enter(object sender, EventArgs e)
     {
         // The buttons never keep focus, so keyboard and wheel input stays on the text box.
         txtByte.Focus();
     }
     private void btnMinus_Enter(object sender, EventArgs e)
     {
         txtByte.Focus();
     }
     protected override void Dispose(bool disposing)
     {
         if (disposing)
         {
             components?.Dispose();
         }
         base.Dispose(disposing);
     }
     private void InitializeComponent()
     {
         this.txtByte = new TextBox();
         this.btnMinus = new Button();
         this.btnPlus = new Button();
         this.SuspendLayout();
         this.txtByte.Dock = DockStyle.Fill;
         this.txtByte.Location = new Point(0, 0);
         this.txtByte.MaxLength = 2;
         this.txtByte.Multiline = true;
         this.txtByte.Name = "txtByte";
         this.txtByte.Size = new Size(100, 23);
         this.txtByte.TabIndex = 0;
         this.txtByte.TextAlign = HorizontalAlignment.Center;
         this.txtByte.TextChanged += txtByte_TextChanged;
         this.txtByte.Leave += txtByte_Leave;
         this.txtByte.PreviewKeyDown += txtByte_PreviewKeyDown;
         this.txtByte.Validating += txtByte_Validating;
         this.txtByte.KeyPress += txtByte_KeyPress;
         this.txtByte.Enter += txtByte_Enter;
         this.btnMinus.Text = "-";
         this.btnMinus.Size = new Size(17, 23);
         this.btnMinus.Dock = DockStyle.Left;
         this.btnMinus.Location = new Point(0, 0);
         this.btnMinus.Margin = new Padding(1);
         this.btnMinus.Name = "btnMinus";
         this.btnMinus.AutoSize = true;
         this.btnMinus.AutoSizeMode = AutoSizeMode.GrowAndShrink;
         this.btnMinus.TabIndex = 1;
         this.btnMinus.Click += btnMinus_Click;
         this.btnMinus.Enter += btnMinus_Enter;
         this.btnPlus.Text = "+";
         this.btnPlus.Size = new Size(17, 23);
         this.btnPlus.Dock = DockStyle.Right;
         this.btnPlus.Location = new Point(0, 0);
         this.btnPlus.Margin = new Padding(0);
         this.btnPlus.Padding = new Padding(1);
         this.btnPlus.Name = "btnPlus";
         this.btnPlus.TabIndex = 2;
         this.btnPlus.Click += btnPlus_Click;
         this.btnPlus.Enter += btnPlus_Enter;
         this.AutoScaleDimensions = new SizeF(6F, 13F);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.Controls.Add(this.txtByte);
         this.Controls.Add(this.btnPlus);
         this.Controls.Add(this.btnMinus);
         this.Name = "DataEntryCtrl2";
         this.ResumeLayout(false);
         this.PerformLayout();
     }
 }
