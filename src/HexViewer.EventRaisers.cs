/*
 * Exposes public events on the hex viewer control through custom add/remove accessors that store
 * subscribers in private delegate fields, and supplies protected virtual methods that each invoke
 * one such field with the control as sender. Those fields are the only state the file touches: the
 * accessors write them, and the raisers read them at call time. A subclass can override a raiser
 * to run code before or after the handlers, or to skip them by not calling the base method.
 */
using System;
using System.Windows.Forms;

public partial class HexViewer : UserControl
{
	/// <summary>
	/// Subscribers are combined into saveHandler. Removal uses delegate subtraction, which drops
	/// the last matching occurrence and does nothing if that handler was never added.
	/// </summary>
	public event EventHandler DataBound
	{
		add { saveHandler += value; }
		remove { saveHandler -= value; }
	}

	/// <summary>
	/// Each accessor pair below works the same way, writing only the backing field named in its
	/// body, so a subscriber reaches that field and no other.
	/// </summary>
	public event EventHandler SelectionChanged
	{
		add { focusHandler += value; }
		remove { focusHandler -= value; }
	}

	public event EventHandler ValueCommitted
	{
		add { blurHandler += value; }
		remove { blurHandler -= value; }
	}

	public event EventHandler ItemAdded
	{
		add { keyDownHandler += value; }
		remove { keyDownHandler -= value; }
	}

	public event EventHandler ItemRemoved
	{
		add { keyUpHandler += value; }
		remove { keyUpHandler -= value; }
	}

	public event EventHandler StatusUpdated
	{
		add { mouseDownHandler += value; }
		remove { mouseDownHandler -= value; }
	}

	public event EventHandler ErrorRaised
	{
		add { mouseUpHandler += value; }
		remove { mouseUpHandler -= value; }
	}

	public event EventHandler ProgressChanged
	{
		add { dragHandler += value; }
		remove { dragHandler -= value; }
	}

	public event EventHandler TextEdited
	{
		add { dropHandler += value; }
		remove { dropHandler -= value; }
	}

	/// <summary>
	/// The base Control handling runs first, so the standard FontChanged event fires before
	/// caretMovedHandler subscribers get the same arguments.
	/// </summary>
	protected override void OnFontChanged(EventArgs e)
	{
        base.OnFontChanged(e);
        // Copying the field to a local before the null check means a handler removed on another
        // thread between the check and the call cannot cause a NullReferenceException; delegates
        // are immutable, so the local keeps the list as it was read.
        EventHandler eventHandler = caretMovedHandler;
        if (eventHandler != null)
        {
            // If a handler throws, later handlers in the invocation list do not run and the
            // exception propagates to whoever triggered the font change.
            eventHandler(this, e);
        }
	}

	protected virtual void OnSelectionChanged2(EventArgs e)
	{
        EventHandler eventHandler = dataChangedHandler;
        if (eventHandler != null)
        {
            eventHandler(this, e);
        }
    }

    protected virtual void OnItemAdded(EventArgs e)
	{
        EventHandler eventHandler = bytesPerLineChangedHandler;
        if (eventHandler != null)
        {
            eventHandler(this, e);
        }
    }

    protected virtual void OnItemRemoved(EventArgs e)
	{
        EventHandler eventHandler = fontColorRedoableChanged;
        if (eventHandler != null)
        {
            eventHandler(this, e);
        }
    }

    /// <summary>
    /// With no subscribers in asciiHeaderCaptionChanged, the method returns without doing anything.
    /// </summary>
    protected virtual void OnDataBound(EventArgs e)
	{
		EventHandler eventHandler = asciiHeaderCaptionChanged;
		if (eventHandler != null)
		{
			eventHandler(this, e);
		}
	}

	protected virtual void OnValueCommitted(EventArgs e)
	{
        EventHandler eventHandler = bytesPerRowChanged;
        if (eventHandler != null)
        {
            eventHandler(this, e);
        }
    }

    protected virtual void OnStatusUpdated(EventArgs e)
	{
		EventHandler eventHandler = modeChangedHandler;
		if (eventHandler != null)
		{
			eventHandler(this, e);
		}
	}

	protected virtual void OnErrorRaised(EventArgs e)
	{
        EventHandler eventHandler = fontChangedHandler;
        if (eventHandler != null)
        {
            eventHandler(this, e);
        }
    }

    protected virtual void OnProgressChanged(EventArgs e)
	{
		EventHandler eventHandler = showGridChanged;
		if (eventHandler != null)
		{
			eventHandler(this, e);
		}
	}

	protected virtual void OnTextEdited(EventArgs e)
	{
		EventHandler eventHandler = highlightSimilarBytesChanged;
		if (eventHandler != null)
		{
			eventHandler(this, e);
		}
	}

	protected virtual void OnPageLoaded(EventArgs e)
	{
        EventHandler eventHandler = changeHandler;
        if (eventHandler != null)
        {
            eventHandler(this, e);
        }
    }

    protected virtual void OnCacheFlushed(EventArgs e)
	{
		EventHandler eventHandler = pasteHandler;
		if (eventHandler != null)
		{
			eventHandler(this, e);
		}
	}

	protected virtual void OnMenuOpened(EventArgs e)
	{
        EventHandler eventHandler = cursorMovedHandler;
        if (eventHandler != null)
        {
            eventHandler(this, e);
        }
    }

    /// <summary>
    /// The caller's e is passed through unchanged, so every subscriber in the list sees the same
    /// instance.
    /// </summary>
    protected virtual void OnSessionStarted(EventArgs e)
	{
        EventHandler eventHandler = scrollPositionChanged;
        if (eventHandler != null)
        {
            eventHandler(this, e);
        }
    }

    protected virtual void OnSessionEnded(EventArgs e)
	{
        EventHandler eventHandler = dataSourceChanged;
        if (eventHandler != null)
        {
            eventHandler(this, e);
        }
    }

    protected virtual void OnConnectionLost(EventArgs e)
	{
        EventHandler eventHandler = groupSizeChanged;
        if (eventHandler != null)
        {
            eventHandler(this, e);
        }
    }

    protected virtual void OnConnectionRestored(EventArgs e)
	{
        EventHandler eventHandler = editStartedHandler;
        if (eventHandler != null)
        {
            eventHandler(this, e);
        }
    }

    protected virtual void OnDocumentSaved(EventArgs e)
	{
        EventHandler eventHandler = readOnlyChanged;
        if (eventHandler != null)
        {
            eventHandler(this, e);
        }
    }

    protected virtual void OnDocumentClosed(EventArgs e)
	{
        EventHandler eventHandler = editEndedHandler;
        if (eventHandler != null)
        {
            eventHandler(this, e);
        }
    }

    /// <summary>
    /// An override that skips the base call leaves themeChanged subscribers unnotified.
    /// </summary>
    protected virtual void OnRefreshed(EventArgs e)
	{
        EventHandler eventHandler = themeChanged;
        if (eventHandler != null)
        {
            eventHandler(this, e);
        }
    }

    protected virtual void OnScrolled(EventArgs e)
	{
        EventHandler eventHandler = bookmarkAddedHandler;
        if (eventHandler != null)
        {
            eventHandler(this, e);
        }
    }

    protected virtual void OnTimerTicked(EventArgs e)
	{
		EventHandler eventHandler = bookmarkRemovedHandler;
		if (eventHandler != null)
		{
			eventHandler(this, e);
		}
	}

	/// <summary>
	/// ChangeEventArgs is handed to an EventHandler, so it must derive from EventArgs; handlers
	/// receive it typed as EventArgs and must cast to read its own members. Invoke here is the same
	/// call the other raisers make with delegate syntax.
	/// </summary>
	protected virtual void OnRequestCompleted(ChangeEventArgs e)
	{
		EventHandler eventHandler = headerChangedHandler;
		if (eventHandler != null)
		{
			eventHandler.Invoke(this, e);
		}
	}

	/// <summary>
	/// Like OnRequestCompleted, this takes ChangeEventArgs, and redoneHandler subscribers must cast
	/// e to use it.
	/// </summary>
	protected virtual void OnLayoutSuspended(ChangeEventArgs e)
	{
        EventHandler eventHandler = redoneHandler;
        if (eventHandler != null)
        {
            eventHandler(this, e);
        }
    }

    protected virtual void OnLayoutResumed(ChangeEventArgs e)
	{
        EventHandler eventHandler = byteEditingHandler;
        if (eventHandler != null)
        {
            eventHandler(this, e);
        }
    }

    protected virtual void OnFilterApplied(ChangeEventArgs e)
	{
        EventHandler eventHandler = byteEditedHandler;
        if (eventHandler != null)
        {
            eventHandler(this, e);
        }
    }

    /// <summary>
    /// Handlers run synchronously on the calling thread, so a raiser called from the UI thread
    /// holds up painting and input until every subscriber returns.
    /// </summary>
    protected virtual void OnSearchCompleted(EventArgs e)
	{
		EventHandler eventHandler = modifiedHandler;
		if (eventHandler != null)
		{
			eventHandler(this, e);
		}
	}

	protected virtual void OnSortChanged(EventArgs e)
	{
        EventHandler eventHandler = exportHandler;
        if (eventHandler != null)
        {
            eventHandler(this, e);
        }
    }

    protected virtual void OnGroupChanged(EventArgs e)
	{
        EventHandler eventHandler = importHandler;
        if (eventHandler != null)
        {
            eventHandler(this, e);
        }
    }

    protected virtual void OnColumnResized(EventArgs e)
	{
        EventHandler eventHandler = activePanelChangedHandler;
        if (eventHandler != null)
        {
            eventHandler(this, e);
        }
    }

    /// <summary>
    /// The null-conditional call reads commandExecutedHandler once, giving the same protection as
    /// the local copy in the other raisers. Any value a handler writes into e stays visible to the
    /// caller that passed it in, since this method only forwards it.
    /// </summary>
    protected virtual void OnNodeExpanded(CancelArgs e)
	{
		commandExecutedHandler?.Invoke(this, e);
	}
}
