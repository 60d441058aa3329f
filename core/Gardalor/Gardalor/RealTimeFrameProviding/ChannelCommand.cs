using System;
using System.Collections.Generic;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>A command to one or more channels; the server executes it on each of them.</summary>
    [Serializable, GardalorSerializable]
    public abstract class ChannelCommand
    {
        protected ChannelCommand(IEnumerable<Guid> channelIds)
        {
            ChannelIds = new List<Guid>(channelIds);
        }

        public List<Guid> ChannelIds { get; set; }

        /// <summary>The first channel of the command.</summary>
        public Guid ChannelId
        {
            get { return ChannelIds.Count > 0 ? ChannelIds[0] : Guid.Empty; }
        }

        /// <summary>Set by the server: which client sent the command.</summary>
        public int ClientId { get; set; }
    }
}
