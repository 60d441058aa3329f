using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Analysis.TrackerNS
{
    /// <summary>
    /// The running totals of a people counter on a channel: how many went in and how many went out.
    /// The analyst saves it on each change and reads the latest back at start.
    /// </summary>
    [Serializable, GardalorSerializable]
    [Guid("4A5C6F1E-2B7D-4E0A-9C3B-8F1D2E6A7B90")]
    [EventSaveable(EventSaveMode.Always, "PeopleCounting", EventGenerationFrequency.Often)]
    public class PeopleCountingEvent : RawEvent
    {
        [EventFieldSaveableOrScenariesUsable(0)]
        public long InCount;

        [EventFieldSaveableOrScenariesUsable(1)]
        public long OutCount;
    }
}
