using System;
using System.Runtime.InteropServices;
using CommonTools.Algorithms.Tracking;
using Gardalor.Analysis.VideoAnalysts;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Analysis.TrackerNS
{
    /// <summary>
    /// An alert zone of a channel fired for a tracked object: which zone, which trajectory, when and
    /// where the object was. The box is kept in 0..65000 frame units (the *Lib fields); the *Iface
    /// properties give it as fractions of the frame for drawing.
    /// </summary>
    [Serializable, GardalorSerializable]
    [Guid("C4E5A0B1-7F26-4D38-8B9E-1A2D3C4B5E6F")]
    [EventSource("86C4DA90-11F3-4EF6-9420-8EAEB1D565A0")]
    [DistributeEventOnArchiveServer(true, false)]
    public class TrackAlertEvent : RawEvent
    {
        private const double LibScale = 65000;

        public Guid AlertID;

        [EventFieldSaveableOrScenariesUsable(0)]
        public Guid AlertZoneID;

        [EventFieldSaveableOrScenariesUsable(1)]
        public Guid TrajectoryId;

        public AlertZone AlertSettings;

        public AlertZoneType AlertType;

        /// <summary>
        /// Ticks of the trajectory node that fired the alert.
        /// </summary>
        public long AlertTime;

        [EventFieldSaveableOrScenariesUsable(2)]
        public DetectionClasses DetectionClass;

        public int DetectionSubClass;

        public ushort XLib;
        public ushort YLib;
        public ushort WLib;
        public ushort HLib;

        public double XIface => XLib / LibScale;
        public double YIface => YLib / LibScale;
        public double WIface => WLib / LibScale;
        public double HIface => HLib / LibScale;
    }
}
