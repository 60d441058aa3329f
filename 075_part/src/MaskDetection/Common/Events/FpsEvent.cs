using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace MaskDetection.Common.Events
{
    /// <summary>The frame rate the mask detector keeps up with, and whether it is too low to be relied on.</summary>
    [Serializable]
    [GardalorSerializable]
    [EventNotUseInScenarios]
    [Guid("09E27A91-C7A9-47A6-AAC5-E1C15831D876")]
    public sealed class FpsEvent : RawEvent
    {
        public FpsEvent(double fps, bool isLow)
        {
            Fps = fps;
            IsLow = isLow;
        }

        public double Fps;

        public bool IsLow;
    }
}
