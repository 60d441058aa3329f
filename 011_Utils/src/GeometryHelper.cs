using System;
using System.Collections.Generic;
using System.Windows;

/// <summary>
/// Plane geometry of the alert rules, in frame-relative coordinates.
/// </summary>
internal static class GeometryHelper
{
	/// <summary>
	/// 0 when the step from <paramref name="from"/> to <paramref name="to"/> does not cross the line
	/// <paramref name="p1"/>-<paramref name="p2"/> (or runs along it); otherwise 1 or -1 by the side it
	/// crosses from, with the same sign convention as the archive's track search (direction 1 there).
	/// </summary>
	public static int DoLinesCrossWithDirection(Point from, Point to, Point p1, Point p2)
	{
		double z = (to.Y - from.Y) * (p2.X - p1.X) - (to.X - from.X) * (p2.Y - p1.Y);
		if (z == 0)
			return 0;

		double ca = (to.X - from.X) * (p1.Y - from.Y) - (to.Y - from.Y) * (p1.X - from.X);
		double cb = (p2.X - p1.X) * (p1.Y - from.Y) - (p2.Y - p1.Y) * (p1.X - from.X);
		double ua = ca / z;
		double ub = cb / z;
		if (ua < 0 || ua > 1 || ub < 0 || ub > 1)
			return 0;

		return z < 0 ? 1 : -1;
	}

	/// <summary>
	/// Even-odd test of the point against the polygon given by its corners.
	/// </summary>
	public static bool IsPointInPolygon(Point point, IList<Point> polygon)
	{
		bool inside = false;
		for (int i = 0, j = polygon.Count - 1; i < polygon.Count; j = i++)
		{
			if ((polygon[i].Y > point.Y) != (polygon[j].Y > point.Y)
			    && point.X < (polygon[j].X - polygon[i].X) * (point.Y - polygon[i].Y) / (polygon[j].Y - polygon[i].Y) + polygon[i].X)
			{
				inside = !inside;
			}
		}

		return inside;
	}
}
