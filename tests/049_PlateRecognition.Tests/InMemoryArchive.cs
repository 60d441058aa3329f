using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.RealTimeFrameProviding;

namespace PlateRecognition.Tests
{
    /// <summary>
    /// An archive in memory for the tests: events are filtered by type, channel and time, ordered
    /// (isReversed: oldest first), paged, and matched against the query's field conditions by the
    /// event fields' saved order numbers.
    /// </summary>
    internal class InMemoryArchive : IArchiveEventsReader
    {
        private readonly List<ArchiveEvent> _events = new List<ArchiveEvent>();

        public List<RawChannelInfo> Channels { get; } = new List<RawChannelInfo>();

        public int Requests { get; private set; }

        public void Add(Guid channelId, RawEvent rawEvent, DateTime timeUtc)
        {
            rawEvent.ChannelId = channelId;
            rawEvent.EventTime = timeUtc;
            _events.Add(new ArchiveEvent(rawEvent, channelId));
        }

        public FindSpecialEventsResult FindSpecialEvents(SpecialEventsSearchParams p)
        {
            Requests++;
            var found = _events.Where(e => e.RawEvent.GetType().GUID == p.TypeId && p.ChannelIds.IsSelected(e.ChannelId)
                                           && (p.StartTime == null || e.RawEvent.EventTime >= p.StartTime)
                                           && (p.EndTime == null || e.RawEvent.EventTime <= p.EndTime)
                                           && Matches(p.RawQueryOptions, e.RawEvent));
            found = p.IsReversed ? found.OrderBy(e => e.RawEvent.EventTime) : found.OrderByDescending(e => e.RawEvent.EventTime);
            return new FindSpecialEventsResult(found.Skip(p.FirstEventIndex).Take(p.MaxEventsCount).ToArray<IArchiveEvent>());
        }

        public Task<FindSpecialEventsResult> RequestEventsAsync(SpecialEventsSearchParams searchParams)
        {
            return Task.FromResult(FindSpecialEvents(searchParams));
        }

        public List<RawChannelInfo> GetChannels(SelectedItemsStrict<Guid> channelIds = null)
        {
            return Channels.ToList();
        }

        public Task<ArchiveFoundVideoFrame> FindNearestVideoFrameAsync(Guid channelId, DateTime time, ArchiveFrameSearchDirection direction)
        {
            return Task.FromResult(ArchiveFoundVideoFrame.NotFound);
        }

        private static bool Matches(RawQueryOptions options, RawEvent rawEvent)
        {
            return options == null || options.ComparisonGroups.All(group => group.Count == 0 || group.Any(c => Matches(c, rawEvent)));
        }

        private static bool Matches(RawQueryComparison comparison, RawEvent rawEvent)
        {
            FieldInfo field = rawEvent.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .First(f => f.GetCustomAttribute<EventFieldSaveableOrScenariesUsableAttribute>()?.Order == comparison.Field);
            object value = field.GetValue(rawEvent);
            string text = value is char[] chars ? new string(chars) : Convert.ToString(value);
            string wanted = Convert.ToString(comparison.Value);
            switch (comparison.ComparisonType)
            {
                case ArchiveDbDataComparisonTypes.Like:
                    return text.IndexOf(wanted.Trim('%'), StringComparison.OrdinalIgnoreCase) >= 0;
                case ArchiveDbDataComparisonTypes.Contain:
                    return text.Contains(wanted);
                default:
                    return string.Equals(text, wanted, StringComparison.OrdinalIgnoreCase);
            }
        }

        private class ArchiveEvent : IArchiveEvent
        {
            public ArchiveEvent(RawEvent rawEvent, Guid channelId)
            {
                RawEvent = rawEvent;
                ChannelId = channelId;
            }

            public RawEvent RawEvent { get; }

            public Guid ChannelId { get; }

            public EventCategories EventCategory => EventCategories.Simple;
        }
    }
}
