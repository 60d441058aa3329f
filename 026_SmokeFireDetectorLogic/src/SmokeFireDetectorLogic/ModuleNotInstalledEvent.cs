using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace SmokeFireDetectorLogic
{
    /// <summary>Reported when the neural-network module of the detector is not installed.</summary>
    [Serializable]
    [GardalorSerializable]
    [EventNotUseInScenarios]
    [Guid("DF69AF32-B472-47B6-9D28-DD9EBBC4EB2C")]
    public sealed class ModuleNotInstalledEvent : StatusEvent
    {
    }
}
