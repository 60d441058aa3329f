using System;
using System.Windows;

namespace PeopleCounting3D.Common
{
    /// <summary>
    /// The outline of one object the sensor sees, in relative (0..1) frame points.
    /// </summary>
    [Serializable, GardalorSerializable]
    public sealed class Contour
    {
        public Contour(Point[] points)
        {
            Points = points;
        }

        public Point[] Points { get; }
    }
}
