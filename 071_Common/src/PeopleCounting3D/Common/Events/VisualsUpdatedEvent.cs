using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace PeopleCounting3D.Common.Events
{
    /// <summary>
    /// The tracked paths and object outlines the sensor sees now.
    /// </summary>
    [Serializable, GardalorSerializable]
    [Guid("69ECB55B-AA29-425E-9E2E-5F8DDD36094A")]
    public sealed class VisualsUpdatedEvent : RawEvent
    {
        public VisualsUpdatedEvent(Trajectory[] trajectories, Contour[] contours)
        {
            Trajectories = trajectories;
            Contours = contours;
        }

        public Trajectory[] Trajectories { get; }

        public Contour[] Contours { get; }
    }
}
