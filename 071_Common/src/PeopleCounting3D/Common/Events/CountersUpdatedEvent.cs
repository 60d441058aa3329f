using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace PeopleCounting3D.Common.Events
{
    /// <summary>
    /// The counts shown to viewers: the totals since the last scheduled reset.
    /// </summary>
    [Serializable, GardalorSerializable]
    [Guid("E4D52B0F-B14C-4262-AE29-170B9EE3C084")]
    public sealed class CountersUpdatedEvent : RawEvent
    {
        public CountersUpdatedEvent(long inCount, long outCount)
        {
            InCount = inCount;
            OutCount = outCount;
        }

        public long InCount { get; }

        public long OutCount { get; }
    }
}
