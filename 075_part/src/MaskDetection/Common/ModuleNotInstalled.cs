using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace MaskDetection.Common
{
    /// <summary>Reported when the neural-network module the mask detector runs on is not installed.</summary>
    [Serializable]
    [GardalorSerializable]
    [EventNotUseInScenarios]
    [Guid("720995E7-45C1-4F7E-B246-E920D17239C7")]
    public sealed class ModuleNotInstalled : RawEvent
    {
    }
}
