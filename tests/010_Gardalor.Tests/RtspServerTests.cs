using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.ClientServer.WebSockets;
using Gardalor.Config;
using Gardalor.Frames;
using Gardalor.RealTimeFrameProviding;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Gardalor010.Tests
{
    /// <summary>The server's RTSP server, as RTSP clients (ffprobe, and a plain client over TCP) use it.</summary>
    public class RtspServerTests
    {
        private static readonly DateTime Noon = new DateTime(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc);
        private static readonly byte[] KeyFrame = { 0, 0, 0, 1, 0x67, 1, 2, 3, 0, 0, 0, 1, 0x65, 4, 5, 6 };
        private static readonly byte[] OtherFrame = { 0, 0, 0, 1, 0x41, 7, 8, 9 };

        /// <summary>The server (behind the test's licence unless told) with the RTSP server on a free port, the channel's main stream in the format (H.264 unless told), the config changed as told, and the frames recorded a tenth of a second apart from noon.</summary>
        internal static ServerOf010 Start(int rtspPort, IList<byte[]> recordedFrames, VideoStreamFormats format = VideoStreamFormats.H264, bool isMjpegEnabled = false, bool licensed = true, Action<CommonConfig> configure = null)
        {
            var server = new ServerOf010(
                config =>
                {
                    config.ChannelsConfig.SecChannels.Single().StreamsSettings[StreamTypes.MainStream].Parameters.StreamFormat = format;
                    configure?.Invoke(config);
                },
                licensed,
                prepareDataFolder: dataFolder =>
                {
                    ArchiveDrives.AddDriveToServerSettings(dataFolder);
                    string file = Path.Combine(dataFolder, "ServerSettings.json");
                    var settings = JsonConvert.DeserializeObject<ServerSettings>(File.ReadAllText(file));
                    settings.IsDortevikIntegrationEnabled = true;
                    settings.RtspServerSettings.IsEnabled = true;
                    settings.RtspServerSettings.Port = rtspPort;
                    settings.RtspServerSettings.IsMjpegEnabled = isMjpegEnabled;
                    File.WriteAllText(file, JsonConvert.SerializeObject(settings));
                });
            Record(server.Get<ServerArchive>(), recordedFrames);
            server.Get<ILicenseParametersReader>().LicenseParameters.DortevikIntegration = true;
            // The HTTP API keeps the servers' config for 15 s in one cache of the process: a new test server reads its own.
            typeof(RtspServerService).Assembly.GetType("DortevikRequestProcessorBase")
                .GetField("_configRefreshTimer", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            return server;
        }

        /// <summary>Records the channel's frames, a tenth of a second apart from noon, in the server's disk archive.</summary>
        private static void Record(ServerArchive archive, IList<byte[]> frames)
        {
            for (int i = 0; i < frames.Count; i++)
            {
                Assert.True(archive.Record(ServerOf010.ChannelId, "Gate", new RawFrameWrapper(FrameTypes.Video, Noon.AddMilliseconds(100 * i), frames[i])));
            }
        }

        /// <summary>JPEG pictures of 64 by 48 pixels, each of another colour.</summary>
        internal static List<byte[]> Jpegs(int count)
        {
            var jpegs = new List<byte[]>();
            for (int i = 0; i < count; i++)
            {
                using (var bitmap = new System.Drawing.Bitmap(64, 48))
                using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
                using (var jpeg = new MemoryStream())
                {
                    graphics.Clear(System.Drawing.Color.FromArgb(8 * i % 256, 100, 200));
                    bitmap.Save(jpeg, System.Drawing.Imaging.ImageFormat.Jpeg);
                    jpegs.Add(jpeg.ToArray());
                }
            }
            return jpegs;
        }

        [Fact]
        public void FfprobeReadsTheRecordedVideoAtTheArchiveUrlTheHttpApiHandsOut()
        {
            string clip = Path.Combine(Path.GetTempPath(), "rtsp-clip-" + Guid.NewGuid().ToString("N") + ".h264");
            Run("ffmpeg", "-v error -f lavfi -i testsrc=size=320x240:rate=10 -t 3 -c:v libx264 -preset ultrafast -x264-params keyint=10:repeat-headers=1:aud=1 -f h264 " + clip);
            int port = NativeRequestsTests.FreePort();
            using (ServerOf010 server = Start(port, SplitAccessUnits(File.ReadAllBytes(clip))))
            {
                string url = (string)JObject.Parse(server.Get("/getarchiveurl?cameraid=" + ServerOf010.ChannelId).Content.ReadAsStringAsync().Result)["rtspurl"];
                Assert.Equal("rtsp://127.0.0.1:" + port + "/rtsp?channelid=" + ServerOf010.ChannelId + "&mode=archive", url);

                string probed = Run("ffprobe", "-v error -show_entries stream=codec_name,width,height -of compact \"" + url.Replace("rtsp://", "rtsp://admin:pw@") + "\"");
                Assert.Equal("stream|codec_name=h264|width=320|height=240", probed.Trim());
            }
        }

        [Fact]
        public void MjpegChannelsAreSentAsRtpJpegOnlyWhereTheSettingsAllowIt()
        {
            List<byte[]> jpegs = Jpegs(5);
            int port = NativeRequestsTests.FreePort();
            using (Start(port, jpegs, VideoStreamFormats.MJPEG, true))
            {
                string url = "rtsp://admin:pw@127.0.0.1:" + port + "/rtsp?channelid=" + ServerOf010.ChannelId + "&mode=archive";
                Assert.Equal("stream|codec_name=mjpeg|width=64|height=48", Run("ffprobe", "-v error -show_entries stream=codec_name,width,height -of compact \"" + url + "\"").Trim());
            }
            port = NativeRequestsTests.FreePort();
            using (Start(port, jpegs, VideoStreamFormats.MJPEG))
            using (var client = new RtspTestClient(port))
            {
                string url = "rtsp://127.0.0.1:" + port + "/rtsp?channelid=" + ServerOf010.ChannelId + "&mode=archive&login=admin&password=pw";
                Assert.StartsWith("RTSP/1.0 404 Not Found", client.Send("DESCRIBE", url));
            }
        }

        [Fact]
        public void LiveFramesSentOverTheWebSocketApiGoToAPlayingClientAsRtpPacketsFromAKeyFrameOn()
        {
            int port = NativeRequestsTests.FreePort();
            using (ServerOf010 server = Start(port, new List<byte[]>()))
            using (var client = new RtspTestClient(port))
            {
                string url = "rtsp://127.0.0.1:" + port + "/rtsp?channelid=" + ServerOf010.ChannelId + "&login=admin&password=pw";
                Assert.StartsWith("RTSP/1.0 200 OK", client.Send("OPTIONS", url));
                string describe = client.Send("DESCRIBE", url);
                Assert.Contains("a=range:npt=0-", describe);
                Assert.Contains("a=rtpmap:96 H264/90000", describe);
                string setup = client.Send("SETUP", url + "/track1", "Transport: RTP/AVP/TCP;unicast;interleaved=4-5");
                Assert.Contains("Transport: RTP/AVP/TCP;interleaved=4-5", setup);
                string play = client.Send("PLAY", url, "Session: " + Header(setup, "Session"));
                int firstSequence = int.Parse(play.Split(new[] { "seq=" }, StringSplitOptions.None)[1].Split(';')[0]);

                // Frames sent as binary messages (FrameMessageCodec), as a server sends them to its video-analytics server.
                var bigKeyFrame = KeyFrame.Concat(Enumerable.Repeat((byte)0x55, 3000)).ToArray();
                using (var sender = new WebSocketConnection(new WebSocketServerUrls(new ServerUrls(server.Url), ServerOf010.Admin), new ServersUrlAvailabilityMonitor()))
                {
                    sender.StartAsync().Wait();
                    foreach (byte[] frame in new[] { OtherFrame, bigKeyFrame, OtherFrame })
                    {
                        sender.SendBytesAsync(FrameMessageCodec.Serialize(new RawFrameWrapper(FrameTypes.Video, DateTime.UtcNow, frame), ServerOf010.ChannelId)).Wait();
                    }
                }

                // The first frame (no key frame) is not sent; the key frame's SPS goes whole, its IDR unit in FU-A pieces.
                byte[] sps = client.ReadPacket(4);
                Assert.Equal(0x80, sps[0]);
                Assert.Equal(96, sps[1]);
                Assert.Equal(firstSequence, (sps[2] << 8) | sps[3]);
                Assert.Equal(new byte[] { 0x67, 1, 2, 3 }, sps.Skip(12).ToArray());
                var pieces = new List<byte[]>();
                do
                {
                    pieces.Add(client.ReadPacket(4));
                }
                while ((pieces.Last()[13] & 0x40) == 0);
                Assert.True(pieces.Count > 2);
                Assert.Equal(28 | 0x60, pieces[0][12]);
                Assert.Equal(0x80 | 5, pieces[0][13]);
                Assert.Equal(0x80 | 96, pieces.Last()[1]);
                Assert.Equal(bigKeyFrame.Length - 12 - 1, pieces.Sum(piece => piece.Length - 14));
                Assert.Equal(new byte[] { 0x41, 7, 8, 9 }, client.ReadPacket(4).Skip(12).ToArray());
            }
        }

        [Fact]
        public void TheArchiveIsPlayedFromTheStartTimeToAUserWithoutAPasswordAndTheConnectionEndsWithIt()
        {
            int port = NativeRequestsTests.FreePort();
            var frames = Enumerable.Range(0, 10).Select(i => i % 5 == 0 ? KeyFrame : OtherFrame).ToList();
            // A new server's "root" has no password (PassHash "").
            using (Start(port, frames, configure: config => config.Users.Add(new User { Name = "root" })))
            using (var client = new RtspTestClient(port))
            {
                string url = "rtsp://127.0.0.1:" + port + "/rtsp?channelid=" + ServerOf010.ChannelId + "&mode=archive&starttime=01.05.2024%2012:00:00.300&speed=2";
                Assert.StartsWith("RTSP/1.0 401 Unauthorized", client.Send("DESCRIBE", url));
                Assert.StartsWith("RTSP/1.0 401 Unauthorized", client.Send("DESCRIBE", url, "Authorization: Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("root:pw"))));
                string describe = client.Send("DESCRIBE", url, "Authorization: Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("root:")));
                Assert.Contains("a=range:clock=20240501T120000Z-", describe);
                string setup = client.Send("SETUP", url + "/track1", "Transport: RTP/AVP/TCP;unicast;interleaved=0-1");
                client.Send("PLAY", url, "Session: " + Header(setup, "Session"));

                // From 12:00:00.300 on the first key frame is the sixth frame: it, then the four after it, then the end.
                var stopwatch = Stopwatch.StartNew();
                var payloads = new List<byte>();
                byte[] packet;
                while ((packet = client.TryReadPacket()) != null)
                {
                    payloads.Add(packet[12]);
                }
                Assert.Equal(new byte[] { 0x67, 0x65, 0x41, 0x41, 0x41, 0x41 }, payloads.ToArray());
                Assert.InRange(stopwatch.ElapsedMilliseconds, 150, 5000);
            }
        }

        [Fact]
        public void RequestsForAnotherChannelOrTransportOrOutOfOrderAreAnsweredWithTheirStatus()
        {
            int port = NativeRequestsTests.FreePort();
            using (Start(port, new[] { KeyFrame }))
            using (var client = new RtspTestClient(port))
            {
                string url = "rtsp://127.0.0.1:" + port + "/rtsp?channelid=" + ServerOf010.ChannelId + "&login=admin&password=pw";
                Assert.StartsWith("RTSP/1.0 403 Forbidden", client.Send("DESCRIBE", url.Replace(ServerOf010.ChannelId.ToString(), Guid.NewGuid().ToString())));
                Assert.StartsWith("RTSP/1.0 400 Bad Request", client.Send("DESCRIBE", url + "&speed=fast"));
                Assert.StartsWith("RTSP/1.0 200 OK", client.Send("DESCRIBE", url));
                Assert.StartsWith("RTSP/1.0 461 Unsupported Transport", client.Send("SETUP", url + "/track1", "Transport: RTP/AVP;unicast;client_port=5000-5001"));
                string setup = client.Send("SETUP", url + "/track1", "Transport: RTP/AVP/TCP;unicast;interleaved=0-1");
                Assert.StartsWith("RTSP/1.0 200 OK", setup);
                Assert.StartsWith("RTSP/1.0 400 Bad Request", client.Send("PLAY", url, "Session: " + Header(setup, "Session") + "1"));
                Assert.StartsWith("RTSP/1.0 400 Bad Request", client.Send("PLAY", url, "Session: " + Header(setup, "Session"), 2));
            }
        }

        [Fact]
        public void WithoutALicenceLiveVideoOfTheConfigsChannelIsRefusedAsForAnUnknownChannel()
        {
            int port = NativeRequestsTests.FreePort();
            using (Start(port, new List<byte[]>(), licensed: false))
            using (var client = new RtspTestClient(port))
            {
                string url = "rtsp://127.0.0.1:" + port + "/rtsp?channelid=" + ServerOf010.ChannelId + "&login=admin&password=pw";
                Assert.StartsWith("RTSP/1.0 403 Forbidden", client.Send("DESCRIBE", url));
            }
        }

        internal static string Header(string response, string name)
        {
            return response.Split('\n').First(line => line.StartsWith(name + ":")).Substring(name.Length + 1).Trim();
        }

        /// <summary>The access units of an H.264 stream that starts each with an access unit delimiter.</summary>
        private static List<byte[]> SplitAccessUnits(byte[] stream)
        {
            var starts = new List<int>();
            for (int i = 0; i + 4 < stream.Length; i++)
            {
                if (stream[i] == 0 && stream[i + 1] == 0 && stream[i + 2] == 0 && stream[i + 3] == 1 && (stream[i + 4] & 0x1F) == 9)
                {
                    starts.Add(i);
                }
            }
            starts.Add(stream.Length);
            return starts.Take(starts.Count - 1).Select((start, i) => stream.Skip(start).Take(starts[i + 1] - start).ToArray()).ToList();
        }

        private static string Run(string program, string arguments)
        {
            var info = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                string error = process.StandardError.ReadToEnd();
                Assert.True(process.WaitForExit(60000), program + " did not end");
                Assert.True(process.ExitCode == 0, program + " failed: " + error);
                return output;
            }
        }

        /// <summary>An RTSP client over one TCP connection: requests with consecutive CSeq, and the interleaved packets that come after PLAY.</summary>
        internal sealed class RtspTestClient : IDisposable
        {
            private readonly TcpClient _client;
            private readonly Stream _stream;
            private int _cseq;

            public RtspTestClient(int port)
            {
                _client = new TcpClient("127.0.0.1", port) { ReceiveTimeout = 10000 };
                _stream = _client.GetStream();
            }

            /// <summary>Sends the request (the CSeq skips ahead by skip - 1) and returns the answer's head.</summary>
            public string Send(string method, string url, string header = null, int skip = 1)
            {
                _cseq += skip;
                string request = method + " " + url + " RTSP/1.0\r\nCSeq: " + _cseq + "\r\n" + (header == null ? string.Empty : header + "\r\n") + "\r\n";
                byte[] data = Encoding.ASCII.GetBytes(request);
                _stream.Write(data, 0, data.Length);
                var answer = new StringBuilder();
                while (!answer.ToString().EndsWith("\r\n\r\n"))
                {
                    answer.Append((char)ReadByte());
                }
                string head = answer.ToString();
                string length = head.Split('\n').FirstOrDefault(line => line.StartsWith("Content-Length:"));
                if (length != null)
                {
                    for (int i = int.Parse(length.Substring(15).Trim()); i > 0; i--)
                    {
                        answer.Append((char)ReadByte());
                    }
                }
                return answer.ToString();
            }

            /// <summary>The next RTP packet, which must come on the channel.</summary>
            public byte[] ReadPacket(byte channel)
            {
                Assert.Equal('$', ReadByte());
                Assert.Equal(channel, ReadByte());
                int length = (ReadByte() << 8) | ReadByte();
                var packet = new byte[length];
                for (int i = 0; i < length; i++)
                {
                    packet[i] = (byte)ReadByte();
                }
                return packet;
            }

            /// <summary>The next RTP packet, or null when the server closed the connection.</summary>
            public byte[] TryReadPacket()
            {
                int marker = _stream.ReadByte();
                if (marker < 0)
                {
                    return null;
                }
                Assert.Equal('$', marker);
                ReadByte();
                int length = (ReadByte() << 8) | ReadByte();
                var packet = new byte[length];
                for (int i = 0; i < length; i++)
                {
                    packet[i] = (byte)ReadByte();
                }
                return packet;
            }

            private int ReadByte()
            {
                int value = _stream.ReadByte();
                Assert.True(value >= 0, "The server closed the connection");
                return value;
            }

            public void Dispose()
            {
                _client.Close();
            }
        }
    }
}
