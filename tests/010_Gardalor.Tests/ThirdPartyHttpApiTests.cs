using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using Gardalor.RealTimeFrameProviding.NonSaveableEvents.ClientServer;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Gardalor010.Tests
{
    /// <summary>The third-party HTTP API the server emulates (getcameras, getdeviceinfo, get*url, getarchiveranges, downloadarchivefile, execute) and its REST config description.</summary>
    public class ThirdPartyHttpApiTests
    {
        private static readonly System.Collections.Generic.List<byte[]> Frames = RtspServerTests.Jpegs(30);

        [Fact]
        public void TheApiListsTheCamerasAndHandsOutTheDeviceInfoUrlsRangesAndArchiveFiles()
        {
            int port = NativeRequestsTests.FreePort();
            using (ServerOf010 server = RtspServerTests.Start(port, Frames, VideoStreamFormats.MJPEG))
            {
                string query = "?cameraid=" + ServerOf010.ChannelId;
                JObject cameras = Json(server.Get("/getcameras"));
                Assert.Equal("[{\"id\":\"" + ServerOf010.ChannelId + "\",\"channel\":0,\"status\":\"working\"}]", cameras["cameras"].ToString(Newtonsoft.Json.Formatting.None));

                JObject device = Json(server.Get("/getdeviceinfo"));
                Assert.Equal(server.Get<ISingleServerConfigReader>().TryGetServerId(), (Guid)device["serialnumber"]);
                Assert.Equal("supported", (string)device["ptz"]);

                Assert.Equal("rtsp://127.0.0.1:" + port + "/rtsp?channelid=" + ServerOf010.ChannelId, (string)Json(server.Get("/getliveurl" + query))["rtspurl"]);
                Assert.Equal("[{\"from\":1714564800,\"to\":1714564802}]", Json(server.Get("/getarchiveranges" + query))["ranges"].ToString(Newtonsoft.Json.Formatting.None));

                HttpResponseMessage file = server.Get("/downloadarchivefile" + query + "&fromdatetime=2024-05-01T12:00:01Z&todatetime=2024-05-01T12:00:02Z");
                Assert.Equal(HttpStatusCode.OK, file.StatusCode);
                Assert.True(file.Content.ReadAsByteArrayAsync().Result.Length > 0);
                Assert.Equal("attachment; filename=01-05-2024_12:00:01-01-05-2024_12:00:02.mp4", file.Content.Headers.GetValues("Content-disposition").Single());
                Assert.Contains("Archive was not found", (string)Json(server.Get("/downloadarchivefile" + query + "&fromdatetime=2024-05-01T13:00:00Z&todatetime=2024-05-01T13:00:02Z"))["error_message"]);
            }
        }

        [Fact]
        public void WithoutTheLicenceFlagOrTheServerSettingTheApiRefusesAndBadParametersAreNamed()
        {
            using (ServerOf010 server = RtspServerTests.Start(NativeRequestsTests.FreePort(), Frames))
            {
                Assert.Equal("A \"cameraid\" parameter is required", (string)Json(server.Get("/getarchiveranges"))["error_message"]);
                Assert.Equal("The parameter \"cameraId\" has invalid format", (string)Json(server.Get("/getarchiveranges?cameraid=12"))["error_message"]);
                Assert.Equal("The channel '" + Guid.Empty + "' doesn't exist", (string)Json(server.Get("/getliveurl?cameraid=" + Guid.Empty))["error_message"]);

                server.Get<VideoServerProvider>().GetServerSettings().IsDortevikIntegrationEnabled = false;
                Assert.Equal(HttpStatusCode.BadRequest, server.Get("/getdeviceinfo").StatusCode);
                server.Get<VideoServerProvider>().GetServerSettings().IsDortevikIntegrationEnabled = true;
                server.Get<ILicenseParametersReader>().LicenseParameters.DortevikIntegration = false;
                HttpResponseMessage refused = server.Get("/getdeviceinfo");
                Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
                Assert.Equal("Dortevik integration is not enabled in server settings", (string)Json(refused)["error_message"]);
            }
        }

        [Fact]
        public void PtzExecuteSendsTheCommandsAndAnswersThePositionTheCameraReports()
        {
            using (ServerOf010 server = RtspServerTests.Start(NativeRequestsTests.FreePort(), Frames))
            {
                string query = "/execute?cameraid=" + ServerOf010.ChannelId;
                Assert.Equal(HttpStatusCode.OK, server.Get(query + "&action=focus&z=1").StatusCode);
                Assert.Equal("Invalid value of the argument of iris command: 5", (string)Json(server.Get(query + "&action=iris&z=5"))["error_message"]);
                Assert.Equal("Unknown PTZ command: fly", (string)Json(server.Get(query + "&action=fly"))["error_message"]);

                // The channel's camera answers the position request with its position event.
                RealTimeCameraChannel channel = server.Get<IRtChannelsProvider>().GetRealTimeCameraChannel(ServerOf010.ChannelId);
                var answered = new CancellationTokenSource();
                Task camera = Task.Run(() =>
                {
                    while (!answered.IsCancellationRequested)
                    {
                        var position = new CameraAbsolutePositionPtzEvent();
                        position.AbsoluteCameraPosition.PanAbsolutePositionInDegrees = 90;
                        position.AbsoluteCameraPosition.TiltAbsolutePositionInDegrees = -10;
                        position.AbsoluteCameraPosition.ZoomAbsoluteFactor = 3;
                        channel.DistributeEvent(CoreEvent.CreateChannelEvent(ServerOf010.ChannelId, position, null, EventCategories.Simple));
                        Thread.Sleep(100);
                    }
                });
                JObject answer = Json(server.Get(query + "&action=getposition"));
                answered.Cancel();
                camera.Wait();
                Assert.Equal("{\"x\":90,\"y\":-10,\"z\":3}", answer.ToString(Newtonsoft.Json.Formatting.None));
            }
        }

        [Fact]
        public void TheRestApiDescribesTheConfigToThoseWhoMayConfigure()
        {
            using (var server = new ServerOf010(config => config.Users.Add(new User { Name = "guard", PassHash = MD5Helper.MD5Hash("pw2") })))
            {
                JObject description = Json(server.Get("/api/config/description"));
                Assert.Equal(server.Get<ISingleServerConfigReader>().TryGetServerId(), (Guid)description["CurrentServerId"]);
                Assert.Equal("3.6.84", (string)description["CurrentServerVersion"]);
                Assert.Equal(HttpStatusCode.NotFound, server.Get("/api/config/other").StatusCode);

                using (var client = new HttpClient())
                {
                    Assert.Equal(HttpStatusCode.Forbidden, client.GetAsync(server.Url + "/api/config/description?login=guard&password=pw2").Result.StatusCode);
                }
                server.Get<ILicenseParametersReader>().LicenseParameters.SystemEdition = SystemEditions.PersonnelCount45License;
                Assert.Equal(HttpStatusCode.Forbidden, server.Get("/api/config/description").StatusCode);
            }
        }

        private static JObject Json(HttpResponseMessage response)
        {
            return JObject.Parse(response.Content.ReadAsStringAsync().Result);
        }
    }
}
