using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;
using HardHatDetection.Common.TrajectoryStates;

namespace HardHatDetection.Common.Events
{
    /// <summary>The tracked workers' states in a frame, for the channel's overlay.</summary>
    [Serializable]
    [GardalorSerializable]
    [EventNotUseInScenarios]
    [Guid("8B9878E4-EA51-45F7-B7E3-2137B78A07AA")]
    public sealed class TrajectoryStateVisualizationEvent : RawEvent
    {
        public TrajectoryStateVisualizationEvent(List<TrajectoryState> states)
        {
            States = states;
        }

        public List<TrajectoryState> States;
    }
}
