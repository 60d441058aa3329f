using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.ClientServer.WebSockets;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using Newtonsoft.Json;
using Server.Tests;
using Stubs.VideoAnalyticsServer;
using Xunit;

namespace Gardalor010.Tests
{
    public class OnvifAndAnalyticsLinkTests
    {
        private static readonly XNamespace Schema = "http://www.onvif.org/ver10/schema";
        /// <summary>
        /// The server's channel ("Gate") with an H264 main and alternative stream and an MJPEG one, which
        /// the RTSP server doesn't distribute; the server settings run the ONVIF and RTSP servers.
        /// </summary>
        private static ServerOf010 OnvifServer(bool onvifEnabled = true, bool rtspEnabled = true, int rtspPort = 8554)
        {
            OnvifServerService.Port = TestServer.FreePort();
            return new ServerOf010(config =>
            {
                SecChannel gate = config.ChannelsConfig.GetChannel(ServerOf010.ChannelId);
                gate.StreamsSettings[StreamTypes.MainStream] = Stream(StreamTypes.MainStream, VideoStreamFormats.H264, 1920, 1080);
                gate.StreamsSettings[StreamTypes.AlternativeStream] = Stream(StreamTypes.AlternativeStream, VideoStreamFormats.H264, 640, 360);
                gate.StreamsSettings[StreamTypes.SecondAlternativeStream] = Stream(StreamTypes.SecondAlternativeStream, VideoStreamFormats.MJPEG, 320, 240);
            }, prepareDataFolder: folder => File.WriteAllText(Path.Combine(folder, "ServerSettings.json"), JsonConvert.SerializeObject(new ServerSettings
            {
                RtspServerSettings = new RtspServerSettings { IsEnabled = rtspEnabled, Port = rtspPort },
                OnvifServerSettings = new OnvifServerSettings(onvifEnabled, "onvif-pw")
            })));
        }

        private static CameraStreamSettings Stream(StreamTypes streamType, VideoStreamFormats format, int width, int height)
        {
            return new CameraStreamSettings(streamType)
            {
                IsEnabled = true,
                Parameters = new SubStreamParameters(streamType) { StreamFormat = format, VideoResolution = new Resolution(width, height), FrameRate = 12 }
            };
        }

        /// <summary>Posts the SOAP 1.2 request to the ONVIF service and answers the body's content, or throws with the fault.</summary>
        private static XElement Soap(string service, string action, string body)
        {
            using (var client = new HttpClient())
            {
                var content = new StringContent("<s:Envelope xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\"><s:Body>" + body + "</s:Body></s:Envelope>", Encoding.UTF8);
                content.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse("application/soap+xml; charset=utf-8; action=\"" + action + "\"");
                HttpResponseMessage response = client.PostAsync("http://127.0.0.1:" + OnvifServerService.Port + "/onvif/" + service, content).Result;
                XElement answer = XDocument.Parse(response.Content.ReadAsStringAsync().Result).Root.Elements().Last().Elements().Single();
                if (answer.Name.LocalName == "Fault")
                {
                    throw new InvalidOperationException(answer.Value);
                }
                return answer;
            }
        }

        /// <summary>The media URI GetStreamUri answers.</summary>
        private static XElement GetStreamUri(string profileToken, string stream = "RTP-Unicast")
        {
            return Soap("media", "http://www.onvif.org/ver10/media/wsdl/GetStreamUri",
                "<GetStreamUri xmlns=\"http://www.onvif.org/ver10/media/wsdl\"><StreamSetup><Stream xmlns=\"http://www.onvif.org/ver10/schema\">" + stream
                + "</Stream><Transport xmlns=\"http://www.onvif.org/ver10/schema\"><Protocol>RTSP</Protocol></Transport></StreamSetup><ProfileToken>" + profileToken + "</ProfileToken></GetStreamUri>").Elements().Single();
        }

        [Fact]
        public void AnOnvifClientGetsAProfileForEachDistributableStreamAndItsRtspUri()
        {
            using (OnvifServer())
            {
                XElement profiles = Soap("media", "http://www.onvif.org/ver10/media/wsdl/GetProfiles", "<GetProfiles xmlns=\"http://www.onvif.org/ver10/media/wsdl\"/>");

                // The MJPEG stream has no profile: the RTSP server distributes H264 (and MJPEG over RTP when allowed).
                Assert.Equal(new[] { ServerOf010.ChannelId + "_main", ServerOf010.ChannelId + "_alt" },
                    profiles.Elements().Select(profile => (string)profile.Attribute("token")));
                XElement alt = profiles.Elements().Last();
                Assert.Equal("Gate_alt", (string)alt.Element(Schema + "Name"));
                XElement resolution = alt.Element(Schema + "VideoEncoderConfiguration").Element(Schema + "Resolution");
                Assert.Equal("640x360", resolution.Element(Schema + "Width").Value + "x" + resolution.Element(Schema + "Height").Value);

                XElement uri = GetStreamUri(ServerOf010.ChannelId + "_alt");
                Assert.Equal("rtsp://127.0.0.1:8554/rtsp?channelid=" + ServerOf010.ChannelId + "&login=onvif&password=" + MD5Helper.MD5HashWithCheckEmpty("onvif-pw")
                    + "&streamtype=alternative", uri.Element(Schema + "Uri").Value);

                // The receiver service hands out the same streams.
                XElement receivers = Soap("receiver", "http://www.onvif.org/ver10/receiver/wsdl/GetReceivers", "<GetReceivers xmlns=\"http://www.onvif.org/ver10/receiver/wsdl\"/>");
                Assert.Equal(2, receivers.Elements().Count());
                Assert.EndsWith("&streamtype=main", receivers.Elements().First().Element(Schema + "Configuration").Element(Schema + "MediaUri").Value);

                Func<string, string> refusal = operation => Assert.Throws<InvalidOperationException>(() => Soap("media",
                    "http://www.onvif.org/ver10/media/wsdl/" + operation, "<" + operation + " xmlns=\"http://www.onvif.org/ver10/media/wsdl\"/>")).Message;
                // The video sources operations are refused by the media service as its other unsupported operations are, not as an unknown action.
                foreach (string operation in new[] { "GetVideoSources", "GetAudioSourceConfigurations", "GetVideoSourceConfigurationOptions" })
                {
                    Assert.Equal(refusal("GetAudioSources"), refusal(operation));
                }
            }
        }

        [Fact]
        public void StreamUrisAreRefusedForMulticastUnknownChannelsAndWithoutTheRtspServer()
        {
            using (OnvifServer())
            {
                Assert.Throws<InvalidOperationException>(() => GetStreamUri(ServerOf010.ChannelId + "_main", "RTP-Multicast"));
                Assert.Throws<InvalidOperationException>(() => GetStreamUri(Guid.NewGuid() + "_main"));
                Assert.Throws<InvalidOperationException>(() => GetStreamUri("not-a-token"));
            }
            using (OnvifServer(rtspEnabled: false))
            {
                Assert.Throws<InvalidOperationException>(() => GetStreamUri(ServerOf010.ChannelId + "_main"));
            }
            int port = NativeRequestsTests.FreePort();
            using (OnvifServer(onvifEnabled: false, rtspPort: port))
            using (var rtsp = new RtspServerTests.RtspTestClient(port))
            {
                Assert.ThrowsAny<Exception>(() => Soap("media", "http://www.onvif.org/ver10/media/wsdl/GetProfiles", "<GetProfiles xmlns=\"http://www.onvif.org/ver10/media/wsdl\"/>"));
                // Nor does the RTSP server take the ONVIF account.
                Assert.StartsWith("RTSP/1.0 401", rtsp.Send("DESCRIBE", "rtsp://127.0.0.1:" + port + "/rtsp?channelid=" + ServerOf010.ChannelId
                    + "&login=onvif&password=" + MD5Helper.MD5HashWithCheckEmpty("onvif-pw") + "&streamtype=main"));
            }
        }

        [Fact]
        public void TheStreamUriPlaysTheChannelLiveWithTheOnvifPasswordOnly()
        {
            int port = NativeRequestsTests.FreePort();
            using (ServerOf010 server = OnvifServer(rtspPort: port))
            using (var rtsp = new RtspServerTests.RtspTestClient(port))
            {
                string uri = GetStreamUri(ServerOf010.ChannelId + "_main").Element(Schema + "Uri").Value;
                Assert.StartsWith("RTSP/1.0 401", rtsp.Send("DESCRIBE", uri.Replace("password=", "password=0")));
                Assert.StartsWith("RTSP/1.0 200", rtsp.Send("DESCRIBE", uri));
                string setup = rtsp.Send("SETUP", uri + "/track1", "Transport: RTP/AVP/TCP;unicast;interleaved=0-1");
                Assert.StartsWith("RTSP/1.0 200", setup);
                Assert.StartsWith("RTSP/1.0 200", rtsp.Send("PLAY", uri, "Session: " + RtspServerTests.Header(setup, "Session")));

                // A key frame sent over the web socket API, as a server sends live frames to its video-analytics server, comes as RTP.
                using (var sender = new WebSocketConnection(new WebSocketServerUrls(new ServerUrls(server.Url), ServerOf010.Admin), new ServersUrlAvailabilityMonitor()))
                {
                    sender.StartAsync().Wait();
                    sender.SendBytesAsync(FrameMessageCodec.Serialize(new RawFrameWrapper(FrameTypes.Video, DateTime.UtcNow, new byte[] { 0, 0, 0, 1, 0x65, 4, 5, 6 }), ServerOf010.ChannelId)).Wait();
                }
                Assert.Equal(new byte[] { 0x65, 4, 5, 6 }, rtsp.ReadPacket(0).Skip(12).ToArray());
            }
        }

        [Fact]
        public void AChannelBoundToAVideoAnalyticsServerIsLinkedToItAndItsEventsReachTheServer()
        {
            using (var analyticsServer = new VideoAnalyticsServerStandIn(0, "system", "secret"))
            using (var server = new ServerOf010(config => config.Users.Single(user => user.Name == "admin").Group.GrantRootPermissions()))
            {
                // The administrator's configurator adds the analytics server and binds the channel to it in the config storage;
                // the server gets its config from the storage and runs the channel so once its channels restart.
                var analyticsServerId = Guid.NewGuid();
                var config = (CommonConfig)server.Send(new GetConfigForConfigureRequest(null, ServerOf010.Admin)).Single();
                config.Servers.Add(new SecServer { Id = analyticsServerId, Name = "Analytics", Ip = "127.0.0.1", Port = analyticsServer.Port });
                config.ChannelsBindings[ServerOf010.ChannelId].VideoAnalyticsServerId = analyticsServerId;
                server.Send(new SaveConfigRequest(null, ServerOf010.Admin, config));
                var reader = server.Get<ICommonConfigReader>();
                Assert.True(SpinWait.SpinUntil(() => reader.GetCommonConfig().GetVideoAnalyticsServerByChannel(ServerOf010.ChannelId) != null, 20000));
                var channels = (RtChannelsHandler)server.Get<IRtChannelsProvider>();
                channels.Stop();
                channels.Start();

                var events = new BlockingCollection<CoreEvent>();
                server.Get<CoreEventsDistributor>().CoreEventDistributed += events.Add;

                // The link signs in with the system account and subscribes to the channel's events.
                Assert.True(SpinWait.SpinUntil(() => analyticsServer.SubscribedCameras.Contains(ServerOf010.ChannelId), 10000));

                // What the analytics server raises on the camera reaches the server's event listeners.
                Assert.Equal(1, analyticsServer.RaiseEvent(new MotionDetectedEvent()));
                CoreEvent motion = Received(events).First(e => e.RawEvent is MotionDetectedEvent);
                Assert.Equal(ServerOf010.ChannelId, motion.ChannelId);
            }
        }

        private static System.Collections.Generic.IEnumerable<CoreEvent> Received(BlockingCollection<CoreEvent> events)
        {
            CoreEvent received;
            while (events.TryTake(out received, 10000))
            {
                yield return received;
            }
        }
    }
}
