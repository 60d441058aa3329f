using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Gardalor;
using Gardalor.Archiving;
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

        [Fact]
        public void MotionFragmentsJoinsTheMotionOfACameraIntoFragments()
        {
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
