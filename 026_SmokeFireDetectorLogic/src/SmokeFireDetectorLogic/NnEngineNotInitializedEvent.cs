using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace SmokeFireDetectorLogic
{
    /// <summary>Reported when the neural-network engine failed to start.</summary>
    [Serializable]
    [GardalorSerializable]
    [EventNotUseInScenarios]
    [Guid("69B1FCCD-56DC-4AE3-BC96-8F784E2CEF6D")]
    public sealed class NnEngineNotInitializedEvent : StatusEvent
    {
    }
}
