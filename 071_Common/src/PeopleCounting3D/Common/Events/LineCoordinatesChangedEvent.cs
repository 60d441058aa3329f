using System;
using System.Runtime.InteropServices;
using System.Windows;
using Gardalor.RealTimeFrameProviding;

namespace PeopleCounting3D.Common.Events
{
    /// <summary>
    /// The counting line in use, in relative (0..1) frame points.
    /// </summary>
    [Serializable, GardalorSerializable]
    [Guid("C30E8301-5A72-49F3-A092-484FC2844354")]
    public sealed class LineCoordinatesChangedEvent : RawEvent
    {
        public LineCoordinatesChangedEvent(Point p1, Point p2)
        {
            P1 = p1;
            P2 = p2;
        }

        public Point P1 { get; }

        public Point P2 { get; }
    }
}
