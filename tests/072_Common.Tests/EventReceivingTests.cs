using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ExternalSystems.Common;
using ExternalSystems.Common.Events;
using Gardalor.RealTimeFrameProviding;
using Xunit;

namespace ExternalSystemsCommon.Tests
{
    public class EventReceivingTests
    {
        private static readonly DateTime Start = new DateTime(2026, 1, 1, 12, 0, 0, DateTimeKind.Utc);

        [Fact]
        public async Task PollingHandsOutEachEventOnceAndMovesTheWindowToTheNewest()
        {
            var clock = new Clock { NowUtc = Start };
            var provider = new Provider();
            var receiver = new EventReceiver<Dto>(provider, new EventReceiverLogic<Dto>(clock), clock);
            provider.Events.Add(new Dto("a", Start.AddSeconds(1)));
            provider.Events.Add(new Dto("b", Start.AddSeconds(10)));

            List<Dto> first = await receiver.ReceiveEventsAsync(CancellationToken.None);
            provider.Events.Add(new Dto("c", Start.AddSeconds(10)));
            List<Dto> second = await receiver.ReceiveEventsAsync(CancellationToken.None);

            Assert.Equal(new[] { "a", "b" }, first.Select(e => e.Id));
            Assert.Equal(new[] { "c" }, second.Select(e => e.Id));
            Assert.Equal(Start.AddSeconds(-5), provider.Begins[0]);
            Assert.Equal(Start.AddSeconds(9.5).AddMilliseconds(1), provider.Begins[1]);
            Assert.Equal(Start.AddDays(1), provider.Ends[0]);
        }

        [Fact]
        public void EventsMoreThanTwoSecondsBeforeTheNewestAreForgotten()
        {
            var logic = new EventReceiverLogic<Dto>(new Clock { NowUtc = Start });

            logic.UpdatePreviousReceivedEvents(new List<Dto> { new Dto("old", Start), new Dto("near", Start.AddSeconds(8.5)), new Dto("new", Start.AddSeconds(10)) });

            Assert.False(logic.IsEventReceived(new Dto("old", Start)));
            Assert.True(logic.IsEventReceived(new Dto("near", Start)));
            Assert.True(logic.IsEventReceived(new Dto("new", Start)));
        }

        [Fact]
        public void TheObjectFilterPassesOnlyEventsOfSelectedObjects()
        {
            var raised = new List<RawEvent>();
            var settings = new Settings { IsObjectFilteringEnabled = true };
            settings.MonitoringObjects[ExternalSystemObjectTypes.Doors].Add(new MonitoringObject { Key = "door-1" });
            var handler = new Handler(settings, (e, immediately) => raised.Add(e));

            handler.HandleExternalSystemEvent(new Dto("1", Start) { Door = "door-1" });
            handler.HandleExternalSystemEvent(new Dto("2", Start) { Door = "DOOR-1" });
            handler.HandleExternalSystemEvent(new Dto("3", Start));
            settings.IsObjectFilteringEnabled = false;
            handler.HandleExternalSystemEvent(new Dto("4", Start));

            Assert.Equal(new[] { "1", "4" }, raised.Select(e => ((Event)e).Id));
        }

        private sealed class Clock : IDateTimeProvider
        {
            public DateTime NowUtc { get; set; }
        }

        public sealed class Dto : IEventDto
        {
            public Dto(string id, DateTime occurredAtUtc)
            {
                Id = id;
                OccurredAtUtc = occurredAtUtc;
            }

            public string Id { get; }

            public DateTime OccurredAtUtc { get; }

            public string Door { get; set; }
        }

        private sealed class Provider : IEventsProvider<Dto>
        {
            public List<Dto> Events { get; } = new List<Dto>();

            public List<DateTime> Begins { get; } = new List<DateTime>();

            public List<DateTime> Ends { get; } = new List<DateTime>();

            public Task<List<Dto>> GetEventsAsync(DateTime beginDateTimeUtc, DateTime endDateTimeUtc, CancellationToken cancellationToken)
            {
                Begins.Add(beginDateTimeUtc);
                Ends.Add(endDateTimeUtc);
                return Task.FromResult(Events.Where(e => e.OccurredAtUtc >= beginDateTimeUtc).ToList());
            }
        }

        private sealed class Settings : EventReceivingSettings
        {
            public Settings() : base(ExternalSystemObjectTypes.Doors)
            {
            }
        }

        private sealed class Event : RawEvent
        {
            public string Id;
        }

        private sealed class Extractor : IEventObjectInfoExtractor<Dto>
        {
            public bool TryGetObjectKey(Dto eventDto, ExternalSystemObjectTypes objectType, out string objectKey)
            {
                objectKey = eventDto.Door;
                return objectType == ExternalSystemObjectTypes.Doors && objectKey != null;
            }

            public RawEvent ConvertToRawEvent(Dto eventDto)
            {
                return new Event { Id = eventDto.Id };
            }
        }

        private sealed class Handler : ExternalSystemEventHandler<Dto>
        {
            public Handler(EventReceivingSettings settings, Gardalor.Action_.GenerateEventDelegate generate)
                : base(settings, new Extractor(), generate)
            {
            }
        }
    }
}
