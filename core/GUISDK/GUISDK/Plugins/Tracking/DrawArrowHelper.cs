using System;
using System.Windows;

namespace GUISDK.Plugins.Tracking
{
    /// <summary>
    /// The arrow drawn beside a counting line to show a crossing direction.
    /// </summary>
    public static class DrawArrowHelper
    {
        private const double ArrowLength = 30;
        private const double HeadLength = 10;

        /// <summary>
        /// The arrow for the line (x1,y1)-(x2,y2), square to it from its middle; first picks the side.
        /// Gives the three strokes: shaft (p11-p12) and the two sides of the head (p21-p22, p13-p23).
        /// </summary>
        public static void GetArrowCrd(bool first, double x1, double y1, double x2, double y2,
            ref Point p11, ref Point p12, ref Point p21, ref Point p22, ref Point p13, ref Point p23)
        {
            double dx = x2 - x1;
            double dy = y2 - y1;
            double length = Math.Sqrt(dx * dx + dy * dy);
            if (length < double.Epsilon)
            {
                p11 = p12 = p21 = p22 = p13 = p23 = new Point(x1, y1);
                return;
            }

            // Unit normal of the line, to the chosen side.
            double sign = first ? 1 : -1;
            double nx = -dy / length * sign;
            double ny = dx / length * sign;
            var middle = new Point((x1 + x2) / 2, (y1 + y2) / 2);

            p11 = middle;
            p12 = new Point(middle.X + nx * ArrowLength, middle.Y + ny * ArrowLength);

            // The head's sides run back from the tip, half a head length to each side of the shaft.
            double ux = dx / length;
            double uy = dy / length;
            var back = new Point(p12.X - nx * HeadLength, p12.Y - ny * HeadLength);
            p21 = p12;
            p22 = new Point(back.X + ux * HeadLength / 2, back.Y + uy * HeadLength / 2);
            p13 = p12;
            p23 = new Point(back.X - ux * HeadLength / 2, back.Y - uy * HeadLength / 2);
        }
    }
}
