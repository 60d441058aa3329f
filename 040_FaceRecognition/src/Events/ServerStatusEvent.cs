/*
 * Defines a family of status events that share one flag, ErrorOccurred, which each subclass's
 * constructor fixes. NnEngineNotInitializedEvent, NnEngineInitializeFailedEvent,
 * FdbLoadErrorEvent, LowFpsWarningEvent and GpuNotWorkingEvent pass true; the other five
 * subclasses pass false. CacheLoadingEvent also carries a progress number, and LowFpsWarningEvent
 * carries a frame rate. ServerCacheLoaded is outside the family because it derives from RawEvent
 * directly.
 */
using Gardalor.RealTimeFrameProviding;
using System;

namespace FaceRecognition.Events
{
    [Serializable]
    [GardalorSerializable]
    public abstract class ServerStatusEvent : RawEvent
    {
        /// <summary>
        /// Set only through the protected constructor, so each subclass decides the value once, and
        /// the readonly field keeps it from changing afterwards.
        /// </summary>
        private readonly bool _errorOccurred;

        public bool ErrorOccurred => _errorOccurred;

        protected ServerStatusEvent(bool errorOccurred)
        {
            _errorOccurred = errorOccurred;
        }
    }

    /// <summary>
    /// This class and four others carry DistributeEventOnArchiveServer(true, false);
    /// CacheLoadedEvent, CacheLoadingEvent, FdbLoadErrorEvent, FdbLoadErrorFixedEvent and
    /// LowFpsWarningEvent do not.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    [DistributeEventOnArchiveServer(true, false)]
    [System.Runtime.InteropServices.Guid("E97CAE89-CAAB-4D30-A656-33C1E64645F8")]
    public class NnEngineNotInitializedEvent : ServerStatusEvent
    {
        public NnEngineNotInitializedEvent() : base(true)
        {
        }
    }

    [Serializable]
    [GardalorSerializable]
    [DistributeEventOnArchiveServer(true, false)]
    [System.Runtime.InteropServices.Guid("D6950428-BDE4-4324-B71E-5113CD324939")]
    public class NnEngineInitializedEvent : ServerStatusEvent
    {
        public NnEngineInitializedEvent() : base(false)
        {
        }
    }

    [Serializable]
    [GardalorSerializable]
    [DistributeEventOnArchiveServer(true, false)]
    [System.Runtime.InteropServices.Guid("2AAFD0F3-339A-46B5-9A15-6FA742416999")]
    public class NnEngineInitializingEvent : ServerStatusEvent
    {
        public NnEngineInitializingEvent() : base(false)
        {
        }
    }

    [Serializable]
    [GardalorSerializable]
    [System.Runtime.InteropServices.Guid("7004D7C3-0641-4582-B7EA-062067A3D740")]
    public class CacheLoadedEvent : ServerStatusEvent
    {
        public CacheLoadedEvent() : base(false)
        {
        }
    }

    [Serializable]
    [GardalorSerializable]
    [System.Runtime.InteropServices.Guid("3F580957-CE6A-4ED2-B076-B300D4D1664F")]
    public class CacheLoadingEvent : ServerStatusEvent
    {
        /// <summary>
        /// Holds the progress value exactly as the caller passed it; this class does not check or
        /// clamp its range.
        /// </summary>
        private readonly double _progress;
        public double Progress => _progress;

        public CacheLoadingEvent(double progress) : base(false)
        {
            _progress = progress;
        }
    }

    [Serializable]
    [GardalorSerializable]
    [DistributeEventOnArchiveServer(true, false)]
    [System.Runtime.InteropServices.Guid("0960C339-05A8-4451-A78A-57E34441F14C")]
    public class NnEngineInitializeFailedEvent : ServerStatusEvent
    {
        public NnEngineInitializeFailedEvent() : base(true)
        {
        }
    }

    [Serializable]
    [GardalorSerializable]
    [System.Runtime.InteropServices.Guid("1AC6DD27-64C7-4D99-B177-8463D8172361")]
    public class FdbLoadErrorEvent : ServerStatusEvent
    {
        public FdbLoadErrorEvent() : base(true)
        {
        }
    }

    [Serializable]
    [GardalorSerializable]
    [System.Runtime.InteropServices.Guid("E5747DB2-5408-43F0-9444-9564CF48D137")]
    public class FdbLoadErrorFixedEvent : ServerStatusEvent
    {
        /// <summary>
        /// This one passes false to the base constructor, so ErrorOccurred is false for it.
        /// </summary>
        public FdbLoadErrorFixedEvent() : base(false)
        {
        }
    }

    [Serializable]
    [GardalorSerializable]
    [System.Runtime.InteropServices.Guid("851E3D79-0820-4C06-A576-CDDA818BC42A")]
    public class LowFpsWarningEvent : ServerStatusEvent
    {
        private readonly double _fps;

        public double Fps => _fps;

        /// <summary>
        /// A low frame rate counts as an error, and the measured rate travels with the event.
        /// </summary>
        public LowFpsWarningEvent(double fps) : base(true)
        {
            _fps = fps;
        }
    }

    [Serializable]
    [GardalorSerializable]
    [DistributeEventOnArchiveServer(true, false)]
    [System.Runtime.InteropServices.Guid("94AB04C0-14B3-49BA-B240-4DD41635ED31")]
    public class GpuNotWorkingEvent : ServerStatusEvent
    {
        public GpuNotWorkingEvent() : base(true)
        {
        }
    }

    /// <summary>
    /// Despite its name resembling CacheLoadedEvent, this is a plain RawEvent with no members, so
    /// it has no ErrorOccurred and a type check for ServerStatusEvent does not match it.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    [System.Runtime.InteropServices.Guid("41BB1825-72F4-4F23-8B9F-1EE664AF92E1")]
    public class ServerCacheLoaded : RawEvent
    {

    }
}
