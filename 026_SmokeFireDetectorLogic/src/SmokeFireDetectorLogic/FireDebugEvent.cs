using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace SmokeFireDetectorLogic
{
    /// <summary>The detector's debug output for the channel's overlay.</summary>
    [Serializable]
    [GardalorSerializable]
    [EventNotUseInScenarios]
    [Guid("2812FAC4-7118-4088-94E2-93683613A51E")]
    public sealed class FireDebugEvent : RawEvent
    {
        public FireDebugEvent(string debugString)
        {
            DebugString = debugString;
        }

        public string DebugString;
    }
}
