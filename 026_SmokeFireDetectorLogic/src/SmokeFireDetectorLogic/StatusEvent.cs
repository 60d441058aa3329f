using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace SmokeFireDetectorLogic
{
    /// <summary>The state of the detector's neural-network module, reported to the channel's overlay.</summary>
    [Serializable]
    [GardalorSerializable]
    [EventNotUseInScenarios]
    [Guid("F7124547-018A-4257-BCBD-D7012A5A5644")]
    public class StatusEvent : RawEvent
    {
    }
}
