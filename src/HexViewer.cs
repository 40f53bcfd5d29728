public partial class HexViewer : System.Windows.Forms.UserControl {
    /// <summary>
    /// Backs ReadOnlyState; only a real change of value raises OnDocumentSaved.
    /// </summary>
    private bool readOnlyState;
    private bool gridVisible;
    private bool isDirty;
    private bool allowOverflow;
    private bool isFocused;
    private ByteSelection selection;
    private int savedChangeCount;
    private bool layoutSuspended;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.Drawing.Size panelSize;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.Drawing.Size hexAreaSize;
    private bool hasBorder;
    private byte[] contentBytes;
    private System.Drawing.Point scrollOffset;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler readOnlyChanged;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler caretMovedHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler dataChangedHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler bytesPerLineChangedHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler fontColorRedoableChanged;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler asciiHeaderCaptionChanged;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler bytesPerRowChanged;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler modeChangedHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler fontChangedHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler showGridChanged;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler highlightSimilarBytesChanged;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler changeHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler pasteHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler cursorMovedHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler scrollPositionChanged;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler dataSourceChanged;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler groupSizeChanged;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler editStartedHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler editEndedHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler themeChanged;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler bookmarkAddedHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler bookmarkRemovedHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler headerChangedHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler redoneHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler byteEditingHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler byteEditedHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler modifiedHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler exportHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler importHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler activePanelChangedHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private CommandEventHandler commandExecutedHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler activatedHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler clearHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler closingHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler saveHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler focusHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler blurHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler keyDownHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler keyUpHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler mouseDownHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler mouseUpHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler dragHandler;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.EventHandler dropHandler;
    /// <summary>
    /// The constructor sets properties on these child controls right after BuildLayout, so they
    /// must all be assigned by then or those first accesses throw a NullReferenceException.
    /// </summary>
    private System.Windows.Forms.Panel hexPanel;
    private System.Windows.Forms.PictureBox hexBox;
    private System.Windows.Forms.PictureBox asciiCaret;
    private System.Windows.Forms.Panel addressPanel;
    private System.Windows.Forms.PictureBox headerPictureBox;
    private System.Windows.Forms.Panel asciiPanel;
    private System.Windows.Forms.PictureBox asciiBox;
    private System.Windows.Forms.PictureBox footerBox;
    private System.Windows.Forms.HScrollBar horizontalScrollBar;
    private System.Windows.Forms.PictureBox resizeBox;
    /// <summary>
    /// Created once per control and never reassigned, because the field is readonly.
    /// </summary>
    private readonly ScrollBarPair scrollBars = new ScrollBarPair();
    /// <summary>
    /// Returned by the Font override in place of the base Control font: the generic monospace
    /// family at the default control font size.
    /// </summary>
    private System.Drawing.Font textFont = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, System.Windows.Forms.Control.DefaultFont.Size);
    /// <summary>
    /// Returned by the ForeColor override; ControlDark shades are the starting colours until a
    /// caller sets new ones.
    /// </summary>
    private System.Drawing.Color foreColor = System.Drawing.SystemColors.ControlDarkDark;
    /// <summary>
    /// Matches the WindowText DefaultValue on HeaderForeColor, so the designer treats this starting
    /// colour as the default and does not serialize it.
    /// </summary>
    private System.Drawing.Color headerForeColor = System.Drawing.SystemColors.WindowText;
    /// <summary>
    /// Matches the "255, 32, 32" DefaultValue on ModifiedDataColor.
    /// </summary>
    private System.Drawing.Color modifiedDataColor = System.Drawing.Color.FromArgb(255, 32, 32);
    /// <summary>
    /// Matches the "0, 64, 255" DefaultValue on RedoableDataColor.
    /// </summary>
    private System.Drawing.Color redoableDataColor = System.Drawing.Color.FromArgb(0, 64, 255);
    private System.Drawing.Color selectionColor = System.Drawing.Color.FromArgb(192, 192, 255);
    private System.Drawing.Color backColor = System.Drawing.SystemColors.ControlDark;
    /// <summary>
    /// Stored in full; the AsciiHeaderCaption getter cuts it to BytesPerRow characters when read.
    /// </summary>
    private string asciiHeaderCaption = "ASCII バッファ";
    private int bytesPerRow = 16;
    private int groupSize = 1;
    private NumberBase numberBase = NumberBase.Hexadecimal;
    private bool highlightSimilar = true;
    private bool showAsciiPanel = true;
    private bool offsetSidePanelVisible = true;
    private bool asciiVisible = true;
    private bool allowEdit = true;
    private bool navigationButtons = true;
    private LetterCase caseStyle = LetterCase.Upper;
    private int currentPosition = 0;
    /// <summary>
    /// Back and forward keep separate stacks of positions. Pushing onto one and popping from the
    /// other keeps their order newest-first.
    /// </summary>
    private System.Collections.Generic.Stack<NavEntry> backStack = new System.Collections.Generic.Stack<NavEntry>();
    private System.Collections.Generic.Stack<NavEntry> forwardStack = new System.Collections.Generic.Stack<NavEntry>();
    /// <summary>
    /// Maps the eight arrow and paging keys to navigation commands; a key outside these eight has
    /// no entry.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<System.Windows.Forms.Keys, NavigationKey> keyBindings = new System.Collections.Generic.Dictionary<System.Windows.Forms.Keys, NavigationKey>(){{ System.Windows.Forms.Keys.Up, NavigationKey.Up }, { System.Windows.Forms.Keys.Down, NavigationKey.Down }, { System.Windows.Forms.Keys.Left, NavigationKey.Left }, { System.Windows.Forms.Keys.Right, NavigationKey.Right }, { System.Windows.Forms.Keys.Home, NavigationKey.Home }, { System.Windows.Forms.Keys.End, NavigationKey.End }, { System.Windows.Forms.Keys.PageUp, NavigationKey.PageUp }, { System.Windows.Forms.Keys.PageDown, NavigationKey.PageDown }};
    /// <summary>
    /// Covers the same eight keys as keyBindings, but Home and End map to Top and Bottom here
    /// rather than to Home and End.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<System.Windows.Forms.Keys, ScrollKey> scrollKeys = new System.Collections.Generic.Dictionary<System.Windows.Forms.Keys, ScrollKey>(){{ System.Windows.Forms.Keys.Up, ScrollKey.Up }, { System.Windows.Forms.Keys.Down, ScrollKey.Down }, { System.Windows.Forms.Keys.Left, ScrollKey.Left }, { System.Windows.Forms.Keys.Right, ScrollKey.Right }, { System.Windows.Forms.Keys.Home, ScrollKey.Top }, { System.Windows.Forms.Keys.End, ScrollKey.Bottom }, { System.Windows.Forms.Keys.PageUp, ScrollKey.PageUp }, { System.Windows.Forms.Keys.PageDown, ScrollKey.PageDown }};
    /// <summary>
    /// Initial capacities of 16 and 4 only size the first allocation; both lists grow past them as
    /// needed.
    /// </summary>
    private readonly System.Collections.Generic.List<HighlightRange> changes = new System.Collections.Generic.List<HighlightRange>(16);
    private readonly System.Collections.Generic.List<HighlightRange> undoneChanges = new System.Collections.Generic.List<HighlightRange>(4);
    private int rowHeight = 4;
    /// <summary>
    /// Private and readonly, so only this control can take a lock on it and the lock target cannot
    /// be swapped mid-use.
    /// </summary>
    private readonly object lockObject = new object();
    private System.Drawing.Size baseSize = new System.Drawing.Size(0, 0);
    /// <summary>
    /// The constructor paints the panel named by ActivePanel with activeColor and the other panel
    /// with focusColor.
    /// </summary>
    private readonly System.Drawing.Color activeColor = System.Drawing.SystemColors.Window;
    private readonly System.Drawing.Color focusColor = System.Drawing.SystemColors.ControlLight;
    private int columnWidth = 4;
    private int hexPadding = 4;
    /// <summary>
    /// Defaults to the hex panel, so a new control starts with the hex side painted in activeColor.
    /// </summary>
    private PanelKind activePanel = PanelKind.PanelHex;
    /// <summary>
    /// Starts as an empty array rather than null, so length checks on it work before any data is
    /// loaded.
    /// </summary>
    private byte[] data = new byte[0];
    private int asciiPadding = 2;
    /// <summary>
    /// Two fallback characters: a full-width space and a question mark.
    /// </summary>
    private char nonAsciiPlaceholder = '　';
    private char emptyPlaceholder = '?';
    private int groupSize2 = 8;
    /// <summary>
    /// Container for designer-created components; null until something is added to it.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public HexViewer() {
        // Must run first: every later line touches panels and picture boxes that BuildLayout
        // creates.
        BuildLayout();
        // Any change to Windows system colours routes through OnViewReset, since several defaults
        // above come from SystemColors.
        this.SystemColorsChanged += new System.EventHandler(OnViewReset);
        bool designMode = this.DesignMode;
        // The listener collection is shared process-wide, so the count test stops repeats: the
        // first control sees one listener and adds a console writer, making two, and every later
        // instance sees two and adds nothing.
        if (!designMode && System.Diagnostics.Debug.Listeners.Count == 1) {
            System.Diagnostics.Debug.Listeners.Add(new System.Diagnostics.TextWriterTraceListener(System.Console.Out){TraceOutputOptions = System.Diagnostics.TraceOptions.DateTime});
        }
        // Double buffering with all painting done in WM_PAINT skips the separate background erase,
        // which reduces flicker on redraw.
        SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
        // UserPaint makes the control draw itself instead of leaving it to the operating system.
        SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
        // ResizeRedraw repaints the whole control on every resize, and Selectable lets it take
        // focus.
        SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw | System.Windows.Forms.ControlStyles.Selectable, true);
        // Turning StandardClick and StandardDoubleClick off stops the control from raising its own
        // Click and DoubleClick from mouse input.
        SetStyle(System.Windows.Forms.ControlStyles.StandardClick | System.Windows.Forms.ControlStyles.StandardDoubleClick, false);
        // Runs after BuildLayout and the style settings so the scroll bars are sized against a
        // finished layout.
        UpdateScrollBars();
        // At most one panel gets activeColor; if ActivePanel is PanelAscii, the hex panel gets
        // ControlLight and the ASCII panel gets Window, and if it is neither value both get
        // focusColor.
        hexPanel.BackColor = ActivePanel == PanelKind.PanelHex ? activeColor : focusColor;
        asciiPanel.BackColor = ActivePanel == PanelKind.PanelAscii ? activeColor : focusColor;
        // The same OnMouseWheel handler is attached to all three panels, so the wheel acts alike
        // whichever panel is under the pointer.
        hexPanel.MouseWheel += new System.Windows.Forms.MouseEventHandler(OnMouseWheel);
        // Reads the BackColor override, which returns backColor; the BackColor setter copies each
        // new value here to keep the address panel in step.
        addressPanel.BackColor = BackColor;
        addressPanel.MouseWheel += new System.Windows.Forms.MouseEventHandler(OnMouseWheel);
        asciiPanel.MouseWheel += new System.Windows.Forms.MouseEventHandler(OnMouseWheel);
        // Losing focus in the hex picture box runs HandleLayoutChanged.
        hexBox.LostFocus += new System.EventHandler(HandleLayoutChanged);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override string ToString() {
        // Returns the same fixed text whatever data the control holds.
        return "Hexadecimal editor control";
    }
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Description("Read-only state")]
    [System.ComponentModel.DefaultValue(false)]
    public bool ReadOnlyState {
        get {
            return readOnlyState;
        }
        set {
            // The old value is compared before it is overwritten, so setting the same value twice
            // raises OnDocumentSaved only once.
            bool unchanged = readOnlyState == value;
            readOnlyState = value;
            if (!unchanged) {
                OnDocumentSaved(System.EventArgs.Empty);
            }
        }
    }
    /// <summary>
    /// Both accessors use textFont instead of the base Control storage, so base.Font is never
    /// written here.
    /// </summary>
    public sealed override System.Drawing.Font Font {
        get {
            return textFont;
        }
        set {
            // Font overrides Equals to compare by value, so a separate but equal Font instance
            // counts as unchanged and triggers nothing.
            if (object.Equals(textFont, value)) {
                return;
            }
            textFont = value;
            // FocusView runs before OnFontChanged, so handlers of that event see the state
            // FocusView leaves behind.
            FocusView();
            OnFontChanged(System.EventArgs.Empty);
        }
    }
    public sealed override System.Drawing.Color ForeColor {
        get {
            return foreColor;
        }
        set {
            // Equal colours return early, so assigning the current value repeats none of the
            // redraw work below.
            if (foreColor == value) return;
            foreColor = value;
            // The change event fires before the header images and layout are rebuilt, so handlers
            // run while the old drawing is still on screen.
            this.OnForeColorChanged(System.EventArgs.Empty);
            UpdateHeaderImage();
            RefreshHeader();
            UpdateHexHeader();
            UpdateTitle();
            LayoutControls();
        }
    }
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Description("Header font color")]
    [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "WindowText")]
    public System.Drawing.Color HeaderForeColor {
        get {
            return headerForeColor;
        }
        set {
            // Same compare-assign-act pattern as ReadOnlyState: the event and the three redraw
            // calls run only when the colour really changes.
            bool unchanged = headerForeColor == value;
            headerForeColor = value;
            if (!unchanged) {
                // Raised before the header image is redrawn, so handlers run ahead of the new
                // colour reaching the screen.
                OnSelectionChanged2(System.EventArgs.Empty);
                UpdateHeaderImage();
                LayoutControls();
                UpdateHexHeader();
            }
        }
    }
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Description("Modified data font color")]
    [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "255, 32, 32")]
    public System.Drawing.Color ModifiedDataColor {
        get {
            return modifiedDataColor;
        }
        set {
            if (modifiedDataColor == value) return;
            modifiedDataColor = value;
            // Raises OnItemAdded before UpdateColors and LayoutControls redraw with the new
            // colour.
            OnItemAdded(System.EventArgs.Empty);
            UpdateColors();
            LayoutControls();
        }
    }
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Description("Redoable data font color")]
    [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "0, 64, 255")]
    public System.Drawing.Color RedoableDataColor {
        get {
            return redoableDataColor;
        }
        set {
            bool unchanged = redoableDataColor == value;
            redoableDataColor = value;
            if (!unchanged) {
                // Raises OnItemRemoved before UpdateColors and LayoutControls redraw with the new
                // colour.
                OnItemRemoved(System.EventArgs.Empty);
                UpdateColors();
                LayoutControls();
            }
        }
    }
    public sealed override System.Drawing.Color BackColor {
        get {
            return backColor;
        }
        set {
            if (backColor == value) {
                return;
            }
            backColor = value;
            UpdateTitle();
            // Only with ShowContentGrid on does a colour change rebuild the layout, the hex view
            // and every header image.
            if (ShowContentGrid) {
                LayoutControls();
                UpdateHexView();
                UpdateHeaderImage();
                RefreshHeader();
                UpdateHexHeader();
            }
            // Invalidate is a fallback for when neither condition holds: with the grid hidden and
            // GroupSize 0 the whole control is invalidated, while with the grid hidden and
            // GroupSize 1 only UpdateTitle has run.
            bool refreshed = ShowContentGrid || GroupSize != 0;
            if (!refreshed) {
                this.Invalidate();
            }
            // The event fires before the address panel takes the new colour, so handlers still see
            // the old colour there.
            this.OnBackColorChanged(System.EventArgs.Empty);
            addressPanel.BackColor = backColor;
        }
    }
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Description("Ascii panel header caption")]
    [System.ComponentModel.DefaultValue("ASCII Text")]
    public string AsciiHeaderCaption {
        get {
            // Truncation happens on every read: a 20-character caption with BytesPerRow 16 returns
            // its first 16 characters, and one of 10 characters is returned whole.
            return asciiHeaderCaption.Length <= BytesPerRow ? asciiHeaderCaption : asciiHeaderCaption.Substring(0, BytesPerRow);
        }
        set {
            // The comparison is against the full stored caption, not the truncated one the getter
            // shows, so changing only characters past BytesPerRow still raises OnDataBound and
            // redraws.
            bool unchanged = asciiHeaderCaption == value;
            asciiHeaderCaption = value;
            if (!unchanged) {
                OnDataBound(System.EventArgs.Empty);
                UpdateHeaderImage();
                LayoutControls();
            }
        }
    }
}
