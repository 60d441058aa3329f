using System;
using Gardalor.RealTimeFrameProviding;
using Newtonsoft.Json;

namespace Gardalor.Archiving
{
    /// <summary>
    /// What an archive event search asks for: events of one type on the given channels, categories
    /// and time span (null: open), a page of them (skip firstEventIndex, take maxEventsCount) and
    /// optional field conditions. isReversed turns the archive's newest-first order into oldest
    /// first.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class SpecialEventsSearchParams
    {
        /// <summary>A search with no associated object and no raw query: newest first when descending.</summary>
        public SpecialEventsSearchParams(SelectedItemsStrict<Guid> channelIds, Guid typeId, SelectedItems<EventCategories> eventCategories,
            DateTime? startTime, DateTime? endTime, bool descending, int offsetCount, int itemsCount)
            : this(channelIds, typeId, eventCategories, startTime, endTime, !descending, offsetCount, itemsCount, null, null)
        {
        }

        [JsonConstructor]
        public SpecialEventsSearchParams(SelectedItemsStrict<Guid> channelIds, Guid typeId, SelectedItems<EventCategories> eventCategories,
            DateTime? startTime, DateTime? endTime, bool isReversed, int firstEventIndex, int maxEventsCount,
            string associatedObjectId, RawQueryOptions rawQueryOptions, bool withEventData = true, SelectedItemsStrict<Guid> sourceIds = null)
        {
            ChannelIds = channelIds;
            TypeId = typeId;
            EventCategories = eventCategories;
            StartTime = startTime;
            EndTime = endTime;
            IsReversed = isReversed;
            FirstEventIndex = firstEventIndex;
            MaxEventsCount = maxEventsCount;
            AssociatedObjectId = associatedObjectId;
            RawQueryOptions = rawQueryOptions;
            WithEventData = withEventData;
            SourceIds = sourceIds;
        }

        public SelectedItemsStrict<Guid> ChannelIds { get; }

        public Guid TypeId { get; }

        public SelectedItems<EventCategories> EventCategories { get; }

        public DateTime? StartTime { get; }

        public DateTime? EndTime { get; }

        public bool IsReversed { get; }

        public int FirstEventIndex { get; }

        public int MaxEventsCount { get; }

        public string AssociatedObjectId { get; }

        public RawQueryOptions RawQueryOptions { get; }

        /// <summary>
        /// Whether the events come with their saved fields (otherwise only their type, time and channel).
        /// </summary>
        public bool WithEventData { get; }

        /// <summary>
        /// The sources (analysts, devices) whose events are wanted; null for all.
        /// </summary>
        public SelectedItemsStrict<Guid> SourceIds { get; }
    }
}
