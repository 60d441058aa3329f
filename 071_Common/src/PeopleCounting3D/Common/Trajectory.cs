using System;
using System.Windows;

namespace PeopleCounting3D.Common
{
    /// <summary>
    /// The path of one tracked person as the sensor reports it, in relative (0..1) frame points.
    /// </summary>
    [Serializable, GardalorSerializable]
    public sealed class Trajectory
    {
        public Trajectory(int index, Point[] points)
        {
            Index = index;
            Points = points;
        }

        public int Index { get; }

        public Point[] Points { get; }
    }
}
