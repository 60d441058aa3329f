using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// One event as the archive returns it: the event itself, its channel and its category.
    /// </summary>
    public interface IArchiveEvent
    {
        RawEvent RawEvent { get; }

        Guid ChannelId { get; }

        EventCategories EventCategory { get; }
    }
}
