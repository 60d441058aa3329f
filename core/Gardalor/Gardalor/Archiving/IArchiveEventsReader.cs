using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Archiving
{
    /// <summary>
    /// Reads saved events back from the archive, and the channels the archive knows.
    /// </summary>
    public interface IArchiveEventsReader
    {
        FindSpecialEventsResult FindSpecialEvents(SpecialEventsSearchParams searchParams);

        Task<FindSpecialEventsResult> RequestEventsAsync(SpecialEventsSearchParams searchParams);

        /// <summary>
        /// The channels of the archive; with channel ids given, only those.
        /// </summary>
        List<RawChannelInfo> GetChannels(SelectedItemsStrict<Guid> channelIds = null);

        /// <summary>
        /// The channel's recorded video frame nearest to the time in the given direction, decoded.
        /// </summary>
        Task<ArchiveFoundVideoFrame> FindNearestVideoFrameAsync(Guid channelId, DateTime time, ArchiveFrameSearchDirection direction);
    }
}
