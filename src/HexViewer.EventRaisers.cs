using System;
using System.Windows.Forms;

public partial class HexViewer : UserControl
{
	/// <summary>
	/// Each public event stores its subscribers in a private delegate field rather than in a
	/// compiler-generated one. A handler added here runs only where that field is invoked, so
	/// renaming or sharing a field changes which notifications a subscriber receives.
	/// </summary>
	public event EventHandler DataBound
	{
		// Delegate += appends to the invocation list. Adding the same handler twice makes it run
		// twice per raise.
		add { saveHandler += value; }
		// -= removes the last matching occurrence. Removing a handler that was never added leaves
		// the list unchanged and does not throw.
		remove { saveHandler -= value; }
	}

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

	protected override void OnFontChanged(EventArgs b)
	{
        base.OnFontChanged(b);
        // Copying the delegate to a local before the null test means a handler removed on another
        // thread between the test and the call cannot cause a null invocation. Delegates are
        // immutable, so the local keeps the list as it was when copied.
        EventHandler eventHandler = caretMovedHandler;
        if (eventHandler != null)
        {
            eventHandler(this, b);
        }
	}

	/// <summary>
	/// Each raiser takes the event arguments from the caller and passes them through unchanged. A
	/// null argument reaches the handlers as null.
	/// </summary>
	protected virtual void OnSelectionChanged2(EventArgs b)
	{
        EventHandler eventHandler = dataChangedHandler;
        if (eventHandler != null)
        {
            eventHandler(this, b);
        }
    }

    protected virtual void OnItemAdded(EventArgs b)
	{
        EventHandler eventHandler = bytesPerLineChangedHandler;
        if (eventHandler != null)
        {
            eventHandler(this, b);
        }
    }

    protected virtual void OnItemRemoved(EventArgs b)
	{
        EventHandler eventHandler = fontColorRedoableChanged;
        if (eventHandler != null)
        {
            eventHandler(this, b);
        }
    }

    protected virtual void OnDataBound(EventArgs b)
	{
		EventHandler eventHandler = asciiHeaderCaptionChanged;
		if (eventHandler != null)
		{
			eventHandler(this, b);
		}
	}

	protected virtual void OnValueCommitted(EventArgs b)
	{
        EventHandler eventHandler = bytesPerRowChanged;
        if (eventHandler != null)
        {
            eventHandler(this, b);
        }
    }

    protected virtual void OnStatusUpdated(EventArgs b)
	{
		EventHandler eventHandler = modeChangedHandler;
		if (eventHandler != null)
		{
			eventHandler(this, b);
		}
	}

	protected virtual void OnErrorRaised(EventArgs b)
	{
        EventHandler eventHandler = fontChangedHandler;
        if (eventHandler != null)
        {
            eventHandler(this, b);
        }
    }

    protected virtual void OnProgressChanged(EventArgs b)
	{
		EventHandler eventHandler = showGridChanged;
		if (eventHandler != null)
		{
			eventHandler(this, b);
		}
	}

	protected virtual void OnTextEdited(EventArgs b)
	{
		EventHandler eventHandler = highlightSimilarBytesChanged;
		if (eventHandler != null)
		{
			eventHandler(this, b);
		}
	}

	/// <summary>
	/// Protected virtual raisers let a derived control add work before or after notification. An
	/// override that does not call the base method stops the subscribers from being notified.
	/// </summary>
	protected virtual void OnPageLoaded(EventArgs b)
	{
        EventHandler eventHandler = changeHandler;
        if (eventHandler != null)
        {
            eventHandler(this, b);
        }
    }

    protected virtual void OnCacheFlushed(EventArgs b)
	{
		EventHandler eventHandler = pasteHandler;
		if (eventHandler != null)
		{
			eventHandler(this, b);
		}
	}

	protected virtual void OnMenuOpened(EventArgs b)
	{
        EventHandler eventHandler = cursorMovedHandler;
        if (eventHandler != null)
        {
            eventHandler(this, b);
        }
    }

    protected virtual void OnSessionStarted(EventArgs b)
	{
        EventHandler eventHandler = scrollPositionChanged;
        if (eventHandler != null)
        {
            eventHandler(this, b);
        }
    }

    protected virtual void OnSessionEnded(EventArgs b)
	{
        EventHandler eventHandler = dataSourceChanged;
        if (eventHandler != null)
        {
            eventHandler(this, b);
        }
    }

    protected virtual void OnConnectionLost(EventArgs b)
	{
        EventHandler eventHandler = groupSizeChanged;
        if (eventHandler != null)
        {
            eventHandler(this, b);
        }
    }

    protected virtual void OnConnectionRestored(EventArgs b)
	{
        EventHandler eventHandler = editStartedHandler;
        if (eventHandler != null)
        {
            eventHandler(this, b);
        }
    }

    protected virtual void OnDocumentSaved(EventArgs b)
	{
        EventHandler eventHandler = readOnlyChanged;
        if (eventHandler != null)
        {
            eventHandler(this, b);
        }
    }

    protected virtual void OnDocumentClosed(EventArgs b)
	{
        EventHandler eventHandler = editEndedHandler;
        if (eventHandler != null)
        {
            eventHandler(this, b);
        }
    }

    protected virtual void OnRefreshed(EventArgs b)
	{
        EventHandler eventHandler = themeChanged;
        if (eventHandler != null)
        {
            eventHandler(this, b);
        }
    }

    protected virtual void OnScrolled(EventArgs b)
	{
        EventHandler eventHandler = bookmarkAddedHandler;
        if (eventHandler != null)
        {
            eventHandler(this, b);
        }
    }

    protected virtual void OnTimerTicked(EventArgs b)
	{
		EventHandler eventHandler = bookmarkRemovedHandler;
		if (eventHandler != null)
		{
			eventHandler(this, b);
		}
	}

	/// <summary>
	/// ChangeEventArgs is handed to a plain EventHandler, so handlers see it typed as EventArgs and
	/// must cast to read its members.
	/// </summary>
	protected virtual void OnRequestCompleted(ChangeEventArgs b)
	{
		EventHandler eventHandler = headerChangedHandler;
		if (eventHandler != null)
		{
			eventHandler.Invoke(this, b);
		}
	}

	protected virtual void OnLayoutSuspended(ChangeEventArgs b)
	{
        EventHandler eventHandler = redoneHandler;
        if (eventHandler != null)
        {
            eventHandler(this, b);
        }
    }

    protected virtual void OnLayoutResumed(ChangeEventArgs b)
	{
        EventHandler eventHandler = byteEditingHandler;
        if (eventHandler != null)
        {
            eventHandler(this, b);
        }
    }

    protected virtual void OnFilterApplied(ChangeEventArgs b)
	{
        EventHandler eventHandler = byteEditedHandler;
        if (eventHandler != null)
        {
            eventHandler(this, b);
        }
    }

    protected virtual void OnSearchCompleted(EventArgs b)
	{
		EventHandler eventHandler = modifiedHandler;
		if (eventHandler != null)
		{
			eventHandler(this, b);
		}
	}

	protected virtual void OnSortChanged(EventArgs b)
	{
        EventHandler eventHandler = exportHandler;
        if (eventHandler != null)
        {
            eventHandler(this, b);
        }
    }

    protected virtual void OnGroupChanged(EventArgs b)
	{
        EventHandler eventHandler = importHandler;
        if (eventHandler != null)
        {
            eventHandler(this, b);
        }
    }

    protected virtual void OnColumnResized(EventArgs b)
	{
        EventHandler eventHandler = activePanelChangedHandler;
        if (eventHandler != null)
        {
            eventHandler(this, b);
        }
    }

    /// <summary>
    /// Handlers receive the same CancelArgs instance in turn, so a value one handler sets on it is
    /// visible to later handlers and to the caller after this returns.
    /// </summary>
    protected virtual void OnNodeExpanded(CancelArgs b)
	{
		// The null-conditional call reads the field once, so it guards against concurrent removal
		// the same way as the local copy in the other raisers.
		commandExecutedHandler?.Invoke(this, b);
	}
}
