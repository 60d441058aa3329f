using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using CommonTools.Algorithms.Tracking;

namespace Tracking.Client
{
    /// <summary>
    /// From frame-relative coordinates (0..1) to the overlay's pixels, and the pens of the alert zones.
    /// </summary>
    internal static class GeometryHelper
    {
        private static readonly Pen ZoneOuterPen = Frozen(new Pen(Brushes.Black, 4));
        private static readonly Pen ZoneInnerPen = Frozen(new Pen(Brushes.LightGreen, 2));
        private static readonly Pen SelectedZoneInnerPen = Frozen(new Pen(Brushes.Red, 2));

        public static Point ToAbsolute(Point relative, double panelWidth, double panelHeight)
        {
            return new Point(relative.X * panelWidth, relative.Y * panelHeight);
        }

        public static Point GetAbsCenter(TrajectoryNode node, double panelWidth, double panelHeight)
        {
            return ToAbsolute(node.ObjPoint, panelWidth, panelHeight);
        }

        public static Rect GetRect(TrajectoryNode node, double panelWidth, double panelHeight)
        {
            Rect rect = node.ObjRect;
            return new Rect(rect.X * panelWidth, rect.Y * panelHeight, rect.Width * panelWidth, rect.Height * panelHeight);
        }

        /// <summary>
        /// A zone is stroked twice: a wide dark outer pen, then a thin inner one, red while the zone alerts.
        /// </summary>
        public static Pen GetZonePen(bool isSelected, bool isOuter)
        {
            if (isOuter)
                return ZoneOuterPen;
            return isSelected ? SelectedZoneInnerPen : ZoneInnerPen;
        }

        /// <summary>
        /// Puts the newly resolved trajectory in place of the one with its id, or adds it.
        /// </summary>
        public static void UpdateTrajectoriesNodes(Trajectory trajectory, List<Trajectory> trajectories)
        {
            int index = trajectories.FindIndex(known => known.Id == trajectory.Id);
            if (index >= 0)
                trajectories[index] = trajectory;
            else
                trajectories.Add(trajectory);
        }

        private static Pen Frozen(Pen pen)
        {
            pen.Freeze();
            return pen;
        }
    }
}
