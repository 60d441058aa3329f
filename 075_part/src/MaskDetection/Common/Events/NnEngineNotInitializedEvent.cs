using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace MaskDetection.Common.Events
{
    /// <summary>Reported when the neural-network engine of the mask detector failed to start.</summary>
    [Serializable]
    [GardalorSerializable]
    [EventNotUseInScenarios]
    [Guid("E815886B-62CD-46D4-B4B7-ADAA63F85FEE")]
    public sealed class NnEngineNotInitializedEvent : RawEvent
    {
    }
}
