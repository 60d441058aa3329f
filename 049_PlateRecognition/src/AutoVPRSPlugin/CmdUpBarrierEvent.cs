using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace AutoVPRSPlugin
{
    /// <summary>
    /// The barrier of a channel was told to open (by hand or for a recognized car); Comment says why.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    [Guid("1DEBD425-33BA-4E4E-84CD-A7569AAAA355")]
    [EventSource("B102C212-4E53-3BA0-83A3-E761274BCBA9")]
    [EventSource("5E779E1C-6AC9-4561-A004-1F4B11760B31")]
    [EventSaveable(EventSaveMode.All, "CmdUpBarrier", EventGenerationFrequency.OnceInSecond)]
    [EventLocalizedName("AutoVPRSPlugin.Messages.OpenBarrier")]
    [EventTreePath("EventTree.Analysers", "EventTree.AutoVPRSPlugin")]
    public class CmdUpBarrierEvent : RawEvent
    {
    }
}
