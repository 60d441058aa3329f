using System;
using System.Runtime.InteropServices;

/// <summary>Keeps the NVR's status window on top of the others and without a system menu (Windows only).</summary>
public static class WindowHandleHelper
{
    private const int GwlStyle = -16;
    private const int WsSysMenu = 0x00080000;
    private static readonly IntPtr HwndTopmost = new IntPtr(-1);
    private const uint SwpNoMove = 0x0002, SwpNoSize = 0x0001, SwpFrameChanged = 0x0020;

    [DllImport("user32.dll")]
    private static extern int GetWindowLong(IntPtr hWnd, int index);

    [DllImport("user32.dll")]
    private static extern int SetWindowLong(IntPtr hWnd, int index, int value);

    [DllImport("user32.dll")]
    private static extern bool SetWindowPos(IntPtr hWnd, IntPtr insertAfter, int x, int y, int cx, int cy, uint flags);

    public static void SetupNvrWindow(IntPtr handle)
    {
        SetWindowLong(handle, GwlStyle, GetWindowLong(handle, GwlStyle) & ~WsSysMenu);
        SetWindowPos(handle, HwndTopmost, 0, 0, 0, 0, SwpNoMove | SwpNoSize | SwpFrameChanged);
    }
}
