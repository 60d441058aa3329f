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

        /// <summary>The archive the channel records to (callers use this name).</summary>
        public Guid _StmRAsFJqOxVYN1YKStVdXUh3rw { get; }
    }
}
