/*
 * Exposes the control's change notifications as events. Their add and remove accessors only attach
 * or detach handlers on the class's delegate fields, and raising each event is left to whatever
 * code invokes those fields. Several events store their handlers in fields whose names differ from
 * the event's name. A subscriber to such an event is called whenever that field's delegate is
 * invoked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

public partial class HexViewer : UserControl
{
	/// <summary>
	/// The Description text is what the Windows Forms designer shows for the event in the property
	/// grid.
	/// </summary>
	[Description("Occurs when ASCII header caption is changed")]
	public event EventHandler AsciiHeaderCaptionChanged
	{
		add { asciiHeaderCaptionChanged += value; }
		remove { asciiHeaderCaptionChanged -= value; }
	}

	[Description("Occurs when the number of bytes per row property is changed")]
	public event EventHandler BytesPerRowChanged
	{
		add { bytesPerRowChanged += value; }
		remove { bytesPerRowChanged -= value; }
	}

	[Description("Occurs when Hex and Ascii section splitter width is chaged")]
	public event EventHandler SplitterWidthChanged
	{
		// Subscribers are stored in modeChangedHandler and run whenever that delegate is invoked.
		add { modeChangedHandler += value; }
		remove { modeChangedHandler -= value; }
	}

	[Description("Occurs when Hex section offset format is changed")]
	public event EventHandler OffsetFormatChanged
	{
		// Handlers go into fontChangedHandler and are called wherever that delegate is raised.
		add { fontChangedHandler += value; }
		remove { fontChangedHandler -= value; }
	}

	[Description("Occurs when ShowGrid property is changed")]
	public event EventHandler ShowGridChanged
	{
		add { showGridChanged += value; }
		remove { showGridChanged -= value; }
	}

	[Description("Occurs when HighlightSimilarBytes property is changed")]
	public event EventHandler HighlightSimilarBytesChanged
	{
		add { highlightSimilarBytesChanged += value; }
		remove { highlightSimilarBytesChanged -= value; }
	}

	[Description("Occurs when ShowHeader property is changed")]
	public event EventHandler ShowHeaderChanged
	{
		add { changeHandler += value; }
		remove { changeHandler -= value; }
	}

	/// <summary>
	/// Events without a Description attribute show no description text in the designer.
	/// </summary>
	public event EventHandler ViewStateChanged
	{
		// pasteHandler holds these subscribers. Removing one with -= detaches only the last
		// matching registration.
		add { pasteHandler += value; }
		remove { pasteHandler -= value; }
	}

	public event EventHandler StyleChanged
	{
		add { cursorMovedHandler += value; }
		remove { cursorMovedHandler -= value; }
	}

	public event EventHandler ScrollPositionChanged
	{
		add { scrollPositionChanged += value; }
		remove { scrollPositionChanged -= value; }
	}

	public event EventHandler DataSourceChanged
	{
		add { dataSourceChanged += value; }
		remove { dataSourceChanged -= value; }
	}

	public event EventHandler GroupSizeChanged
	{
		add { groupSizeChanged += value; }
		remove { groupSizeChanged -= value; }
	}

	public event EventHandler LayoutChanged
	{
		// Subscribers to this event are kept in editStartedHandler, and those to SelectionChanged3
		// are kept in editEndedHandler.
		add { editStartedHandler += value; }
		remove { editStartedHandler -= value; }
	}

	public event EventHandler SelectionChanged3
	{
		add { editEndedHandler += value; }
		remove { editEndedHandler -= value; }
	}

	public event EventHandler ThemeChanged
	{
		add { themeChanged += value; }
		remove { themeChanged -= value; }
	}
}
