using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using Gardalor.Events;
using Gardalor.RealTimeFrameProviding;

namespace MaskDetection.Common
{
    /// <summary>A tracked face's path (face centres, in fractions of the frame) for the overlay's debug view.</summary>
    [Serializable]
    [GardalorSerializable]
    [EventNotUseInScenarios]
    [Guid("CAF2572F-163C-41EC-9537-9CA2F32558A8")]
    public sealed class MaskDetectionDebugTrajEvent : RawEvent
    {
        public MaskDetectionDebugTrajEvent(List<Point> trajectory)
        {
            Trajectory = trajectory;
        }

        public List<Point> Trajectory;
    }
}
