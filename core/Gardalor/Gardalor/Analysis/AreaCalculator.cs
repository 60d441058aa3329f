using System.Windows;

namespace Gardalor.Analysis
{
    public static class AreaCalculator
    {
        /// <summary>
        /// Width times height; 0 for an empty rectangle.
        /// </summary>
        public static double GetSquare(Rect rect)
        {
            return rect.IsEmpty ? 0 : rect.Width * rect.Height;
        }
    }
}
