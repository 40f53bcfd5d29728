/*
 * Declares user32 imports for keyboard state, key-to-character translation, the caret and window
 * activation. MapVirtualKey and ToUnicode work on a key state array filled by GetKeyboardState and
 * a layout from GetKeyboardLayout.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// Keyboard and caret functions of user32.
/// </summary>
internal static class NativeKeyboard
{
    internal enum MapType : uint
    {
        /// <summary>
        /// Asks MapVirtualKey to turn a virtual-key code into a scan code.
        /// </summary>
        MAPVK_VK_TO_VSC = 0
    }

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool GetKeyboardState(byte[] lpKeyState);

    [DllImport("user32.dll")]
    internal static extern uint MapVirtualKey(uint uCode, MapType uMapType);

    /// <summary>
    /// SizeParamIndex 4 ties the output buffer's size to cchBuff, so the StringBuilder capacity
    /// must be at least cchBuff.
    /// </summary>
    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    internal static extern int ToUnicode(uint wVirtKey, uint wScanCode, byte[] lpKeyState, [Out, MarshalAs(UnmanagedType.LPWStr, SizeParamIndex = 4)] StringBuilder pwszBuff, int cchBuff, uint wFlags, IntPtr dwhkl);

    [DllImport("user32.dll")]
    internal static extern IntPtr GetKeyboardLayout(uint idThread);

    [DllImport("user32.dll")]
    internal static extern bool CreateCaret(IntPtr hWnd, IntPtr hBitmap, int nWidth, int nHeight);

    [DllImport("user32.dll")]
    internal static extern bool SetCaretPos(int x, int y);

    [DllImport("user32.dll")]
    internal static extern bool ShowCaret(IntPtr hWnd);
}

internal static class WindowNativeMethods
{
    /// <summary>
    /// Binds the name ActivateWindow to the SwitchToThisWindow export.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SwitchToThisWindow")]
    internal static extern void ActivateWindow(IntPtr hWnd, bool fAltTab);
}
