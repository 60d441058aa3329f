using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Xml.Linq;
using Gardalor;
using Gardalor.Analysis.TrackerNS;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Stubs;
using Xunit;

namespace Gardalor010.Tests
{
    public class HttpApiTests
    {
        private static readonly DateTime Noon = new DateTime(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc);

        /// <summary>Writes events into the server's event archive (EventsArchive/yyyy-MM-dd.jsonl).</summary>
        private static Action<string> EventsArchive(params IArchiveEvent[] events)
        {
            return dataFolder =>
            {
                string folder = Path.Combine(dataFolder, "EventsArchive");
                Directory.CreateDirectory(folder);
                File.WriteAllLines(Path.Combine(folder, "2024-05-01.jsonl"),
                    events.Select(e => JsonConvert.SerializeObject(e, EventsArchiveReader.JsonSettings)));
            };
        }

        private static ArchiveEvent Motion(int fromMinute, int toMinute)
        {
            var motion = new MotionDetectedEvent { ChannelId = ServerOf010.ChannelId, EventTime = Noon.AddMinutes(fromMinute), EndMotionTimeUtc = Noon.AddMinutes(toMinute) };
            return new ArchiveEvent(motion, ServerOf010.ChannelId, EventCategories.Simple);
        }

        [Fact]
        public void SpecialArchiveEventsAnswersTheArchivedEventsOfTheTypeAsJson()
        {
            var otherEvent = new ArchiveEvent(new RawEvent { ChannelId = ServerOf010.ChannelId, EventTime = Noon }, ServerOf010.ChannelId, EventCategories.Simple);
            using (var server = new ServerOf010(prepareDataFolder: EventsArchive(Motion(1, 2), Motion(5, 6), otherEvent)))
            {
                string eventId = typeof(MotionDetectedEvent).GUID.ToString();
                HttpResponseMessage response = server.Get("/specialarchiveevents?starttime=2024-05-01T11:00:00&endtime=2024-05-01T13:00:00&eventid=" + eventId, "application/json");

                JArray events = JArray.Parse(response.Content.ReadAsStringAsync().Result);
                Assert.Equal(2, events.Count);
                Assert.Equal("Gate", (string)events[0]["ChannelName"]);
                Assert.Equal(eventId, ((string)events[0]["EventId"]).ToLowerInvariant());
                // Newest first.
                Assert.True(DateTime.Parse((string)events[0]["EndMotionTimeUtc"]) > DateTime.Parse((string)events[1]["EndMotionTimeUtc"]));

                Assert.Equal(HttpStatusCode.BadRequest, server.Get("/specialarchiveevents?starttime=2024-05-01T11:00:00&endtime=2024-05-01T13:00:00").StatusCode);
            }
        }

        /// <summary>An event type its attribute keeps out of the archive.</summary>
        [Serializable]
        [EventSaveable(EventSaveMode.NotSave, "unsaved", EventGenerationFrequency.Low)]
        public class UnsavedEvent : RawEvent
        {
        }

        [Fact]
        public void TheEventsTheServerRaisesAreSavedAsTheirTypeSaysAndSpecialArchiveEventsFindsThem()
        {
            using (var server = new ServerOf010())
            {
                var motion = new MotionDetectedEvent { EventTime = Noon, EndMotionTimeUtc = Noon.AddMinutes(1) };
                GenerateEventCommand[] commands = new RawEvent[] { motion, new UnsavedEvent { EventTime = Noon }, new RawEvent { EventTime = Noon } }
                    .Select(rawEvent => new GenerateEventCommand(CoreEvent.CreateChannelEvent(ServerOf010.ChannelId, rawEvent,
                        InitiatorFactory.GetInitiator(SystemInitiatorTypes.Core), EventCategories.Simple)))
                    .ToArray();
                server.Send(new MultipleCommandsRequest(null, commands, ServerOf010.Admin));

                HttpResponseMessage response = server.Get("/specialarchiveevents?starttime=2024-05-01T11:00:00&endtime=2024-05-01T13:00:00&eventid="
                    + typeof(MotionDetectedEvent).GUID, "application/json");
                JArray events = JArray.Parse(response.Content.ReadAsStringAsync().Result);
                Assert.Equal(Noon.AddMinutes(1), DateTime.Parse((string)events.Single()["EndMotionTimeUtc"]).ToUniversalTime());
                Assert.Single(File.ReadAllLines(Path.Combine(server.DataFolder, "EventsArchive", "2024-05-01.jsonl")));
            }
        }

        [Fact]
        public void PeopleCountersAnswersTheLatestSavedTotalsBeforeTheTime()
        {
            Func<int, long, ArchiveEvent> totals = (minute, inCount) => new ArchiveEvent(
                new PeopleCountingEvent { EventTime = Noon.AddMinutes(minute), InCount = inCount, OutCount = 1 }, ServerOf010.ChannelId, EventCategories.Simple);
            using (var server = new ServerOf010(prepareDataFolder: EventsArchive(totals(0, 3), totals(20, 7), totals(40, 9))))
            {
                Func<int, XElement> query = minute => XElement.Parse(server.Get("/peoplecounters?channel_id=" + ServerOf010.ChannelId + "&search_time="
                    + Noon.AddMinutes(minute).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss")).Content.ReadAsStringAsync().Result);

                Assert.Equal(new[] { "7", "1" }, query(30).Elements("field").Select(field => field.Value));
                Assert.Equal("No meter data.", (string)query(-10).Attribute("msg"));
            }
        }

        [Fact]
        public void MotionFragmentsJoinsTheMotionOfACameraIntoFragments()
        {
            using (var stranger = new StandInWebServer(NativeRequestsTests.FreePort(), Path.GetTempPath()))
            using (var server = new ServerOf010(prepareDataFolder: EventsArchive(Motion(0, 2), Motion(1, 3), Motion(4, 5), Motion(10, 11))))
            {
                string query = "/motionfragments?camerasids=" + ServerOf010.ChannelId + "&fromtime=2024-05-01T12:00:00Z&totime=2024-05-01T13:00:00Z";

                JArray fragments = JArray.Parse(server.Get(query).Content.ReadAsStringAsync().Result);
                Assert.Equal(new[] { "12:00", "12:04", "12:10" }, fragments.Select(f => DateTime.Parse((string)f["fromTime"]).ToUniversalTime().ToString("HH:mm")).ToArray());
                Assert.Equal("12:03", DateTime.Parse((string)fragments[0]["toTime"]).ToUniversalTime().ToString("HH:mm"));

                JArray merged = JArray.Parse(server.Get(query + "&mergetolerancesec=120").Content.ReadAsStringAsync().Result);
                Assert.Equal(2, merged.Count);

                Assert.Equal(HttpStatusCode.Forbidden, server.Get("/motionfragments?camerasids=" + Guid.NewGuid()).StatusCode);
                Assert.Equal(HttpStatusCode.BadRequest, server.Get("/motionfragments").StatusCode);

                // Sent on only to a server of the system: this server is the config's server, so the request is answered there.
                Assert.Equal(HttpStatusCode.Forbidden, server.Get("/motionfragments?targetserverurl=" + stranger.Url).StatusCode);
                Assert.Empty(stranger.Requests);
                Assert.Equal(3, JArray.Parse(server.Get(query + "&targetserverurl=" + server.Url).Content.ReadAsStringAsync().Result).Count);
                Assert.False(server.Get("/motionfragments?camerasids=" + Guid.NewGuid() + "&targetserverurl=" + server.Url).IsSuccessStatusCode);
            }
        }

        [Fact]
        public void ArchiveFragmentsAndArchiveEventsAreAnsweredByTheWebGateway()
        {
            string gatewayFolder = Path.Combine(Path.GetTempPath(), "gateway-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(gatewayFolder);
            File.WriteAllText(Path.Combine(gatewayFolder, "archivefragments.json"), "[{\"from\":\"12:00\"}]");
            File.WriteAllText(Path.Combine(gatewayFolder, "archiveevents.json"), "[{\"event\":1}]");
            using (var gateway = new StandInWebServer(NativeRequestsTests.FreePort(), gatewayFolder))
            using (var server = new ServerOf010(prepareDataFolder: folder => File.WriteAllText(Path.Combine(folder, "ServerSettings.json"),
                JsonConvert.SerializeObject(new ServerSettings { GatewaySettings = new GatewaySettings { GatewayUrl = gateway.Url } }))))
            {
                Assert.Equal("[{\"from\":\"12:00\"}]", server.Get("/archivefragments?channelid=" + ServerOf010.ChannelId).Content.ReadAsStringAsync().Result);
                Assert.Equal("[{\"event\":1}]", server.Get("/archiveevents").Content.ReadAsStringAsync().Result);
                Assert.Equal("GET /archivefragments?channelid=" + ServerOf010.ChannelId, gateway.Requests.First().Item1);

                server.Get<VideoServerProvider>().GetServerSettings().GatewaySettings.ForbidGateway = true;
                Assert.Equal(HttpStatusCode.Forbidden, server.Get("/archivefragments").StatusCode);
            }
        }

        [Fact]
        public void ExportArchiveAnswersTheIntervalRecordedInTheDiskArchiveAsAnMp4File()
        {
            using (var server = new ServerOf010(prepareDataFolder: ArchiveDrives.AddDriveToServerSettings))
            {
                List<byte[]> jpegs = ArchiveDrives.MakeJpegFrames(10);
                var archive = server.Get<ServerArchive>();
                for (int second = 0; second < 10; second++)
                {
                    Assert.True(archive.Record(ServerOf010.ChannelId, "Gate", new RawFrameWrapper(FrameTypes.Video, Noon.AddSeconds(second), jpegs[second])));
                }
                string query = "/exportarchive?channelid=" + ServerOf010.ChannelId;

                HttpResponseMessage response = server.Get(query + "&fromtime=2024-05-01T12:00:03Z&totime=2024-05-01T12:00:06Z");
                byte[] mp4 = response.Content.ReadAsByteArrayAsync().Result;
                Assert.Equal("ftyp", Encoding.ASCII.GetString(mp4, 4, 4));
                Assert.Equal(4, ArchiveDrives.CountVideoFrames(mp4));
                Assert.Equal("attachment; filename=01-05-2024_12:00:03-01-05-2024_12:00:06.mp4", response.Content.Headers.GetValues("Content-disposition").Single());

                // With timestamps the file lasts as the recorded frames do: four frames a second apart.
                byte[] timed = server.Get(query + "&fromtime=2024-05-01T12:00:03Z&totime=2024-05-01T12:00:06Z&usetimestamps=true").Content.ReadAsByteArrayAsync().Result;
                Assert.InRange(ArchiveDrives.VideoDuration(timed), 3.9, 4.1);

                Assert.Equal(HttpStatusCode.NotFound, server.Get(query + "&fromtime=2024-05-01T13:00:00Z&totime=2024-05-01T13:00:06Z").StatusCode);
            }
        }

        [Fact]
        public void TheArchiveServiceProxyHandsRequestsToTheArchiveServiceWithItsCredentials()
        {
            string serviceFolder = Path.Combine(Path.GetTempPath(), "archive-service-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(serviceFolder, "api", "v1"));
            File.WriteAllText(Path.Combine(serviceFolder, "api", "v1", "drives.json"), "[{\"drive\":\"D\"}]");
            using (var service = new StandInWebServer(NativeRequestsTests.FreePort(), serviceFolder, "archive", "archive-pw"))
            using (var server = new ServerOf010(config =>
            {
                config.ArchiveServiceSettings.ArchiveServiceUrl = service.Url;
                config.ArchiveServiceSettings.Credential.Login = "archive";
                config.ArchiveServiceSettings.Credential.Password = "archive-pw";
            }))
            {
                Assert.Equal("[{\"drive\":\"D\"}]", server.Get("/drives?all=1").Content.ReadAsStringAsync().Result);
                Assert.Equal("GET /api/v1/drives?all=1", service.Requests.Single().Item1);
                Assert.Equal(HttpStatusCode.NotFound, server.Get("/archive-service-ping").StatusCode);
            }
        }
    }
}
