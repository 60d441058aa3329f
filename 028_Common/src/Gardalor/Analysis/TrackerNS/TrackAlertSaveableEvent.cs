using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Analysis.TrackerNS
{
    /// <summary>
    /// A <see cref="TrackAlertEvent"/> the rules mark for the archive (one per cooldown period).
    /// </summary>
    [Serializable, GardalorSerializable]
    [Guid("8A1F3B6D-2C94-4E57-B0A8-6D5E4F3C2B19")]
    [EventSource("86C4DA90-11F3-4EF6-9420-8EAEB1D565A0")]
    [DistributeEventOnArchiveServer(true, false)]
    [EventSaveable(EventSaveMode.SaveWhenExists, "TrackingAlert", EventGenerationFrequency.NotMoreThanOncePerSecond)]
    public class TrackAlertSaveableEvent : TrackAlertEvent
    {
    }
}
