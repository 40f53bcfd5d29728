using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// The two panels of the hex view; the hex panel is the zero value.
/// </summary>
public enum PanelKind
{
    PanelHex,
    PanelAscii
}

public enum NumberBase
{
    Hexadecimal,
    Decimal
}

public enum CopyFormat
{
    [Description("Space delimited")]
    SpaceDelimited,
    [Description("Comma delimited")]
    CommaDelimited,
    [Description("Comma and space delimited")]
    CommaAndSpaceDelimited,
    [Description("Not delimited")]
    NonDelimeted,
    [Description("C byte array")]
    CByteArray,
    [Description("Visual Basic byte array")]
    VbByteArray,
    [Description("Pascal byte array")]
    PascalByteArray,
    [Description("Java byte array")]
    JavaByteArray
}

public enum DisplayMode
{
    Hex,
    Ascii
}

public enum ColumnKind
{
    Content,
    Header
}

public enum NavigationKey
{
    Up,
    Down,
    Left,
    Right,
    Home,
    End,
    PageUp,
    PageDown
}

public enum ScrollKey
{
    Up,
    Down,
    Left,
    Right,
    Top,
    Bottom,
    PageUp,
    PageDown
}

/// <summary>
/// Outcome of a dialog; the first values match DialogResult.
/// </summary>
public enum DialogOutcome
{
    None = DialogResult.None,
    OK = DialogResult.OK,
    Ok = OK,
    Cancel = DialogResult.Cancel,
    Yes = DialogResult.Yes,
    No = DialogResult.No,
    Unchanged = 100
}

public enum MessageButtons
{
    OK = MessageBoxButtons.OK,
    YesNoCancel = MessageBoxButtons.YesNoCancel,
    YesNo = MessageBoxButtons.YesNo
}

public enum MessageIcon
{
    Error = MessageBoxIcon.Error,
    Question = MessageBoxIcon.Question,
    Warning = MessageBoxIcon.Warning,
    Information = MessageBoxIcon.Information
}

public struct ByteInfo
{
    public int Offset;

    public byte Value;

    public bool IsModified;

    public bool IsHighlighted;
}

public struct NavEntry
{
    public int Position;

    public PanelKind Panel;
}

public class ChangeEventArgs : EventArgs
{
    public int Offset;

    public byte Value;

    public byte RecordedValue;
}

/// <summary>
/// A half-typed hex digit (PendingNibble) and the byte it is typed into (Index).
/// </summary>
public struct ByteSelection
{
    public int? PendingNibble;

    public int Index;
}

public class ScrollBarPair
{
    public VScrollBar Vertical;

    public HScrollBar Horizontal;
}

public class CancelArgs : EventArgs
{
    public bool Cancel;
}

public class CountEventArgs : EventArgs
{
    public uint Count;
}

public struct HighlightSource
{
}

[StructLayout(LayoutKind.Sequential)]
public struct NativeRect
{
    public int Left;

    public int Top;

    public int Right;

    public int Bottom;
}
