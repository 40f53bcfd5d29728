/*
 * Declares the nested types and event-raising methods of the HexViewer user control and builds its
 * child control tree. BuildLayout creates the hex, address and ASCII panels with their picture
 * boxes, a footer box, a resize box and a hidden horizontal scroll bar, then wires their mouse and
 * key events to handler methods. The panel handlers either send two specific button values to
 * GoBack and GoForward through ProcessMouseButton, or switch ActivePanel between the hex and ASCII
 * sides, or raise the protected On* methods. Each On* method invokes one stored delegate field
 * with the control as sender.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Drawing;
public partial class HexViewer : UserControl
{
	/// <summary>
	/// Holds a byte position and value together with a HighlightSource and a DateTime.
	/// </summary>
	internal struct HighlightRange
	{
		public int Index;

		public byte Value;

		public HighlightSource Source;

		public DateTime Timestamp;
	}

	public enum LetterCase
	{
		Upper,
		Lower
	}

	private struct CaseSetting
	{
		public byte Key;

		public LetterCase Case;
	}

	public delegate void CommandEventHandler(object sender, CancelArgs e);

	/// <summary>
	/// Each On* method is virtual so a subclass can override it. The null-conditional call does
	/// nothing when its field holds no delegate. Each method invokes only the one field named in
	/// its body, so trace subscribers by that field rather than by the method name.
	/// </summary>
	protected virtual void OnContentChanged(EventArgs e)
	{
		activatedHandler?.Invoke(this, e);
	}

	protected virtual void OnSelectionChanged(EventArgs e)
	{
		clearHandler?.Invoke(this, e);
	}

	protected virtual void OnHexMouseDown(MouseEventArgs e)
	{
		closingHandler?.Invoke(this, e);
	}

	protected virtual void OnScrollChanged(EventArgs e)
	{
		saveHandler?.Invoke(this, e);
	}

	protected virtual void OnFocusChanged(EventArgs e)
	{
		focusHandler?.Invoke(this, e);
	}

	protected virtual void OnCursorMoved(EventArgs e)
	{
		blurHandler?.Invoke(this, e);
	}

	protected virtual void OnEditCommitted(EventArgs e)
	{
		keyDownHandler?.Invoke(this, e);
	}

	protected virtual void OnModeChanged(EventArgs e)
	{
		keyUpHandler?.Invoke(this, e);
	}

	protected virtual void OnHexMouseUp(MouseEventArgs e)
	{
		mouseDownHandler?.Invoke(this, e);
	}

	protected virtual void OnAsciiMouseDown(MouseEventArgs e)
	{
		mouseUpHandler?.Invoke(this, e);
	}

	protected virtual void OnAsciiMouseUp(MouseEventArgs e)
	{
		dragHandler?.Invoke(this, e);
	}

	protected virtual void OnPictureMouseMove(MouseEventArgs e)
	{
		dropHandler?.Invoke(this, e);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void HandlePanelClick(object sender, EventArgs e)
	{
		// The direct cast assumes Click delivers MouseEventArgs; any other EventArgs type would
		// throw InvalidCastException here.
		MouseEventArgs mouseEventArgs = (MouseEventArgs)e;
		// ProcessMouseButton runs first, so a button it maps to GoBack or GoForward is consumed.
		// Only an unhandled click whose button equals the separate Module.gjQ value raises
		// OnHexMouseDown.
		bool handled = ProcessMouseButton(mouseEventArgs);
		if (!handled && mouseEventArgs.Button == (MouseButtons)Module.gjQ<int>(-1588050420))
		{
			OnHexMouseDown(mouseEventArgs);
		}
	}

	private void HandleHeaderClick(object sender, EventArgs e)
	{
		// The result is ignored, so a click on the ASCII panel with any other button has no effect
		// here.
		ProcessMouseButton((MouseEventArgs)e);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private bool ProcessMouseButton(MouseEventArgs e)
	{
		// Only two exact button values are recognized; any other button, or a combination of
		// flags, leaves result false. For example, a button equal to the first value calls GoBack
		// and returns true without testing the second.
		bool result = false;
		MouseButtons button = e.Button;
		if (button == (MouseButtons)Module.KjQ<int>(2095908688))
		{
			GoBack();
			result = true;
		}
		else if (button == (MouseButtons)Module.KjQ<int>(2095908695))
		{
			GoForward();
			result = true;
		}
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void HandleHeaderMouseDown(object sender, MouseEventArgs e)
	{
		// A press with the GoBack button value (the same Module.KjQ argument used in
		// ProcessMouseButton) or with the second excluded value leaves ActivePanel unchanged.
		// Every other button makes the ASCII side active. This handler is attached to
		// asciiPanel.MouseDown.
		if (e.Button != (MouseButtons)Module.KjQ<int>(2095908688) && e.Button != (MouseButtons)Module.gjQ<int>(1667815872))
		{
			ActivePanel = PanelKind.PanelAscii;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void HandleHexMouseDown(object sender, MouseEventArgs e)
	{
		// Same exclusion rule as the ASCII handler, but any other button activates the hex side;
		// attached to hexPanel.MouseDown.
		if (e.Button != (MouseButtons)Module.KjQ<int>(2095908688) && e.Button != (MouseButtons)Module.gjQ<int>(1667815872))
		{
			ActivePanel = PanelKind.PanelHex;
		}
	}

	private void HandleBottomClick(object sender, EventArgs e)
	{
		// A click on resizeBox is forwarded to OnPictureMouseMove, which invokes dropHandler; the
		// cast carries the same InvalidCastException risk as the panel click.
		OnPictureMouseMove((MouseEventArgs)e);
	}

	private void HandleHoverEnter(object sender, EventArgs e)
	{
		// The hand cursor appears only while ShowOffsetPanel is true. The leave handler resets
		// unconditionally, so the cursor never stays a hand after the pointer exits.
		if (ShowOffsetPanel)
		{
			Cursor = Cursors.Hand;
		}
	}

	private void HandleHoverLeave(object sender, EventArgs e)
	{
		Cursor = Cursors.Default;
	}

	protected override void Dispose(bool disposing)
	{
		// components can be null, so it is checked first. base.Dispose always runs, which also
		// disposes the child controls added in BuildLayout.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void BuildLayout()
	{
		hexPanel = new Panel();
		hexBox = new PictureBox();
		asciiCaret = new PictureBox();
		addressPanel = new Panel();
		headerPictureBox = new PictureBox();
		asciiPanel = new Panel();
		asciiBox = new PictureBox();
		footerBox = new PictureBox();
		horizontalScrollBar = new HScrollBar();
		resizeBox = new PictureBox();
		// Layout is suspended and each PictureBox is put into ISupportInitialize mode before any
		// property is set, so the many Location, Size and Anchor assignments don't each trigger a
		// layout pass. Every one of these calls must stay paired with its ResumeLayout or EndInit
		// at the end.
		hexPanel.SuspendLayout();
		((ISupportInitialize)hexBox).BeginInit();
		((ISupportInitialize)asciiCaret).BeginInit();
		addressPanel.SuspendLayout();
		((ISupportInitialize)headerPictureBox).BeginInit();
		asciiPanel.SuspendLayout();
		((ISupportInitialize)asciiBox).BeginInit();
		((ISupportInitialize)footerBox).BeginInit();
		((ISupportInitialize)resizeBox).BeginInit();
		SuspendLayout();
		hexPanel.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
		hexPanel.BackColor = Color.Aquamarine;
		hexPanel.Controls.Add(hexBox);
		hexPanel.Location = new Point(Module.gjQ<int>(-943182242), Module.gjQ<int>(1774936292));
		hexPanel.Name = Module.gjQ<string>(-450466873);
		hexPanel.Size = new Size(Module.KjQ<int>(2095968112), Module.gjQ<int>(1813820387));
		hexPanel.TabIndex = 1;
		hexPanel.Click += HandlePanelClick;
		hexPanel.MouseDown += HandleHexMouseDown;
		hexBox.BackColor = Color.Transparent;
		hexBox.Location = new Point(0, 0);
		hexBox.Margin = new Padding(0);
		hexBox.Name = Module.KjQ<string>(-1125316823);
		hexBox.Size = new Size(Module.KjQ<int>(2095967490), Module.KjQ<int>(2095967490));
		// AutoSize makes hexBox take the size of whatever Image it is given, replacing this
		// starting Size. The hexPanel bounds then decide how much of it is visible.
		hexBox.SizeMode = PictureBoxSizeMode.AutoSize;
		hexBox.TabIndex = 2;
		hexBox.TabStop = false;
		hexBox.Click += HandleMouseDownHex;
		hexBox.DoubleClick += HandleKeyNavigation;
		hexBox.MouseDown += HandleMouseUpHex;
		hexBox.MouseEnter += HandleHexBoxEnter;
		hexBox.MouseMove += HandleMouseMove;
		hexBox.PreviewKeyDown += HandleHexPreviewKeyDown;
		asciiCaret.BackColor = Color.Transparent;
		// asciiCaret is added to the control itself rather than to a panel and gets no event
		// handlers. Its X uses the same Module.gjQ argument as hexPanel's X, so both start at the
		// same horizontal position.
		asciiCaret.Location = new Point(Module.gjQ<int>(-943182242), 0);
		asciiCaret.Margin = new Padding(0);
		asciiCaret.Name = Module.KjQ<string>(-1125316819);
		asciiCaret.Size = new Size(Module.gjQ<int>(1682464473), Module.gjQ<int>(-415131433));
		asciiCaret.TabIndex = 3;
		asciiCaret.TabStop = false;
		addressPanel.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
		addressPanel.BackColor = Color.LightBlue;
		addressPanel.Controls.Add(headerPictureBox);
		addressPanel.Location = new Point(0, Module.gjQ<int>(1774936292));
		addressPanel.Name = Module.gjQ<string>(-70855134);
		addressPanel.Size = new Size(Module.gjQ<int>(1894174459), Module.KjQ<int>(2095908650));
		addressPanel.TabIndex = 1;
		headerPictureBox.BackColor = Color.Transparent;
		headerPictureBox.Location = new Point(0, 0);
		headerPictureBox.Margin = new Padding(0);
		headerPictureBox.Name = Module.gjQ<string>(104350284);
		headerPictureBox.Size = new Size(Module.KjQ<int>(2095967641), Module.gjQ<int>(1894174459));
		headerPictureBox.TabIndex = 4;
		headerPictureBox.TabStop = false;
		asciiPanel.Anchor = (AnchorStyles)Module.gjQ<int>(1366123650);
		asciiPanel.BackColor = Color.PapayaWhip;
		asciiPanel.Controls.Add(asciiBox);
		asciiPanel.Location = new Point(Module.KjQ<int>(2095908669), Module.KjQ<int>(2095967635));
		asciiPanel.Name = Module.gjQ<string>(308756605);
		asciiPanel.Size = new Size(Module.KjQ<int>(2095908663), Module.gjQ<int>(1813820387));
		asciiPanel.TabIndex = 1;
		asciiPanel.Click += HandleHeaderClick;
		asciiPanel.MouseDown += HandleHeaderMouseDown;
		asciiBox.BackColor = Color.Transparent;
		asciiBox.Location = new Point(0, 0);
		asciiBox.Margin = new Padding(0);
		asciiBox.Name = Module.KjQ<string>(-1125316810);
		asciiBox.Size = new Size(Module.gjQ<int>(1894174459), Module.gjQ<int>(1894174459));
		asciiBox.SizeMode = PictureBoxSizeMode.AutoSize;
		asciiBox.TabIndex = 3;
		asciiBox.TabStop = false;
		asciiBox.Click += HandleMouseDownAscii;
		asciiBox.MouseDown += HandleMouseUpAscii;
		asciiBox.MouseEnter += HandleAsciiBoxEnter;
		asciiBox.PreviewKeyDown += HandleAsciiPreviewKeyDown;
		footerBox.BackColor = Color.Transparent;
		footerBox.Location = new Point(Module.KjQ<int>(2095908669), 0);
		footerBox.Margin = new Padding(0);
		footerBox.Name = Module.KjQ<string>(-1125316855);
		footerBox.Size = new Size(Module.KjQ<int>(2095908663), Module.KjQ<int>(2095967686));
		footerBox.TabIndex = 4;
		footerBox.TabStop = false;
		horizontalScrollBar.Anchor = (AnchorStyles)Module.gjQ<int>(-1816774777);
		horizontalScrollBar.Location = new Point(Module.KjQ<int>(2095967813), Module.gjQ<int>(-1400713498));
		horizontalScrollBar.Name = Module.gjQ<string>(775971053);
		horizontalScrollBar.Size = new Size(Module.gjQ<int>(-1254708983), Module.gjQ<int>(-680374115));
		horizontalScrollBar.TabIndex = 2;
		// The scroll bar starts hidden; nothing in this method shows it.
		horizontalScrollBar.Visible = false;
		resizeBox.BackColor = Color.Transparent;
		resizeBox.Location = new Point(0, 0);
		resizeBox.Margin = new Padding(0);
		resizeBox.Name = Module.KjQ<string>(-1125316857);
		resizeBox.Size = new Size(Module.gjQ<int>(1599730874), Module.KjQ<int>(2095967686));
		resizeBox.TabIndex = 5;
		resizeBox.TabStop = false;
		resizeBox.Click += HandleBottomClick;
		resizeBox.MouseEnter += HandleHoverEnter;
		resizeBox.MouseLeave += HandleHoverLeave;
		AutoScaleDimensions = new SizeF(Module.gjQ<float>(-1641569359), Module.KjQ<float>(2095967727));
		AutoScaleMode = AutoScaleMode.Font;
		// Controls added earlier sit higher in the z-order. So resizeBox is drawn above all the
		// others, and hexPanel, added last, lies beneath any control that overlaps it.
		Controls.Add(resizeBox);
		Controls.Add(horizontalScrollBar);
		Controls.Add(footerBox);
		Controls.Add(asciiPanel);
		Controls.Add(asciiCaret);
		Controls.Add(addressPanel);
		Controls.Add(hexPanel);
		this.Margin = new Padding(0);
		Name = Module.gjQ<string>(-2144119247);
		Size = new Size(Module.KjQ<int>(2095908634), Module.KjQ<int>(2095908633));
		Enter += HandleFocusChanged;
		Leave += RefreshAfterReadOnlyChange;
		Resize += HandleLayoutRefresh;
		// ResumeLayout(false) re-enables layout without running it at once. PerformLayout is then
		// forced only for hexPanel and asciiPanel, which hold the AutoSize picture boxes.
		// addressPanel and the control itself resume without an immediate pass.
		hexPanel.ResumeLayout(false);
		hexPanel.PerformLayout();
		((ISupportInitialize)hexBox).EndInit();
		((ISupportInitialize)asciiCaret).EndInit();
		addressPanel.ResumeLayout(false);
		((ISupportInitialize)headerPictureBox).EndInit();
		asciiPanel.ResumeLayout(false);
		asciiPanel.PerformLayout();
		((ISupportInitialize)asciiBox).EndInit();
		((ISupportInitialize)footerBox).EndInit();
		((ISupportInitialize)resizeBox).EndInit();
		ResumeLayout(false);
	}
}
