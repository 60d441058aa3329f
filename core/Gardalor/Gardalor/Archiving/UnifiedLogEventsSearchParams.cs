using System;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Archiving
{
    /// <summary>
    /// A search of the event log: events of the given types on the selected channels within the time
    /// span (null: open), by category and initiator, from the beginning of the span or from its end,
    /// a page of them (skip offset, take count), optionally of one associated object.
    /// </summary>
    public class UnifiedLogEventsSearchParams
    {
        public UnifiedLogEventsSearchParams(SelectedItemsStrict<Guid> selectedChannels, SelectedItems<EventCategories> eventCategories,
            SelectedItemsStrict<Guid> eventIds, DateTime? startTime, DateTime? finishTime, SelectedItems<EventInitiatorTypes> initiatorTypes,
            SelectedItems<Guid> initiatorIds, bool isSearchFromBegin, int offset = 0, int count = int.MaxValue,
            string associatedObjectId = null, ArchiveDbDataComparisonTypes associatedObjectComparison = default(ArchiveDbDataComparisonTypes))
        {
            SelectedChannels = selectedChannels;
            EventCategories = eventCategories;
            EventIds = eventIds;
            StartTime = startTime;
            FinishTime = finishTime;
            InitiatorTypes = initiatorTypes;
            InitiatorIds = initiatorIds;
            IsSearchFromBegin = isSearchFromBegin;
            Offset = offset;
            Count = count;
            AssociatedObjectId = associatedObjectId;
            AssociatedObjectComparison = associatedObjectComparison;
        }

        public SelectedItemsStrict<Guid> SelectedChannels { get; }

        public SelectedItems<EventCategories> EventCategories { get; }

        public SelectedItemsStrict<Guid> EventIds { get; }

        public DateTime? StartTime { get; }

        public DateTime? FinishTime { get; }

        public SelectedItems<EventInitiatorTypes> InitiatorTypes { get; }

        public SelectedItems<Guid> InitiatorIds { get; }

        public bool IsSearchFromBegin { get; }

        public int Offset { get; }

        public int Count { get; }

        public string AssociatedObjectId { get; }

        public ArchiveDbDataComparisonTypes AssociatedObjectComparison { get; }
    }
}
