/*
 * Exposes the viewer's designer-visible options and its cursor position with back/forward history.
 * Each option setter returns early when the value is unchanged; otherwise it stores the value,
 * raises its event and then runs whichever header, color, title, view and layout updates that
 * option needs. Moving the cursor through CurrentPosition pushes the old position and active panel
 * onto backStack and clears forwardStack. GoBack and GoForward move entries between the two stacks
 * and write the fields directly, so they do not add history of their own. ProcessHotKey maps key
 * combinations to navigation actions and treats unbound Tab and Escape as panel switches.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;

public partial class HexViewer: UserControl
{
    [Browsable(true), DefaultValue(16), Description("Number of bytes per row")]
    public int BytesPerRow
    {
        get
        {
            return bytesPerRow;
        }
        
        set
        {
            // The early return means assigning the current value raises no event and causes no
            // relayout. The same holds for every setter below.
            if (bytesPerRow == value)
                return;

            bytesPerRow = value;

            // The event fires before LayoutControls, so handlers see the new row width while the
            // controls still have their old layout.
            OnValueCommitted(EventArgs.Empty);        // user event handler

            // The view is relaid out for the new row width and then refocused, since a designer or
            // property-grid change can leave focus elsewhere.
            LayoutControls();
            FocusView();
        }
    }


    [Browsable(true), DefaultValue(1), Description("HEX/Ascii splitter width in pixels")]
    public int SplitterWidth
    {
        get
        {
            return groupSize;
        }
        
        set
        {
            // The value is stored in groupSize; the getter reads the same field, so both stay
            // consistent.
            if (groupSize == value)
                return;

            groupSize = value;
      
            OnStatusUpdated(EventArgs.Empty);        // user event handler

            LayoutControls();
        }
    }


    [Browsable(true), DefaultValue(typeof(NumberBase), "Hexadecimal"), Description("Offset format")]
    public NumberBase OffsetFormat
    {
        get
        {
            return numberBase;
        }
        
        set
        {
            if (numberBase == value)
                return;

            numberBase = value;
           
            // OffsetFormat affects the hex header text and the title, so both are regenerated
            // before layout.
            OnErrorRaised(EventArgs.Empty);        // user event handler

            UpdateHexHeader();
            RefreshHeader();
            UpdateTitle();
            LayoutControls();
        }
    }


    [Browsable(true), DefaultValue(false), Description("Show or hide content grid")]
    public bool ShowContentGrid
    {
        get
        {
            return gridVisible;
        }
        
        set
        {
            if (gridVisible == value)
                return;

            gridVisible = value;
            
            OnProgressChanged(EventArgs.Empty);        // user event handler

            // Colors are recomputed before layout so that the relaid-out view is drawn with the
            // current grid setting.
            UpdateColors();
            LayoutControls();
        }
    }


    [Browsable(true), DefaultValue(true), Description("Highlights bytes with similar values when a single byte is selected")]
    public bool HighlightSimilarBytes
    {
        get
        {
            return highlightSimilar;
        }
        
        set
        {
            if (highlightSimilar == value)
                return;

            highlightSimilar = value;
      
            OnTextEdited(EventArgs.Empty);      // user event handler

            UpdateColors();
            LayoutControls();
        }
    }


    [Browsable(true), DefaultValue(true), Description("Shows or hides panels top headers")]
    public bool ShowTopHeaders
    {
        get
        {
            return showAsciiPanel;
        }
        
        set
        {
            if (showAsciiPanel == value)
                return;

            showAsciiPanel = value;

            // Only the stored flag and the event change here; unlike the setters above, nothing is
            // relaid out.
            OnPageLoaded(EventArgs.Empty);      // user event handler
        }
    }


    [Browsable(true), DefaultValue(true), Description("Shows or hides side offset panel")]
    public bool ShowOffsetSidePanel
    {
        get
        {
            return offsetSidePanelVisible;
        }
        
        set
        {
            if (offsetSidePanelVisible == value)
                return;

            offsetSidePanelVisible = value;
            
            OnCacheFlushed(EventArgs.Empty);        // user event handler
        }
    }


    [Browsable(true), DefaultValue(true), Description("Shows or hides Ascii panel")]
    public bool ShowAsciiPanel
    {
        get
        {
            return asciiVisible;
        }
        
        set
        {
            if (asciiVisible == value)
                return;

            asciiVisible = value;
      
            OnMenuOpened(EventArgs.Empty);        // user event handler
        }
    }
    

    [Browsable(true), DefaultValue(true), Description("Shows or hides offset panel")]
    public bool ShowOffsetPanel
    {
        get
        {
            return allowEdit;
        }
        
        set
        {
            if (allowEdit == value)
                return;

            // This property is stored in allowEdit, which is the field its getter returns.
            allowEdit = value;
            
            OnSessionStarted(EventArgs.Empty);        // user event handler

            UpdateTitle();
            LayoutControls();
        }
    }    


    [Browsable(true), DefaultValue(false), Description("Allows editing of HEX data with Numpad \"+\" or \"-\" keys")]
    public bool NumpadEditing
    {
        get
        {
            return isDirty;
        }
        
        set
        {
            if (isDirty == value)
                return;

            // This property is stored in isDirty, and NumpadEditing reads that field back.
            isDirty = value;
      
            OnSessionEnded(EventArgs.Empty);        // user event handler
        }
    }


    [Browsable(true), DefaultValue(false), Description("Allow overflowing byte value during Numpad incremental editing when its value reaches maximum or minimum value")]
    public bool AllowOverflow
    {
        get
        {
            return allowOverflow;
        }
        set
        {
            if (allowOverflow == value)
                return;

            allowOverflow = value;
            
            OnConnectionLost(EventArgs.Empty);        // user event handler
        }
    }


    [Browsable(true), DefaultValue(true), Description("Allows navigation with Back and Forward mouse buttons")]
    public bool NavigationButtons
    {
        get
        {
            return navigationButtons;
        }
        
        set
        {
            if (navigationButtons == value)
                return;

            navigationButtons = value;
      
            OnConnectionRestored(EventArgs.Empty);        // user event handler
        }
    }


    [Browsable(true), DefaultValue(typeof(LetterCase), "Upper"), Description("Type case for Hex data")]
    public LetterCase TypeCase
    {
        get
        {
            return caseStyle;
        }

        set
        {
            if (caseStyle == value)
                return;

            caseStyle = value;

            // Only a hex offset column shows letters, so the title is regenerated for letter case
            // only when offsets are hexadecimal.
            bool hexOffsets = OffsetFormat == NumberBase.Hexadecimal;

            OnDocumentClosed(EventArgs.Empty);               // user event handler

            // In design mode only the field is stored and the event raised; the header, title and
            // hex view are rebuilt only at run time.
            if (!DesignMode)
            {
                UpdateHexHeader();
                RefreshHeader();
                if (hexOffsets)
                    UpdateTitle();
                UpdateHexView();
                LayoutControls();
            }
        }
    }
    

    [Browsable(false), DefaultValue(0)]
    public int CurrentPosition
    {
        get
        {
            return currentPosition;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            // When data is empty, any value passes the range check. Otherwise -1 and 0..Length-1
            // are valid: with 100 bytes, -1 and 99 are accepted and 100 or -2 throws.
            bool unchanged = currentPosition == value, outOfRange = data.Length != 0 ? (value < -1 || value >= data.Length) : false;

            // An unchanged value returns before the range check, so assigning the current position
            // never throws and leaves the history untouched.
            if (unchanged)
                return;

            if (outOfRange)
                throw new ArgumentOutOfRangeException("Cursor position value cannot be less than -1");

            // The position and panel being left are saved. Any new move clears the forward
            // history, as in a browser.
            backStack.Push(new NavEntry() { Position = currentPosition, Panel = activePanel });
            forwardStack.Clear();

            currentPosition = value;
            OnRefreshed(EventArgs.Empty);

            // A position of -1 is treated as having no cursor, so there is no row to scroll into
            // view.
            if (currentPosition != -1)
            {
                EnsureRowVisible();
                UpdateScrollPosition();
            }

            if (ShowAsciiPanel)
                UpdateColors();

            UpdateHexView();
            LayoutControls();
        }
    }


    /// <summary>
    /// Goes back to the previous cursor position in the navigation history and restores its active panel. Updates <see cref="CurrentPosition"/> and triggers associated events.
    /// </summary>
    /// <returns>Returns <see langword="true"/> if a previous position was restored</returns>
    public bool GoBack()
    {
        if (!CanGoBack)
            return false;

        NavEntry entry = backStack.Pop();
        // The decision is made before the current state is pushed, because pushing reads
        // CurrentPosition.
        bool positionChanged = entry.Position != CurrentPosition;

        forwardStack.Push(new NavEntry() { Position = CurrentPosition, Panel = ActivePanel });

        if (positionChanged)
        {
            // Writing the field instead of the property keeps this restore from pushing a new back
            // entry and from clearing forwardStack. It also skips EnsureRowVisible and the scroll
            // update.
            currentPosition = entry.Position;
            OnRefreshed(EventArgs.Empty);
        }

        // A panel change raises OnColumnResized; otherwise the control is simply repainted.
        if (entry.Panel != ActivePanel)
        {
            activePanel = entry.Panel;
            OnColumnResized(EventArgs.Empty);
        }
        else
            Refresh();

        return true;
    }  


    /// <summary>
    /// Returns <see langword="true"/> if there is a previous position to go back to.
    /// </summary>
    [Browsable(false)]
    public bool CanGoBack
    {
        get
        {
            // Back navigation needs the option enabled, a non-empty GetEditedBytes result and at
            // least one saved entry. The null-conditional check tolerates a backStack that has not
            // been created yet.
            return NavigationButtons && GetEditedBytes().Length > 0 && (backStack?.Count ?? 0) > 0;
        }
    }


    /// <summary>
    /// Goes forward again to a position left by <see cref="GoBack"/>. You can call this method multiple times without any side effects, because this method checks if there is anything to go forward to. You can also check the <see cref="CanGoForward"/> property.
    /// </summary>
    /// <returns>Returns <see langword="true"/> if a position was restored.</returns>
    public bool GoForward()
    {
        if (!CanGoForward)
            return false;
        
        NavEntry entry = forwardStack.Pop();

        // This mirrors GoBack: the current state goes onto backStack so that GoBack can return to
        // it.
        backStack.Push(new NavEntry() { Position = CurrentPosition, Panel = ActivePanel });

        if (entry.Position != CurrentPosition)
        {
            currentPosition = entry.Position;
            OnRefreshed(EventArgs.Empty);
        }

        if (entry.Panel != ActivePanel)
        {
            activePanel = entry.Panel;
            OnColumnResized(EventArgs.Empty);
        }
        else
            Refresh();

        return true;
    }


    /// <summary>
    /// Checks if it is possible to go forward, after <see cref="GoBack"/> was called.
    /// </summary>
    [Browsable(false)]
    public bool CanGoForward
    {
        get
        {
            return NavigationButtons && GetEditedBytes().Length > 0 && (forwardStack?.Count ?? 0) > 0;
        }
    }


    /// <summary>
    /// Sets cursor position
    /// </summary>
    /// <param name="position">Non-negative values are accepted only.</param>
    /// <returns>Returns <see langword="true"/> if the value is inside bytes range. Returns <see langword="false"/> if <paramref name="position"/> is out of range.</returns>
    public bool TrySetPosition(int position)
    {
        // Unlike the setter, -1 is rejected here. With empty data every position fails, so the
        // method returns false.
        bool result = 0 <= position && position < data.Length;

        // Assigning through the property records history and updates the view, unlike the direct
        // field writes in GoBack and GoForward.
        if (result)
            CurrentPosition = position;
        else
            result = false;
        
        return result;
    }


    void HandleLayoutChanged(object sender, EventArgs e)
    {
        // Scroll position and repaint are updated only while the control has focus; otherwise the
        // event is ignored.
        if (isFocused)
        {
            UpdateScrollPosition();
            Refresh();
        }
    }

    
    void OnViewReset(object sender, EventArgs e)
    {
        // Every derived piece of display state is rebuilt in the same order the setters use:
        // header, colors, title and layout, followed by one repaint.
        UpdateHeaderImage();
        UpdateHexHeader();
        RefreshHeader();
        UpdateColors();
        UpdateTitle();
        LayoutControls(); 
        Refresh();
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool ProcessHotKey(Keys keyData)
    {
        NavigationKey navKey;
        int keyCode = (int)keyData;

        // The lookup uses the full key value including modifiers, so Ctrl+Left and Left can map to
        // different actions.
        if (!keyBindings.TryGetValue(keyData, out navKey))
        {
            // The full value is compared, so Shift+Tab or Ctrl+Escape does not take this path and
            // is reported as unhandled.
            if (keyCode == (int)Keys.Tab || keyCode == (int)Keys.Escape)
            {
                // The hex panel is made active first, so SelectNextPanel always starts from the
                // hex panel. When the ASCII panel is hidden, the key is still reported as
                // unhandled.
                ActivePanel = PanelKind.PanelHex;
                if (ShowAsciiPanel)
                {
                    SelectNextPanel();
                    return true;
                }
                return false;
            }

            return false;
        }

        // A bound key is always reported as handled, whatever HandleNavigationKey does with it.
        HandleNavigationKey(navKey);
        return true;
    }
}
