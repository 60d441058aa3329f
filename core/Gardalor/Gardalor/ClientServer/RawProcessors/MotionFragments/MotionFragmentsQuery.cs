using System;
using System.Collections.Generic;

namespace Gardalor.ClientServer.RawProcessors.MotionFragments
{
    /// <summary>
    /// The parameters of a motion fragments request: the cameras and time range (UTC), at most how
    /// many fragments, the gap in seconds across which parts are merged, or the server to ask
    /// instead.
    /// </summary>
    public class MotionFragmentsQuery
    {
        public List<Guid> CamerasIds { get; set; } = new List<Guid>();

        public DateTime FromTimeUtc { get; set; } = DateTime.MinValue;

        public DateTime ToTimeUtc { get; set; } = DateTime.MaxValue;

        public int Limit { get; set; } = 1000;

        public int MergeToleranceSec { get; set; }

        public ServerUrls RedirectServerUrls { get; set; }
    }
}
