/*
 * Each public event here has its own add and remove accessors, which keep the subscriber list in a
 * private delegate field without taking a lock. An accessor reads the field, builds a new delegate
 * with Delegate.Combine or Delegate.Remove, and publishes it with Interlocked.CompareExchange. If
 * another thread replaced the field in the meantime, the accessor retries using the newer value.
 * Every accessor in the file follows this same loop and differs only in the field and delegate
 * type it uses.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

public partial class HexViewer : System.Windows.Forms.UserControl
{
	/// <summary>Occurs when data contents have been saved</summary>
	[Description("Occurs when data contents have been saved")]
	public event EventHandler DataSaved
	{
		// Subscribing to DataSaved stores the handler in bookmarkAddedHandler, so the handlers
		// invoked from that field are the ones DataSaved subscribers receive.
		add
		{
			// Reading the field once before the loop gives CompareExchange the value to compare
			// against. Inside the loop, the value CompareExchange returns replaces this read, so
			// the field is not read again.
			EventHandler current = bookmarkAddedHandler, previous;
			do
			{
				previous = current;
				// CompareExchange writes the combined delegate only if the field still holds
				// previous, and it returns whatever the field held. For example, suppose the field
				// holds A and this thread adds C while another thread swaps in A+B. The exchange
				// then returns A+B, which differs from A, so the loop runs again and publishes
				// A+B+C instead of losing B. Combine with a null previous yields just value.
				// Adding the same handler twice puts it in the list twice.
				current = Interlocked.CompareExchange(ref bookmarkAddedHandler, (EventHandler)Delegate.Combine(previous, value), previous);
			}
			while (current != previous);
		}
		// Delegate.Remove takes out the last occurrence of value's invocation list. If value was
		// never added, it returns previous unchanged, so the exchange succeeds with the same
		// delegate and the loop ends without error.
		remove
		{
			EventHandler current = bookmarkAddedHandler, previous;
			do
			{
				previous = current;
				// When the last handler is removed, Delegate.Remove returns null, so the field
				// goes back to null rather than holding an empty delegate.
				current = Interlocked.CompareExchange(ref bookmarkAddedHandler, (EventHandler)Delegate.Remove(previous, value), previous);
			}
			while (current != previous);
		}
	}

	/// <summary>Occurs when the value of SavedState property is changed</summary>
	[Description("Occurs when the value of SavedState property is changed")]
	public event EventHandler SavedStateChanged
	{
		// SavedStateChanged keeps its subscribers in bookmarkRemovedHandler, using the same retry
		// loop as DataSaved.
		add
		{
			EventHandler current = bookmarkRemovedHandler, previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref bookmarkRemovedHandler, (EventHandler)Delegate.Combine(previous, value), previous);
			}
			while (current != previous);
		}
		remove
		{
			EventHandler current = bookmarkRemovedHandler, previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref bookmarkRemovedHandler, (EventHandler)Delegate.Remove(previous, value), previous);
			}
			while (current != previous);
		}
	}

	/// <summary>Occurs when the Undo action has been completed</summary>
	[Description("Occurs when the Undo action has been completed")]
	public event EventHandler Undone
	{
		// Undone keeps its subscribers in headerChangedHandler.
		add
		{
			EventHandler current = headerChangedHandler, previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref headerChangedHandler, (EventHandler)Delegate.Combine(previous, value), previous);
			}
			while (current != previous);
		}
		remove
		{
			EventHandler current = headerChangedHandler, previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref headerChangedHandler, (EventHandler)Delegate.Remove(previous, value), previous);
			}
			while (current != previous);
		}
	}

	/// <summary>Occurs when the Redo action has been completed</summary>
	[Description("Occurs when the Redo action has been completed")]
	public event EventHandler Redone
	{
		// Redone keeps its subscribers in redoneHandler.
		add
		{
			EventHandler current = redoneHandler, previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref redoneHandler, (EventHandler)Delegate.Combine(previous, value), previous);
			}
			while (current != previous);
		}
		remove
		{
			EventHandler current = redoneHandler, previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref redoneHandler, (EventHandler)Delegate.Remove(previous, value), previous);
			}
			while (current != previous);
		}
	}

	/// <summary>Occurs while a byte is being edited</summary>
	[Description("Occurs while a byte is being edited")]
	public event EventHandler ByteEditing
	{
		// ByteEditing and ByteEdited each have their own field, so handlers attached to one are
		// never invoked through the other's field.
		add
		{
			EventHandler current = byteEditingHandler, previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref byteEditingHandler, (EventHandler)Delegate.Combine(previous, value), previous);
			}
			while (current != previous);
		}
		remove
		{
			EventHandler current = byteEditingHandler, previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref byteEditingHandler, (EventHandler)Delegate.Remove(previous, value), previous);
			}
			while (current != previous);
		}
	}

	/// <summary>Occurs when a byte has been edited</summary>
	[Description("Occurs when a byte has been edited")]
	public event EventHandler ByteEdited
	{
		add
		{
			EventHandler current = byteEditedHandler, previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref byteEditedHandler, (EventHandler)Delegate.Combine(previous, value), previous);
			}
			while (current != previous);
		}
		remove
		{
			EventHandler current = byteEditedHandler, previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref byteEditedHandler, (EventHandler)Delegate.Remove(previous, value), previous);
			}
			while (current != previous);
		}
	}

	public event EventHandler Modified
	{
		// Modified keeps its subscribers in modifiedHandler, following the same add loop.
		add
		{
			EventHandler current = modifiedHandler, previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref modifiedHandler, (EventHandler)Delegate.Combine(previous, value), previous);
			}
			while (current != previous);
		}
		remove
		{
			EventHandler current = modifiedHandler, previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref modifiedHandler, (EventHandler)Delegate.Remove(previous, value), previous);
			}
			while (current != previous);
		}
	}

	public event EventHandler ViewChanged
	{
		// ViewChanged keeps its subscribers in exportHandler.
		add
		{
			EventHandler current = exportHandler, previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref exportHandler, (EventHandler)Delegate.Combine(previous, value), previous);
			}
			while (current != previous);
		}
		remove
		{
			EventHandler current = exportHandler, previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref exportHandler, (EventHandler)Delegate.Remove(previous, value), previous);
			}
			while (current != previous);
		}
	}

	public event EventHandler SelectionChanged2
	{
		// SelectionChanged2 keeps its subscribers in importHandler.
		add
		{
			EventHandler current = importHandler, previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref importHandler, (EventHandler)Delegate.Combine(previous, value), previous);
			}
			while (current != previous);
		}
		remove
		{
			EventHandler current = importHandler, previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref importHandler, (EventHandler)Delegate.Remove(previous, value), previous);
			}
			while (current != previous);
		}
	}

	/// <summary>Occurs when active panel is changed</summary>
	[Description("Occurs when active panel is changed")]
	public event EventHandler ActivePanelChanged
	{
		// ActivePanelChanged keeps its subscribers in activePanelChangedHandler.
		add
		{
			EventHandler current = activePanelChangedHandler, previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref activePanelChangedHandler, (EventHandler)Delegate.Combine(previous, value), previous);
			}
			while (current != previous);
		}
		remove
		{
			EventHandler current = activePanelChangedHandler, previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref activePanelChangedHandler, (EventHandler)Delegate.Remove(previous, value), previous);
			}
			while (current != previous);
		}
	}

	public event CommandEventHandler CommandExecuted
	{
		add
		{
			// This accessor works the same way, but the field and the casts use
			// CommandEventHandler instead of EventHandler. The cast is needed because
			// Delegate.Combine and Delegate.Remove return the base Delegate type, and
			// CompareExchange needs a value of the field's own type.
			CommandEventHandler current = commandExecutedHandler, previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref commandExecutedHandler, (CommandEventHandler)Delegate.Combine(previous, value), previous);
			}
			while (current != previous);
		}
		remove
		{
			CommandEventHandler current = commandExecutedHandler, previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref commandExecutedHandler, (CommandEventHandler)Delegate.Remove(previous, value), previous);
			}
			while (current != previous);
		}
	}

	public event EventHandler Activated
	{
		// Activated keeps its subscribers in activatedHandler.
		add
		{
			EventHandler current = activatedHandler, previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref activatedHandler, (EventHandler)Delegate.Combine(previous, value), previous);
			}
			while (current != previous);
		}
		remove
		{
			EventHandler current = activatedHandler, previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref activatedHandler, (EventHandler)Delegate.Remove(previous, value), previous);
			}
			while (current != previous);
		}
	}

	public event EventHandler Opened
	{
		// Opened keeps its subscribers in clearHandler.
		add
		{
			EventHandler current = clearHandler, previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref clearHandler, (EventHandler)Delegate.Combine(previous, value), previous);
			}
			while (current != previous);
		}
		remove
		{
			EventHandler current = clearHandler, previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref clearHandler, (EventHandler)Delegate.Remove(previous, value), previous);
			}
			while (current != previous);
		}
	}

	public event EventHandler Closing
	{
		// Closing keeps its subscribers in closingHandler. As with every event here, adding or
		// removing a handler never blocks; a thread only repeats the loop when it races with
		// another subscriber change on the same field.
		add
		{
			EventHandler current = closingHandler, previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref closingHandler, (EventHandler)Delegate.Combine(previous, value), previous);
			}
			while (current != previous);
		}
		remove
		{
			EventHandler current = closingHandler, previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref closingHandler, (EventHandler)Delegate.Remove(previous, value), previous);
			}
			while (current != previous);
		}
	}
}
