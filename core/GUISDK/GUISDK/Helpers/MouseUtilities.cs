using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;

namespace GUISDK.Helpers
{
    /// <summary>
    /// The mouse position over a control, read from the system cursor so that it is right during a
    /// drag and drop too (WPF's own mouse position is not updated then).
    /// </summary>
    public static class MouseUtilities
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct Win32Point
        {
            public int X;
            public int Y;
        }

        [DllImport("user32.dll")]
        private static extern bool GetCursorPos(ref Win32Point point);

        public static Point GetMousePosition(Visual relativeTo)
        {
            var mouse = new Win32Point();
            GetCursorPos(ref mouse);
            return relativeTo.PointFromScreen(new Point(mouse.X, mouse.Y));
        }
    }
}
