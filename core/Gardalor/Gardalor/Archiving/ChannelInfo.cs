using System;

namespace Gardalor.Archiving
{
    /// <summary>A channel as the archive requests name it.</summary>
    public class ChannelInfo
    {
        public ChannelInfo(Guid channelId, Guid archiveId)
        {
            ChannelId = channelId;
            _StmRAsFJqOxVYN1YKStVdXUh3rw = archiveId;
        }

        public Guid ChannelId { get; }

        /// <summary>The time of the channel's first and last archived frame; null when it has none.</summary>
        public DateTime? FirstFrameTime { get; set; }

        public DateTime? LastFrameTime { get; set; }

        /// <summary>The archive the channel records to (callers use this name).</summary>
        public Guid _StmRAsFJqOxVYN1YKStVdXUh3rw { get; }
    }
}
