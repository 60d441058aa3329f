/*
 * Computes an arrow through the midpoint of segment p1-p2 and perpendicular to it, with wing
 * points at both ends. The arrow's length scales with panel height, and a zero-length segment
 * leaves all six points at (0,0).
 */
using System;
using System.Windows;

namespace PeopleCounting3D.Client
{
	internal static class DrawingUtils
	{
		public static void GetArrowCoordinates(
			double arrowHeadAngle,
			Size panelSize,
			Point p1,
			Point p2,
			out Point arrowBottom, out Point arrowTop, out Point arrowHead1, out Point arrowHead2, out Point arrowHead3, out Point arrowHead4)
		{
			arrowBottom = new Point();
			arrowTop = new Point();
			arrowHead1 = new Point();
			arrowHead2 = new Point();
			arrowHead3 = new Point();
			arrowHead4 = new Point();

			var center = new Point((p1.X + p2.X) / 2, (p1.Y + p2.Y) / 2);
			double dist = Math.Sqrt(Math.Pow(p1.X - center.X, 2) + Math.Pow(p1.Y - center.Y, 2));
			if (dist.Equals(0))
				return;

			// (nx, ny) is the unit normal, p1-center turned 90 degrees. For p1 (0,0) and p2
			// (100,0), dist is 50 and the normal is (0,-1), so arrowTop lies above the line on
			// screen.
			double nx = -(p1.Y - center.Y) / dist;
			double ny = (p1.X - center.X) / dist;

			// Half-length is height/12: a 600-pixel panel gives 50, so the arrow is 100 long with
			// wings 25 long.
			double arrowSize = panelSize.Height / 12;
			double armor = arrowSize / 2;
			arrowTop = new Point(center.X + nx * arrowSize, center.Y + ny * arrowSize);
			arrowBottom = new Point(center.X - nx * arrowSize, center.Y - ny * arrowSize);
			double tk = (arrowTop.X - arrowBottom.X) / (arrowSize * 2);
			// tk is the body's cosine, and the sign of dy picks the full-circle angle. A body of
			// (0,-100) gives tk 0 and an angle of 3π/2.
			double angle = arrowTop.Y - arrowBottom.Y >= 0
				? Math.Acos(tk)
				: 2 * Math.PI - Math.Acos(tk);

			double forwardAngle1 = angle + arrowHeadAngle;
			arrowHead1.X = arrowTop.X - armor * Math.Cos(forwardAngle1);
			arrowHead1.Y = arrowTop.Y - armor * Math.Sin(forwardAngle1);

			arrowHead3.X = arrowBottom.X + armor * Math.Cos(forwardAngle1);
			arrowHead3.Y = arrowBottom.Y + armor * Math.Sin(forwardAngle1);

			double forwardAngle2 = angle - arrowHeadAngle;

			arrowHead2.X = arrowTop.X - armor * Math.Cos(forwardAngle2);
			arrowHead2.Y = arrowTop.Y - armor * Math.Sin(forwardAngle2);

			arrowHead4.X = arrowBottom.X + armor * Math.Cos(forwardAngle2);
			arrowHead4.Y = arrowBottom.Y + armor * Math.Sin(forwardAngle2);
		}
	}
}
