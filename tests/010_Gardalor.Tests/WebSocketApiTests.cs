using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using System.Threading;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ClientServer.WebSockets;
using Gardalor.Config;
using Gardalor.Network.WebSockets.Dto;
using Gardalor.RealTimeFrameProviding;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PaxtonPlugin.EventReceiving.LiveEvent;
using Xunit;

namespace Gardalor010.Tests
{
    public class WebSocketApiTests
    {
        [Fact]
        public void ASignedInClientReceivesTheEventsOfTheCameraItSubscribedTo()
        {
            using (var server = StartServer())
            using (WebSocketConnection connection = Connect(ServerOf010.Admin))
            {
                var messages = new BlockingCollection<CommandResponse>();
                connection.MessageReceived += messages.Add;
                var subscribe = new SubscribeEventsCommand
                {
                    RequestId = Guid.NewGuid(),
                    CommandType = CommandType.SubscribeEventsCommand,
                    SubscribeEventsParams = new SubscribeEventsParams { CameraId = ServerOf010.ChannelId, EventFormat = EventFormat.Raw }
                };

                Assert.Equal(MessageCode.Ok, connection.SendCommandAsync(subscribe).Result.MessageCode);
                var distributor = server.Get<CoreEventsDistributor>();
                distributor.DistributeCoreEvent(CoreEvent.CreateChannelEvent(Guid.NewGuid(), new RawEvent { Comment = "elsewhere" }, InitiatorFactory.GetInitiator(SystemInitiatorTypes.Core), EventCategories.Alert));
                distributor.DistributeCoreEvent(CoreEvent.CreateChannelEvent(ServerOf010.ChannelId, new RawEvent { Comment = "at the gate" }, InitiatorFactory.GetInitiator(SystemInitiatorTypes.Core), EventCategories.Alert));

                CommandResponse message;
                Assert.True(messages.TryTake(out message, 10000));
                Assert.Equal(CommandType.ProcessCoreEvent, message.CommandType);
                Assert.Equal(subscribe.RequestId, message.RequestId);
                var received = (RawEvent)JsonConvert.DeserializeObject(Encoding.UTF8.GetString(message.Data), new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects });
                Assert.Equal("at the gate", received.Comment);
                Assert.False(messages.TryTake(out message, 500));

                var unsubscribe = new UnsubscribeEventsCommand { RequestId = Guid.NewGuid(), CommandType = CommandType.UnsubscribeEventsCommand, CameraId = ServerOf010.ChannelId };
                Assert.Equal(MessageCode.Ok, connection.SendCommandAsync(unsubscribe).Result.MessageCode);
                distributor.DistributeCoreEvent(CoreEvent.CreateChannelEvent(ServerOf010.ChannelId, new RawEvent { Comment = "later" }, InitiatorFactory.GetInitiator(SystemInitiatorTypes.Core), EventCategories.Alert));
                Assert.False(messages.TryTake(out message, 500));
            }
        }

        [Fact]
        public void ARawSubscriberGetsTheEventsWithTheirSavedFieldsInTheOrderTheyCame()
        {
            using (var server = StartServer())
            using (WebSocketConnection connection = LiveAnalysisTests.Subscribed(server, out BlockingCollection<JObject> events))
            {
                // Paxton's live event keeps its data in private fields.
                var paxton = (RawEvent)Activator.CreateInstance(typeof(LiveEventModel).Assembly.GetType("PaxtonPlugin.PaxtonEvent"), new LiveEventModel { UserId = 11, UserName = "Anna Berg" });
                var distributor = server.Get<CoreEventsDistributor>();
                distributor.DistributeCoreEvent(CoreEvent.CreateChannelEvent(ServerOf010.ChannelId, paxton, InitiatorFactory.GetInitiator(SystemInitiatorTypes.Core), EventCategories.Alert));
                for (int i = 0; i < 20; i++)
                {
                    distributor.DistributeCoreEvent(CoreEvent.CreateChannelEvent(ServerOf010.ChannelId, new RawEvent { Comment = i.ToString() }, InitiatorFactory.GetInitiator(SystemInitiatorTypes.Core), EventCategories.Alert));
                }

                Func<JObject> next = () =>
                {
                    JObject received;
                    Assert.True(events.TryTake(out received, 10000));
                    return received;
                };
                JObject first = next();
                Assert.Equal("Anna Berg", (string)first["UserName"]);
                Assert.Equal(11, (int)first["UserId"]);
                Assert.Equal(Enumerable.Range(0, 20).Select(i => i.ToString()), Enumerable.Range(0, 20).Select(i => (string)next()["Comment"]).ToList());
            }
        }

        [Fact]
        public void CommandsNeedASignedInUserAndAKnownType()
        {
            using (StartServer())
            {
                using (WebSocketConnection anonymous = Connect(AuthInfo.CreateFromStrings(string.Empty, string.Empty)))
                {
                    CommandResponse refused = anonymous.SendCommandAsync(new KeepAliveCommand { RequestId = Guid.NewGuid(), CommandType = CommandType.KeepAlive }).Result;
                    Assert.Equal(MessageCode.Error, refused.MessageCode);
                    Assert.Contains("Not authorized", Encoding.UTF8.GetString(refused.Data));
                }
                using (WebSocketConnection anonymous = Connect(AuthInfo.CreateFromStrings(string.Empty, string.Empty)))
                {
                    var wrongPassword = new AuthorizeCommand
                    {
                        RequestId = Guid.NewGuid(),
                        CommandType = CommandType.Authorize,
                        AuthorizeCommandParameters = new AuthorizeParameters { AuthInfo = AuthInfo.CreateFromStrings("admin", "wrong") }
                    };
                    Assert.Contains("Access denied", Encoding.UTF8.GetString(anonymous.SendCommandAsync(wrongPassword).Result.Data));
                }
                using (WebSocketConnection anonymous = Connect(AuthInfo.CreateFromStrings(string.Empty, string.Empty)))
                {
                    var authorize = new AuthorizeCommand
                    {
                        RequestId = Guid.NewGuid(),
                        CommandType = CommandType.Authorize,
                        AuthorizeCommandParameters = new AuthorizeParameters { AuthInfo = ServerOf010.Admin, ClientId = Guid.NewGuid() }
                    };
                    Assert.Equal(MessageCode.Ok, anonymous.SendCommandAsync(authorize).Result.MessageCode);
                    CommandResponse unknown = anonymous.SendCommandAsync(new KeepAliveCommand { RequestId = Guid.NewGuid(), CommandType = CommandType.MessageService }).Result;
                    Assert.Equal(MessageCode.Error, unknown.MessageCode);
                    Assert.Contains("No processor", Encoding.UTF8.GetString(unknown.Data));
                }
            }
        }

        private static ServerOf010 _server;

        private static ServerOf010 StartServer()
        {
            return _server = new ServerOf010();
        }

        private static WebSocketConnection Connect(AuthInfo authInfo)
        {
            var connection = new WebSocketConnection(new WebSocketServerUrls(new ServerUrls(_server.Url), authInfo), new ServersUrlAvailabilityMonitor());
            connection.StartAsync().Wait();
            Assert.True(connection.IsConnected);
            return connection;
        }
    }
}
