using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace AutoVPRSPlugin
{
    /// <summary>
    /// The barrier of a channel was told to close (by hand or after the car passed); Comment says why.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    [Guid("7D5E0D96-5939-4602-9B30-7F028DF6872B")]
    [EventSource("B102C212-4E53-3BA0-83A3-E761274BCBA9")]
    [EventSource("5E779E1C-6AC9-4561-A004-1F4B11760B31")]
    [EventSaveable(EventSaveMode.All, "CmdDownBarrier", EventGenerationFrequency.OnceInSecond)]
    [EventLocalizedName("AutoVPRSPlugin.Messages.CloseBarrier")]
    [EventTreePath("EventTree.Analysers", "EventTree.AutoVPRSPlugin")]
    public class CmdDownBarrierEvent : RawEvent
    {
    }
}
