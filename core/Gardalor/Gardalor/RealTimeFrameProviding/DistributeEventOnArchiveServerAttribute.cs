using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// Says whether an event type is sent on to the archive servers, and whether it is sent from them.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class DistributeEventOnArchiveServerAttribute : Attribute
    {
        /// <summary>
        /// Sent on to the archive servers.
        /// </summary>
        public DistributeEventOnArchiveServerAttribute()
            : this(true, false)
        {
        }

        public DistributeEventOnArchiveServerAttribute(bool toArchiveServer, bool fromArchiveServer)
        {
            ToArchiveServer = toArchiveServer;
            FromArchiveServer = fromArchiveServer;
        }

        public bool ToArchiveServer { get; }

        public bool FromArchiveServer { get; }
    }
}
