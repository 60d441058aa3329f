using System.Windows;

namespace Gardalor.Config
{
    /// <summary>
    /// What a camera on a plan sees, as a quadrangle in the plan's pixels, and whether it is shown. A
    /// field of view whose corners are all unset (0, 0) has not been drawn yet.
    /// </summary>
    public class CameraFieldOfView
    {
        public bool IsVisible { get; set; } = true;

        public Point TopLeftPoint { get; set; }

        public Point TopRightPoint { get; set; }

        public Point BottomRightPoint { get; set; }

        public Point BottomLeftPoint { get; set; }
    }
}
