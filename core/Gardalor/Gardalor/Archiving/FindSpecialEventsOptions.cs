using System;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Archiving
{
    /// <summary>
    /// A search of the video server's event archive: the channels, the event type (Guid.Empty: any)
    /// and categories, the time range and at most how many events, from which archive.
    /// </summary>
    public class FindSpecialEventsOptions
    {
        public FindSpecialEventsOptions(SelectedItemsStrict<Guid> camerasIds, Guid eventType, SelectedItems<EventCategories> eventCategories,
            DateTime fromTime, DateTime toTime, bool isFindOnlyVisibleEvents, int minPreTime, int limitCount, string eventText,
            ArchiveTypes defaultArchive, RawQueryOptions rawQueryOptions, bool useBoundaryDates, SelectedItemsStrict<Guid> allowedChannelIdSelection)
        {
            CamerasIds = camerasIds;
            EventType = eventType;
            EventCategories = eventCategories;
            FromTime = fromTime;
            ToTime = toTime;
            IsFindOnlyVisibleEvents = isFindOnlyVisibleEvents;
            MinPreTime = minPreTime;
            LimitCount = limitCount;
            EventText = eventText;
            DefaultArchive = defaultArchive;
            RawQueryOptions = rawQueryOptions;
            UseBoundaryDates = useBoundaryDates;
            AllowedChannelIdSelection = allowedChannelIdSelection;
        }

        public SelectedItemsStrict<Guid> CamerasIds { get; }

        public Guid EventType { get; }

        public SelectedItems<EventCategories> EventCategories { get; }

        public DateTime FromTime { get; }

        public DateTime ToTime { get; }

        public bool IsFindOnlyVisibleEvents { get; }

        public int MinPreTime { get; }

        public int LimitCount { get; }

        public string EventText { get; }

        public ArchiveTypes DefaultArchive { get; }

        public RawQueryOptions RawQueryOptions { get; }

        public bool UseBoundaryDates { get; }

        public SelectedItemsStrict<Guid> AllowedChannelIdSelection { get; }
    }
}
