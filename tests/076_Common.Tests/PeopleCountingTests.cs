using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using Gardalor;
using Gardalor.Analysis.TrackerNS;
using Gardalor.Archiving;
using Gardalor.Config;
using Gardalor.Events.Dto;
using Gardalor.RealTimeFrameProviding;
using Gardalor.ScheduledReports;
using Moq;
using PeopleCounting.Common;
using Tracking.Common.Events;
using Xunit;

namespace PeopleCounting.Tests
{
    public class PeopleCountingTests
    {
        private static readonly Guid ChannelId = Guid.NewGuid();

        private static IPluginsConfigReader Config()
        {
            var config = new CommonConfig();
            config.ChannelsConfig.RootSecObject.channels.Add(new SecChannel { Id = ChannelId, Name = "Entrance" });
            return new PluginsConfigReader(Mock.Of<ICommonConfigReader>(reader => reader.GetCommonConfig() == config));
        }

        private static ChannelCountSample Sample(DateTime time, long inCount, long outCount)
        {
            return new ChannelCountSample { TimepointUtc = time, InCount = inCount, OutCount = outCount, Duration = 60 };
        }

        [Fact]
        public void CountersAreExportedToTheCsvFileOfTheirPeriod()
        {
            string folder = Path.Combine(Path.GetTempPath(), "pc-csv-" + Guid.NewGuid().ToString("N"));
            var store = new PeopleCountingFileStore(PeopleCountingReportPeriodDuration.Hour, "cam_1", folder);
            var formatter = new PeopleCountingCsvFormatter(ChannelId, PeopleCountingVariant.IoDevice, Config());
            DateTime nine = new DateTime(2026, 4, 6, 9, 10, 0, DateTimeKind.Local).ToUniversalTime();

            string first = store.GetFilePathForTime(nine);
            var csv = new StringBuilder();
            formatter.AppendHeader(csv);
            formatter.AppendRows(csv, new List<ChannelCountSample> { Sample(nine, 3, 1) });
            File.WriteAllText(first, csv.ToString());

            Assert.Equal("Entrance", formatter.ChannelName());
            Assert.Equal("Counters_cam_1_06042026#09.csv", Path.GetFileName(first));
            string[] lines = File.ReadAllLines(first);
            Assert.Equal("Time;Entering;Exiting;Inside;", lines[0]);
            Assert.EndsWith(";3;1;60;", lines[1]);
            // Later in the same hour the file is found again; the next hour has its own, and so has another camera.
            Assert.Equal(first, store.GetFilePathForTime(nine.AddMinutes(40)));
            Assert.Equal("Counters_cam_1_06042026#10.csv", Path.GetFileName(store.GetFilePathForTime(nine.AddMinutes(50))));
            Assert.NotEqual(first, new PeopleCountingFileStore(PeopleCountingReportPeriodDuration.Hour, "cam_2", folder).GetFilePathForTime(nine));
            Assert.Equal(new DateTime(2026, 4, 6, 9, 0, 0), store.ParseFileTime(first));
        }

        [Fact]
        public void PeriodsSplitOnTheirCalendarUnitAndVariantsShowTheirOwnColumns()
        {
            var sunday = new DateTime(2026, 3, 8, 23, 0, 0);
            Assert.False(PeopleCountingFileStore.IsTimeExceeded(sunday, sunday.AddDays(-6), PeopleCountingReportPeriodDuration.Week));
            Assert.True(PeopleCountingFileStore.IsTimeExceeded(sunday.AddHours(1), sunday, PeopleCountingReportPeriodDuration.Week));
            Assert.True(PeopleCountingFileStore.IsTimeExceeded(new DateTime(2027, 1, 4), new DateTime(2026, 1, 4), PeopleCountingReportPeriodDuration.Day));
            Assert.Equal(TimeSpan.FromDays(30), PeopleCountingFileStore.GetTimePeriod(PeopleCountingReportPeriodDuration.Month));
            Assert.Null(new PeopleCountingFileStore(PeopleCountingReportPeriodDuration.Minute, "cam", Path.GetTempPath()).ParseFileTime("Counters_cam_06042026#09.csv"));

            var csv = new StringBuilder();
            var zones = new PeopleCountingCsvFormatter(Guid.NewGuid(), PeopleCountingVariant.AnalyticWithZoneBoundaries, Config());
            zones.AppendHeader(csv);
            zones.AppendRows(csv, new List<ChannelCountSample> { Sample(DateTime.UtcNow, 3, 8) });
            Assert.Equal("", zones.ChannelName());
            string[] lines = csv.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal("Time;Exiting;", lines[0]);
            Assert.EndsWith(";8;", lines[1]);
        }

        [Fact]
        public void TheScheduledReportIsAnHtmlTablePerChannelWithItsTotals()
        {
            string folder = Path.Combine(Path.GetTempPath(), "pc-archive-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "2026-04-06.jsonl"), Newtonsoft.Json.JsonConvert.SerializeObject(
                new ArchiveEvent(new PeopleCountingEvent { ChannelId = ChannelId, InCount = 1 }, ChannelId, EventCategories.Simple), EventsArchiveReader.JsonSettings) + Environment.NewLine);
            var start = new DateTime(2026, 4, 6, 9, 0, 0, DateTimeKind.Utc);
            var settings = Mock.Of<IScheduledReportSettings>(s => s.Period == new ReportPeriod(start, TimeSpan.FromHours(2)) && s.ChannelIds == new List<Guid> { ChannelId });
            var hours = new List<ChannelSummary>
            {
                new ChannelSummary { StartTimeUtc = start, EndTimeUtc = start.AddHours(1), InCount = 12, OutCount = 4 },
                new ChannelSummary { StartTimeUtc = start.AddHours(1), EndTimeUtc = start.AddHours(2), InCount = 5, OutCount = 9 },
            };

            string html = new ScheduledReportFormatter().GetReportPresentation(settings, new List<ScheduledReportDate> { new ScheduledReportDate(ChannelId, hours) },
                new EventsArchiveReader(folder)).Single();

            Assert.Contains("<b>" + ChannelId + "</b>", html);
            Assert.Contains("In Total: <b>17</b>", html);
            Assert.Contains("Out Total: <b>13</b>", html);
            Assert.Equal(2, html.Split(new[] { "<tr>" }, StringSplitOptions.None).Length - 1);
            Assert.Contains(">12</td>", html);
            Assert.Contains("rowspan=\"2\"", html);
        }

        [Fact]
        public void TheScheduledReportOfAChannelNoLongerInTheArchiveIsStillMade()
        {
            string folder = Path.Combine(Path.GetTempPath(), "pc-archive-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var start = new DateTime(2026, 4, 6, 9, 0, 0, DateTimeKind.Utc);
            var settings = Mock.Of<IScheduledReportSettings>(s => s.Period == new ReportPeriod(start, TimeSpan.FromHours(1)) && s.ChannelIds == new List<Guid> { ChannelId });
            var hours = new List<ChannelSummary> { new ChannelSummary { StartTimeUtc = start, EndTimeUtc = start.AddHours(1), InCount = 3, OutCount = 1 } };

            string html = new ScheduledReportFormatter().GetReportPresentation(settings, new List<ScheduledReportDate> { new ScheduledReportDate(ChannelId, hours) },
                new EventsArchiveReader(folder)).Single();

            Assert.Contains("<b>" + ChannelId + "</b>", html);
            Assert.Contains("In Total: <b>3</b>", html);
        }

        [Fact]
        public void ThePluginConvertsCounterUpdatesForTheApiAndRefusesOtherEvents()
        {
            var host = new PluginHost(new McLogManager(null), new NewtonsoftJsonConverter());
            host.LoadPlugins(new[] { typeof(PeopleCountingZoneAlertEvent).Assembly });
            Assert.Contains(typeof(PeopleCountingZoneAlertPassedEvent), host.ExternalEvents);
            IEventToDtoConverter converter = host.EventToDtoConverters[typeof(CountersUpdatedEvent)];

            var dto = (PeopleCountersUpdatedEventDto)converter.Convert(new CountersUpdatedEvent(7, 2));
            Assert.Equal("CountersUpdatedEvent", dto.EventName);
            Assert.Equal(7, dto.InCount);
            Assert.Equal(2, dto.OutCount);
            Assert.Throws<UnsupportedEventException>(() => converter.Convert(new PeopleCountingEvent()));
        }

        /// <summary>Writes the tracker's enums under an older version's names.</summary>
        private sealed class OlderTrackerNames : SerializationBinder
        {
            public override void BindToName(Type serializedType, out string assemblyName, out string typeName)
            {
                assemblyName = serializedType.Assembly.FullName;
                typeName = serializedType.FullName;
                if (serializedType == typeof(AlertType) || serializedType == typeof(Direction))
                {
                    assemblyName = "Tracker, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null";
                    typeName = "Tracker.Common." + serializedType.Name;
                }
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                return null;
            }
        }

        [Fact]
        public void AnalystSettingsOfAnOlderVersionAreReadWithTheTrackersTypes()
        {
            byte[] stored;
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter { Binder = new OlderTrackerNames() }.Serialize(stream, new object[] { AlertType.LongTimeZoneMoving, Direction.DirectionSecond });
                stored = stream.ToArray();
            }

            var read = (object[])new LegacyAnalystSettingsAttribute().Deserialize(stored);

            Assert.Equal(AlertType.LongTimeZoneMoving, read[0]);
            Assert.Equal(Direction.DirectionSecond, read[1]);
        }

        [Fact]
        public void AnalystSettingsHoldingAListOfAlertTypesAreReadAsAList()
        {
            byte[] stored;
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, new List<AlertType> { AlertType.LongTimeZoneMoving });
                stored = stream.ToArray();
            }

            var read = (List<AlertType>)new LegacyAnalystSettingsAttribute().Deserialize(stored);

            Assert.Equal(AlertType.LongTimeZoneMoving, Assert.Single(read));
        }
    }
}
