/*
 * Scales a point into whole-pixel coordinates within a size, with Y passed through Abs. For
 * example, (0,0) in a 100x100 size gives (50,50).
 */
using Gardalor;
using System.Windows;

internal static class CoordinateMapper
{
	public static System.Windows.Point ToPixelPoint(System.Windows.Point point, System.Windows.Size size)
	{
		double shiftedX = point.X + 7.0;
		double shiftedY = System.Math.Abs(point.Y - 7.0);
		double relativeX = shiftedX / 14.0;
		double relativeY = shiftedY / 14.0;
		int width = (int)(size.Width * relativeX);
		int height = (int)(size.Height * relativeY);
		return new System.Windows.Point(width, height);
	}
}
