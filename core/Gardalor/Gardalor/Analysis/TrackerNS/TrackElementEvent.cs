using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Analysis.TrackerNS
{
    /// <summary>
    /// One step of a tracked object, kept in the archive's trackelement table (box now and at the next
    /// step, in 0..65000 frame units) for track searches.
    /// </summary>
    [Serializable, GardalorSerializable]
    [Guid("0B8E2D4C-6A3F-4F1B-9D57-3C2A8E1F6B04")]
    public class TrackElementEvent : RawEvent
    {
        public Guid TrackId;

        /// <summary>
        /// Ticks of the track's first step.
        /// </summary>
        public long FirstTime;

        public int X;
        public int Y;
        public int W;
        public int H;

        public int XNext;
        public int YNext;
        public int WNext;
        public int HNext;
    }
}
