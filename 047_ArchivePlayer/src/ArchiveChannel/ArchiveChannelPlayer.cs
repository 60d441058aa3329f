using System;
using System.Collections.Generic;
using System.Linq;
using ArchiveChannelSDK;
using Gardalor.Archiving;
using Gardalor.RealTimeFrameProviding;

namespace ArchiveChannel
{
    /// <summary>Plays a channel of the open archive; with no archive open there is nothing to play.</summary>
    public class ArchiveChannelPlayer
    {
        private readonly IArchiveReader _reader;

        public ArchiveChannelPlayer(IArchiveReader reader)
        {
            _reader = reader;
        }

        public IEnumerable<RawFrameWrapper> Play(Guid channelId, ArchiveChannelType channelType, DateTime fromTime, bool sound)
        {
            return _reader == null ? Enumerable.Empty<RawFrameWrapper>() : _reader.ReadFrames(channelId, channelType, fromTime, sound);
        }
    }
}
