using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace HardHatDetection.Common.Events
{
    /// <summary>The state of the detector's module, as its settings window also asks it: 0 working, 1 the neural-network module is missing, 2 the graphics card fails.</summary>
    [Serializable]
    [GardalorSerializable]
    [EventNotUseInScenarios]
    [Guid("89BE2926-D2D4-4457-9155-34A18C39EA00")]
    public sealed class StatusEvent : RawEvent
    {
        public StatusEvent(int state)
        {
            State = state;
        }

        public int State;
    }
}
