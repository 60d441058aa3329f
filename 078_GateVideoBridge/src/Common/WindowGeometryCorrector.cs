using System;
using System.Drawing;
using Gate.Common;

namespace Gate.VideoBridge.Common
{
    /// <summary>
    /// The Observer places windows in screen pixels; the bridge's windows are placed in device-independent
    /// units (1/96 inch): the geometry is scaled by the screen's resolution.
    /// </summary>
    public class WindowGeometryCorrector
    {
        public WindowGeometry GetAccurateWindowGeometry(WindowGeometry geometry)
        {
            double scale;
            using (Graphics screen = Graphics.FromHwnd(IntPtr.Zero))
            {
                scale = 96.0 / screen.DpiX;
            }

            return new WindowGeometry(geometry.Top * scale, geometry.Left * scale, geometry.Width * scale, geometry.Height * scale);
        }
    }
}
