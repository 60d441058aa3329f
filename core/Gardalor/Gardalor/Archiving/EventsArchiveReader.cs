using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Gardalor.RealTimeFrameProviding;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Gardalor.Archiving
{
    /// <summary>
    /// Reads the server's event archive: a folder with one file per UTC day ("yyyy-MM-dd.jsonl"),
    /// each line one saved event as JSON, {"ChannelId", "EventCategory", "RawEvent"}, the event
    /// carrying its type ("$type") and its saved fields (EventFieldSaveableOrScenariesUsable, public
    /// or not; char arrays as text). A search takes the days of its time range, keeps the events of its channels, type
    /// (Guid.Empty: any), categories and field conditions (RawQueryOptions), orders them newest first
    /// (IsReversed: oldest first), skips FirstEventIndex and returns at most MaxEventsCount (0: all).
    /// </summary>
    public class EventsArchiveReader : IArchiveEventsReader
    {
        public static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            ContractResolver = new SavedFieldsContractResolver(),
            Converters = { new CharArrayAsTextConverter() }
        };

        private readonly string _folder;

        public EventsArchiveReader(string folder)
        {
            _folder = folder;
        }

        public FindSpecialEventsResult FindSpecialEvents(SpecialEventsSearchParams searchParams)
        {
            IEnumerable<ArchiveEvent> found = ReadEvents(searchParams.StartTime, searchParams.EndTime)
                .Where(e => searchParams.ChannelIds == null || searchParams.ChannelIds.IsSelected(e.ChannelId))
                .Where(e => searchParams.TypeId == Guid.Empty || e.RawEvent.GetType().GUID == searchParams.TypeId)
                .Where(e => searchParams.EventCategories == null || searchParams.EventCategories.IsSelected(e.EventCategory))
                .Where(e => searchParams.RawQueryOptions == null || searchParams.RawQueryOptions.IsMatch(e.RawEvent));
            found = searchParams.IsReversed ? found.OrderBy(e => e.RawEvent.EventTime) : found.OrderByDescending(e => e.RawEvent.EventTime);
            found = found.Skip(searchParams.FirstEventIndex);
            if (searchParams.MaxEventsCount > 0)
            {
                found = found.Take(searchParams.MaxEventsCount);
            }
            return new FindSpecialEventsResult(found.ToArray<IArchiveEvent>());
        }

        public Task<FindSpecialEventsResult> RequestEventsAsync(SpecialEventsSearchParams searchParams)
        {
            return Task.Run(() => FindSpecialEvents(searchParams));
        }

        public List<RawChannelInfo> GetChannels(SelectedItemsStrict<Guid> channelIds = null)
        {
            return ReadEvents(null, null)
                .Select(e => e.ChannelId)
                .Distinct()
                .Where(id => channelIds == null || channelIds.IsSelected(id))
                .Select(id => new RawChannelInfo(id, id.ToString()))
                .ToList();
        }

        /// <summary>The event archive keeps events, not video: it has no frame.</summary>
        public Task<ArchiveFoundVideoFrame> FindNearestVideoFrameAsync(Guid channelId, DateTime time, ArchiveFrameSearchDirection direction)
        {
            return Task.FromResult(ArchiveFoundVideoFrame.NotFound);
        }

        private IEnumerable<ArchiveEvent> ReadEvents(DateTime? startTime, DateTime? endTime)
        {
            if (!Directory.Exists(_folder))
            {
                yield break;
            }
            foreach (string file in Directory.GetFiles(_folder, "*.jsonl").OrderBy(f => f, StringComparer.Ordinal))
            {
                DateTime day;
                if (!DateTime.TryParseExact(Path.GetFileNameWithoutExtension(file), "yyyy-MM-dd", null, System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal, out day)
                    || (startTime != null && day.AddDays(1) <= startTime.Value.ToUniversalTime())
                    || (endTime != null && day > endTime.Value.ToUniversalTime()))
                {
                    continue;
                }
                // Read beside the writer (which appends the events of the day as they come): only its whole lines.
                string text;
                using (var reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    text = reader.ReadToEnd();
                }
                foreach (string line in text.Substring(0, text.LastIndexOf('\n') + 1).Split('\n').Where(l => l.Trim().Length > 0))
                {
                    ArchiveEvent archiveEvent = JsonConvert.DeserializeObject<ArchiveEvent>(line, JsonSettings);
                    DateTime time = archiveEvent.RawEvent.EventTime.ToUniversalTime();
                    if ((startTime == null || time >= startTime.Value.ToUniversalTime()) && (endTime == null || time <= endTime.Value.ToUniversalTime()))
                    {
                        yield return archiveEvent;
                    }
                }
            }
        }

        /// <summary>Also writes and reads an event's saved fields that are not public or are read-only.</summary>
        private class SavedFieldsContractResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                List<MemberInfo> members = base.GetSerializableMembers(objectType);
                for (Type type = objectType; type != null; type = type.BaseType)
                {
                    members.AddRange(type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(IsSaved));
                }
                return members;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                if (IsSaved(member))
                {
                    property.Readable = true;
                    property.Writable = true;
                }
                return property;
            }

            private static bool IsSaved(MemberInfo member)
            {
                return member.IsDefined(typeof(EventFieldSaveableOrScenariesUsableAttribute), false);
            }
        }

        /// <summary>Keeps a char array (the text fields of events) as text.</summary>
        private class CharArrayAsTextConverter : JsonConverter<char[]>
        {
            public override void WriteJson(JsonWriter writer, char[] value, JsonSerializer serializer)
            {
                writer.WriteValue(value == null ? null : new string(value));
            }

            public override char[] ReadJson(JsonReader reader, Type objectType, char[] existingValue, bool hasExistingValue, JsonSerializer serializer)
            {
                return ((string)reader.Value)?.ToCharArray();
            }
        }
    }
}
