using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace SmokeFireDetectorLogic
{
    /// <summary>Reported when the graphics card the detector was set to use does not work.</summary>
    [Serializable]
    [GardalorSerializable]
    [EventNotUseInScenarios]
    [Guid("32A56A3C-6585-4CAE-839F-1CFB7BA1345C")]
    public sealed class GpuNotWorkingEvent : StatusEvent
    {
    }
}
