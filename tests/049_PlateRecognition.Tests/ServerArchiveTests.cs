using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AutoVPRSPlugin.Core.Events;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.RealTimeFrameProviding;
using PlateRecognition.Events;
using PlateRecognition.Report.Parking.Common;
using Xunit;

namespace PlateRecognition.Tests
{
    [Collection("Data folder")]
    public class ServerArchiveTests
    {
        private static readonly Guid Gate = Guid.NewGuid();
        private static readonly DateTime T0 = new DateTime(2024, 3, 1, 10, 0, 0, DateTimeKind.Utc);

        [Fact]
        public void DbEventFinderPagesTheServersEventArchiveOldestFirstWithItsCarFilter()
        {
            AppDataPaths.DataFolder = Path.Combine(Path.GetTempPath(), "archive-" + Guid.NewGuid().ToString("N"));
            var writer = new ArchiveWriter();
            foreach (Tuple<string, int> pass in new[] { Tuple.Create("A123BC", 0), Tuple.Create("X777XX", 5), Tuple.Create("A123BC", 90) })
            {
                var rawEvent = new ParkingZoneStatusUpdatedEvent(pass.Item1, Guid.NewGuid(), Directions.In, TimeSpan.Zero, false, 1, true, T0.AddMinutes(pass.Item2));
                writer.WriteEvent(CoreEvent.CreateChannelEvent(Gate, rawEvent, InitiatorFactory.GetInitiator(SystemInitiatorTypes.Server), EventCategories.Simple));
            }
            var options = new List<RawQueryOptions>();
            DbEventFinder.FillGroupOptions(new List<string> { "A123" }, options);

            List<IArchiveEvent> found = DbEventFinder.GetAllEventsInTimePeriod(new ArchiveEventsReaderFactory().CreateArchiveEventsReader(),
                SelectedItemsStrict<Guid>.CreateStrictSelective(new[] { Gate }), typeof(ParkingZoneStatusUpdatedEvent).GUID, options, T0, T0.AddDays(1));

            Assert.Equal(new[] { T0, T0.AddMinutes(90) }, found.Select(e => e.RawEvent.EventTime));
            Assert.All(found, e => Assert.Equal("A123BC", ((ParkingZoneStatusUpdatedEvent)e.RawEvent).PlateText));
        }
    }
}
