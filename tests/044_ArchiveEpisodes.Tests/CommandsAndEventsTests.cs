using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.Config.ConfigProviding;
using Gardalor.RealTimeFrameProviding;
using Xunit;

public class CommandsAndEventsTests
{
    [Guid("5B0D2C11-8E0A-4F60-9D55-3C9F0B7A1E21")]
    public class DoorOpened : RawEvent
    {
    }

    private class Resolver : IServerForChannelResolver
    {
        public readonly Dictionary<Guid, SecServer> Owners = new Dictionary<Guid, SecServer>();
        public readonly Dictionary<Guid, SecServer> Reserves = new Dictionary<Guid, SecServer>();

        public SecServer FindServerByChannel(Guid channelId)
        {
            return Owners[channelId];
        }

        public SecServer FindReservingServerByChannel(Guid channelId)
        {
            SecServer server;
            return Reserves.TryGetValue(channelId, out server) ? server : null;
        }

        public SecServer FindServer(Guid serverId)
        {
            return Owners.Values.Concat(Reserves.Values).FirstOrDefault(s => s.Id == serverId);
        }
    }

    private class Urls : IServerUrlsSet
    {
        public readonly List<ServerUrls> List = new List<ServerUrls>();

        public void AddServerUrls(ServerUrls urls)
        {
            List.Add(urls);
        }

        public List<ServerUrls> GetServerUrlsList()
        {
            return List;
        }
    }

    private class Channels : IRtChannelsController
    {
        public readonly Dictionary<Guid, RealTimeCameraChannel> Running = new Dictionary<Guid, RealTimeCameraChannel>();

        public RealTimeCameraChannel GetRealTimeCameraChannel(Guid channelId)
        {
            RealTimeCameraChannel channel;
            return Running.TryGetValue(channelId, out channel) ? channel : null;
        }

        public IEnumerable<RealTimeCameraChannel> GetAllRealTimeCameraChannels()
        {
            return Running.Values;
        }

        public void RemoveAllRtChannels()
        {
            Running.Clear();
        }
    }

    private class Recorder : CommandProcessor
    {
        public readonly List<ChannelCommand> Commands = new List<ChannelCommand>();

        public override void ExecCommand(ChannelCommand command, bool executeAsync = true)
        {
            Commands.Add(command);
        }
    }

    private static SecServer Server(LoopbackHttpServer server)
    {
        return new SecServer { Id = Guid.NewGuid(), Ip = "127.0.0.1", Port = server.Port };
    }

    [Fact]
    public void ACommandIsSplitByTheServersThatOwnItsChannelsAndAlsoGoesToTheReservingServer()
    {
        var received = new List<Tuple<int, ChannelCommandRequest>>();
        Func<int, LoopbackHttpServer> start = n => LoopbackHttpServer.ForRequests(r =>
        {
            lock (received)
            {
                received.Add(Tuple.Create(n, (ChannelCommandRequest)r));
            }
            return new object[] { true };
        });
        using (var first = start(1))
        using (var second = start(2))
        using (var reserve = start(3))
        {
            Guid a = Guid.NewGuid(), b = Guid.NewGuid(), c = Guid.NewGuid();
            var resolver = new Resolver();
            SecServer firstServer = Server(first), secondServer = Server(second);
            resolver.Owners[a] = firstServer;
            resolver.Owners[b] = firstServer;
            resolver.Owners[c] = secondServer;
            resolver.Reserves[c] = Server(reserve);

            new RoutingCommandProcessor(AuthInfo.CreateFromStrings("operator", "pw"), resolver)
                .ExecCommand(new SwitchManualRecCommand(new[] { a, b, c }, true), false);

            Assert.Equal(new[] { a, b }, received.Single(r => r.Item1 == 1).Item2.Command.ChannelIds);
            Assert.Equal(new[] { c }, received.Single(r => r.Item1 == 2).Item2.Command.ChannelIds);
            Assert.Contains(c, received.Single(r => r.Item1 == 3).Item2.Command.ChannelIds);
            Assert.True(received.All(r => ((SwitchManualRecCommand)r.Item2.Command).SwitchOn));
        }
    }

    [Fact]
    public void AManualRecordingSwitchGoesToTheReservingServerOfEachChannelEvenWhenThatServerOwnsAnother()
    {
        var received = new List<Tuple<int, ChannelCommandRequest>>();
        Func<int, LoopbackHttpServer> start = n => LoopbackHttpServer.ForRequests(r =>
        {
            lock (received)
            {
                received.Add(Tuple.Create(n, (ChannelCommandRequest)r));
            }
            return new object[] { true };
        });
        using (var first = start(1))
        using (var second = start(2))
        using (var reserve = start(3))
        {
            Guid a = Guid.NewGuid(), b = Guid.NewGuid(), c = Guid.NewGuid();
            var resolver = new Resolver();
            SecServer firstServer = Server(first), secondServer = Server(second);
            resolver.Owners[a] = firstServer;
            resolver.Owners[b] = firstServer;
            resolver.Owners[c] = secondServer;
            resolver.Reserves[a] = secondServer;
            resolver.Reserves[b] = Server(reserve);

            new RoutingCommandProcessor(AuthInfo.CreateFromStrings("operator", "pw"), resolver)
                .ExecCommand(new SwitchManualRecCommand(new[] { c, a, b }, true), false);

            Assert.Equal(new[] { a, b }, received.Single(r => r.Item1 == 1).Item2.Command.ChannelIds);
            Assert.Equal(new[] { c, a }, received.Single(r => r.Item1 == 2).Item2.Command.ChannelIds);
            Assert.Equal(new[] { b }, received.Single(r => r.Item1 == 3).Item2.Command.ChannelIds);
        }
    }

    [Fact]
    public void SystemEventsGoToEveryServerAndChannelEventsToTheirChannel()
    {
        var raised = new List<CoreEvent>();
        using (var server = LoopbackHttpServer.ForRequests(r =>
        {
            raised.Add(((GenerateSystemEventRequest)r).CoreEvent);
            return new object[] { true };
        }))
        {
            var urls = new Urls();
            urls.AddServerUrls(new ServerUrls(server.Url));
            var channels = new Channels();
            var recorder = new Recorder();
            var channel = Guid.NewGuid();
            channels.Running[channel] = new RealTimeCameraChannel(channel, recorder);
            var relay = new SystemEventRelay(channels, new ServerSystemEventsChannel(urls));
            var initiator = new SystemInitiator(SystemInitiatorTypes.Core);

            relay.GenerateCoreEventOnServer(CoreEvent.CreateSystemEvent(new DoorOpened { Comment = "system" }, initiator, EventCategories.None));
            relay.GenerateCoreEventOnServer(CoreEvent.CreateChannelEvent(channel, new DoorOpened { Comment = "channel" }, initiator, EventCategories.None));
            relay.GenerateCoreEventOnServer(CoreEvent.CreateChannelEvent(Guid.NewGuid(), new DoorOpened(), initiator, EventCategories.None));

            Assert.Equal("system", raised.Single().RawEvent.Comment);
            Assert.Equal("channel", ((GenerateEventCommand)recorder.Commands.Single()).CoreEvent.RawEvent.Comment);
        }
    }

    [Fact]
    public void ASubscriberGetsOnlyTheSelectedSystemEventsAndResubscribingReplacesTheHandler()
    {
        var events = new List<string>();
        var channel = new TestChannel();
        var relay = new SystemEventRelay(new Channels(), channel);
        var subscriber = Guid.NewGuid();

        relay.SubscribeSystemEvent(subscriber, typeof(ServerConfigApplyEvent), (s, e) => events.Add("old"));
        relay.SubscribeSystemEvent(subscriber, typeof(DoorOpened), (s, e) => events.Add("door"));
        channel.Raise(new DoorOpened());
        channel.Raise(new ServerConfigApplyEvent("domain"));
        relay.UnsubscribeAllSystemEvents();
        channel.Raise(new DoorOpened());

        Assert.Equal(new[] { "door" }, events);
    }

    private class TestChannel : ServerSystemEventsChannel
    {
        public TestChannel()
            : base(new Urls())
        {
        }

        public void Raise(RawEvent rawEvent)
        {
            DistributeSystemEvent(this, new NewChannelEventEventArgs(CoreEvent.CreateSystemEvent(rawEvent, null, EventCategories.None)));
        }
    }

    [Fact]
    public void TheCatalogListsOnlyServerEvents()
    {
        var descriptions = new Dictionary<Guid, EventDescription>
        {
            { typeof(ServerSide).GUID, new EventDescription(typeof(ServerSide)) },
            { typeof(DoorOpened).GUID, new EventDescription(typeof(DoorOpened)) }
        };

        var serverEvents = new ServerEventCatalog(descriptions).ServerEventDescriptions.ToList();

        Assert.Equal(typeof(ServerSide), serverEvents.Single().EventType);
    }

    [EventTreePath("EventTree.Server", "Disks")]
    [Guid("5B0D2C11-8E0A-4F60-9D55-3C9F0B7A1E22")]
    public class ServerSide : RawEvent
    {
    }
}
