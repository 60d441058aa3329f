using System;
using System.Collections.Generic;
using Gardalor.Archiving;
using Gardalor.RealTimeFrameProviding;

namespace ArchiveChannelSDK
{
    /// <summary>Reads the archive of a channel.</summary>
    public interface IArchiveReader
    {
        /// <summary>The channel's frames of the archive type from fromTime on, in time order (video only, unless sound).</summary>
        IEnumerable<RawFrameWrapper> ReadFrames(Guid channelId, ArchiveChannelType channelType, DateTime fromTime, bool sound);
    }
}
