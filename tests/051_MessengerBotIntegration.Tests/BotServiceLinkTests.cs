using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Gardalor.Archiving;
using Gardalor.MessengerBotIntegration.DataTransferObject;
using Gardalor.RealTimeFrameProviding;
using Newtonsoft.Json.Linq;
using Stubs.MessengerBot;
using Xunit;

namespace MessengerBotIntegration.Tests
{
    public class BotServiceLinkTests
    {
        private static readonly DateTime Nine = new DateTime(2024, 5, 6, 9, 0, 0, DateTimeKind.Utc);

        private static JToken WaitForCall(BotServiceStub bot, string method, Func<JToken, bool> matches = null)
        {
            Tuple<string, JToken> call = null;
            ServerOf051.WaitFor(() =>
            {
                lock (bot.Calls) call = bot.Calls.LastOrDefault(c => c.Item1 == method && (matches == null || matches(c.Item2)));
                return call != null;
            }, method);
            return call.Item2;
        }

        [Fact]
        public void TheServerLinksToTheBotHubSendsItsConfigAndAnswersFrameAndServerInfoRequests()
        {
            using (var bot = new BotServiceStub(ServerOf051.Account.UserName, ServerOf051.Account.PasswordHash))
            using (var server = new ServerOf051(bot.Url, withArchive: true))
            {
                JToken config = WaitForCall(bot, "UpdateConfig");
                Assert.Equal(ServerOf051.SystemToken, (Guid)config["SystemToken"]);
                Assert.Equal("Gate", (string)config["Config"]["Channels"][0]["Name"]);

                var archive = server.Get<ServerArchive>();
                foreach (int second in new[] { 1, 2, 3 })
                {
                    Assert.True(archive.Record(ServerOf051.ChannelId, "Gate", new RawFrameWrapper(FrameTypes.Video, Nine.AddSeconds(second), ArchiveDrives.MakeJpegFrames(1)[0])));
                }

                Guid archiveRequest = bot.SendRequest("getarchiveframe", ServerOf051.ChannelId, Nine.AddSeconds(2) + TimeZoneInfo.Local.GetUtcOffset(Nine));
                JToken frame = WaitForCall(bot, "PostFrame", call => (Guid)call["RequestId"] == archiveRequest);
                Assert.Equal(ServerOf051.SystemToken, (Guid)frame["SystemToken"]);
                Assert.Equal(Nine.AddSeconds(2), ((DateTime)frame["FrameTime"]).ToUniversalTime() - TimeZoneInfo.Local.GetUtcOffset(Nine));
                using (var picture = new Bitmap(new MemoryStream(Convert.FromBase64String((string)frame["Frame"]))))
                {
                    Assert.Equal(64, picture.Width);
                }

                Guid liveRequest = bot.SendRequest("GetRealTimeFrame", ServerOf051.ChannelId, DateTime.Now);
                JToken live = WaitForCall(bot, "PostFrame", call => (Guid)call["RequestId"] == liveRequest);
                Assert.Equal(Nine.AddSeconds(3), ((DateTime)live["FrameTime"]).ToUniversalTime() - TimeZoneInfo.Local.GetUtcOffset(Nine));

                Guid infoRequest = bot.SendRequest("getserverinfo", Guid.Empty, DateTime.Now);
                JToken info = WaitForCall(bot, "PostServerInfo", call => (Guid)call["RequestId"] == infoRequest);
                Assert.Equal(server.ServerId, (Guid)info["ServerId"]);
                Assert.Equal("This server", (string)info["ServerInfo"]["ServerName"]);
                Assert.Equal(1, (int)info["ChannelsInfo"]["TotalChannelsCount"]);
                Assert.Equal(0, (int)info["ChannelsInfo"]["BrokenChannelsCount"]);

                var link = server.Get<IMessengerBotClient>();
                link.SendNotificationAsync(new Notification()).Wait();
                link.SendMonitoringEventAsync(new SystemMonitoringEvent()).Wait();
                Assert.NotNull(WaitForCall(bot, "SendMessage"));
                Assert.NotNull(WaitForCall(bot, "PostSystemEvent"));
            }
        }

        [Fact]
        public void AFrameMissingFromTheArchiveGetsAnEmptyReplyAndAnotherServersChannelNone()
        {
            using (var bot = new BotServiceStub(ServerOf051.Account.UserName, ServerOf051.Account.PasswordHash))
            using (var server = new ServerOf051(bot.Url))
            {
                WaitForCall(bot, "UpdateConfig");
                Guid elsewhere = bot.SendRequest("getarchiveframe", Guid.NewGuid(), DateTime.Now);
                Guid missing = bot.SendRequest("getarchiveframe", ServerOf051.ChannelId, DateTime.Now);
                JToken empty = WaitForCall(bot, "PostFrame", call => (Guid)call["RequestId"] == missing);
                Assert.Equal(JTokenType.Null, empty["Frame"].Type);
                lock (bot.Calls)
                {
                    Assert.DoesNotContain(bot.Calls, call => call.Item1 == "PostFrame" && (Guid)call.Item2["RequestId"] == elsewhere);
                }
            }
        }

        [Fact]
        public void TurningTheIntegrationOffDeletesTheSystemFromTheBotService()
        {
            using (var bot = new BotServiceStub(ServerOf051.Account.UserName, ServerOf051.Account.PasswordHash))
            using (var server = new ServerOf051(bot.Url))
            {
                WaitForCall(bot, "UpdateConfig");
                server.StoreConfig(config => config.BotServiceSettings.IsBotServiceIntegrationDisabled = true);
                Assert.Equal(ServerOf051.SystemToken, (Guid)WaitForCall(bot, "DeleteSystem"));
            }
        }

        [Fact]
        public void AServerWhoseAccountTheBotServiceRefusesIsNotLinked()
        {
            using (var bot = new BotServiceStub(ServerOf051.Account.UserName, "another hash"))
            using (var server = new ServerOf051(bot.Url))
            {
                System.Threading.Thread.Sleep(3000);
                Assert.False(server.Get<IMessengerBotClient>().IsConnected);
                Assert.Equal(0, bot.ConnectionCount);
            }
        }
    }
}
