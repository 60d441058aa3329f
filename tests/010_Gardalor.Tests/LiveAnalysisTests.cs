using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using CommonTools.Algorithms.Tracking;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ClientServer.WebSockets;
using Gardalor.Network.WebSockets.Dto;
using Gardalor.RealTimeFrameProviding;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Gardalor010.Tests
{
    /// <summary>
    /// JPEG frames sent over the web socket API (as a server sends its channels' frames) reach the video analysts of their channel,
    /// whose events a subscriber of the channel reads.
    /// </summary>
    public class LiveAnalysisTests
    {
        private static readonly DateTime Start = new DateTime(2024, 3, 1, 9, 0, 0, DateTimeKind.Utc);

        [Fact]
        public void TheQueueCounterCountsTheCrowdInItsZoneOnceItHasLearnedTheScene()
        {
            using (var server = Analysed(new Guid("AFB97843-1E21-432D-92D7-B7A8E271B321"), "012_part.dll", "027_Common.dll", "074_AnalysisBricks.dll"))
            using (WebSocketConnection connection = Subscribed(server, out BlockingCollection<JObject> events))
            {
                // Six minutes of the empty scene, a frame a second (the counter's slow background learns for 360 s). Someone passing
                // along the top edge, outside the counted zone, keeps motion in the scene: the counter analyses frames with motion only.
                byte[][] empty = { Picture(new Rectangle(0, 0, 8, 4)), Picture(new Rectangle(80, 0, 8, 4)) };
                for (int i = 0; i < 366; i++)
                {
                    Send(connection, empty[i % 2], Start.AddSeconds(i));
                }
                Assert.Equal(0, (int)WaitFor(events, "QueueCountVisEvent", counts => (int)counts["Data"][0]["Cnt"] >= 0)["Data"][0]["Cnt"]);

                // A crowd of 48 x 32 pixels comes into the zone.
                var crowd = new Rectangle(40, 40, 48, 32);
                Send(connection, Picture(new Rectangle(0, 0, 8, 4), crowd), Start.AddSeconds(366));

                // A person is 8 x 6 pixels in the counter's 80 x 60 picture (HumanRect 0.1 x 0.1), counted from 55% of it: 384 / 26.4 = 14.
                Assert.Equal(14, (int)WaitFor(events, "QueueCountVisEvent", counts => (int)counts["Data"][0]["Cnt"] > 0)["Data"][0]["Cnt"]);
            }
        }

        [Fact]
        public void TheTrackingAnalystFollowsAPersonWalkingThroughTheScene()
        {
            using (var server = Analysed(new Guid("86C4DA90-11F3-4EF6-9420-8EAEB1D565A0"), "011_Utils.dll", "028_Common.dll", "048_CommonTools.dll",
                       "GUISDK.dll", "AnalyseTools.dll", "TrackingEngine.dll"))
            using (WebSocketConnection connection = Subscribed(server, out BlockingCollection<JObject> events))
            {
                // Half a second of the empty scene, then a person of 16 x 24 pixels walks to the right, 4 pixels a tenth of a second.
                for (int i = 0; i < 5; i++)
                {
                    Send(connection, Picture(), Start.AddMilliseconds(100 * i));
                }
                for (int i = 0; i < 25; i++)
                {
                    Send(connection, Picture(new Rectangle(20 + 4 * i, 48, 16, 24)), Start.AddMilliseconds(500 + 100 * i));
                }

                // Moving in the alert zone (the whole frame, by default), it is saved the first time, where it is at the frame's time (in
                // 65000ths of the frame), then told each frame on the same trajectory.
                JObject alert = WaitFor(events, "TrackAlertSaveableEvent", _ => true);
                Assert.Equal((int)AlertZoneType.MovingInZone, (int)alert["AlertType"]);
                int step = (int)(((DateTime)alert["EventTime"] - Start).TotalMilliseconds - 500) / 100;
                AssertAt((20 + 4 * step) / 160.0, alert["XLib"]);
                AssertAt(16 / 160.0, alert["WLib"]);
                AssertAt(48 / 120.0, alert["YLib"]);
                JObject last = WaitFor(events, "TrackAlertEvent", moving => (double)moving["XLib"] >= 100 / 160.0 * 65000);
                Assert.Equal(alert["TrajectoryId"], last["TrajectoryId"]);
            }
        }

        /// <summary>The place in 65000ths of the frame is the fraction's, give or take a pixel.</summary>
        private static void AssertAt(double fraction, JToken place)
        {
            Assert.InRange((double)place, (fraction - 1 / 160.0) * 65000, (fraction + 1 / 160.0) * 65000);
        }

        /// <summary>A grey scene of 160 x 120 with the white boxes, as JPEG.</summary>
        internal static byte[] Picture(params Rectangle[] boxes)
        {
            using (var bitmap = new Bitmap(160, 120))
            using (var graphics = Graphics.FromImage(bitmap))
            using (var jpeg = new MemoryStream())
            {
                graphics.Clear(Color.FromArgb(90, 90, 90));
                foreach (Rectangle box in boxes)
                {
                    graphics.FillRectangle(new SolidBrush(Color.FromArgb(250, 250, 250)), box);
                }
                bitmap.Save(jpeg, ImageFormat.Jpeg);
                return jpeg.ToArray();
            }
        }

        /// <summary>The server (with its test licence) with the plug-ins' files in its plug-ins folder, running its channel with the analyst attached.</summary>
        private static ServerOf010 Analysed(Guid analystId, params string[] plugins)
        {
            return new ServerOf010(config => config.ChannelsConfig.SecChannels.Single().AttachedAnalysts.Add(analystId), prepareDataFolder: folder =>
            {
                foreach (string plugin in plugins)
                {
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, plugin), Path.Combine(folder, "Plugins", plugin));
                }
            });
        }

        /// <summary>A connection of the admin, subscribed to the channel's events (as JSON of the events with their type).</summary>
        internal static WebSocketConnection Subscribed(ServerOf010 server, out BlockingCollection<JObject> events)
        {
            var connection = new WebSocketConnection(new WebSocketServerUrls(new ServerUrls(server.Url), ServerOf010.Admin), new ServersUrlAvailabilityMonitor());
            connection.StartAsync().Wait();
            var received = new BlockingCollection<JObject>();
            connection.MessageReceived += message =>
            {
                if (message.CommandType == CommandType.ProcessCoreEvent)
                {
                    received.Add(JObject.Parse(Encoding.UTF8.GetString(message.Data)));
                }
            };
            var subscribe = new SubscribeEventsCommand
            {
                RequestId = Guid.NewGuid(),
                CommandType = CommandType.SubscribeEventsCommand,
                SubscribeEventsParams = new SubscribeEventsParams { CameraId = ServerOf010.ChannelId, EventFormat = EventFormat.Raw }
            };
            Assert.Equal(MessageCode.Ok, connection.SendCommandAsync(subscribe).Result.MessageCode);
            events = received;
            return connection;
        }

        internal static void Send(WebSocketConnection connection, byte[] jpeg, DateTime time)
        {
            connection.SendBytesAsync(FrameMessageCodec.Serialize(new RawFrameWrapper(Gardalor.Archiving.FrameTypes.Video, time, jpeg), ServerOf010.ChannelId)).Wait();
        }

        /// <summary>The next event of the type (by its class name) that is wanted, within 30 s.</summary>
        private static JObject WaitFor(BlockingCollection<JObject> events, string type, Func<JObject, bool> wanted)
        {
            DateTime deadline = DateTime.UtcNow.AddSeconds(30);
            JObject received;
            while (events.TryTake(out received, deadline - DateTime.UtcNow > TimeSpan.Zero ? deadline - DateTime.UtcNow : TimeSpan.Zero))
            {
                if (received["$type"].ToString().Split(',')[0].Split('.').Last() == type && wanted(received))
                {
                    return received;
                }
            }
            throw new Xunit.Sdk.XunitException("No " + type + " came");
        }
    }
}
