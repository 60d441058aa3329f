using System;

namespace Gardalor.ClientServer.RawProcessors.MotionFragments
{
    /// <summary>
    /// A stretch of time in which a camera saw motion.
    /// </summary>
    public class MotionFragment
    {
        public MotionFragment(Guid cameraId, DateTime fromTimeUtc, DateTime toTimeUtc)
        {
            CameraId = cameraId;
            FromTimeUtc = fromTimeUtc;
            ToTimeUtc = toTimeUtc;
        }

        public Guid CameraId { get; }

        public DateTime FromTimeUtc { get; }

        public DateTime ToTimeUtc { get; set; }
    }
}
