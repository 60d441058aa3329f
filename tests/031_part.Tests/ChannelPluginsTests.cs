using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Threading;
using Gardalor.Analysis.TrackerNS;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using PerseeSensor;
using Xunit;

namespace Server.Tests
{
    public class ChannelPluginsTests
    {
        /// <summary>The 3D people counter's analyst (007_PeopleCounting3DServerPersee).</summary>
        private static readonly Guid PeopleCounterAnalystId = new Guid("19E81851-F745-4F71-AE70-1D4B7BC3900B");

        [Fact]
        public void TheServerRunsTheAnalystItsConfigAttachesToTheChannelAndGetsItsEvents()
        {
            // The sensor stand-in on a loopback address of its own, so it does not meet the plug-in's own tests.
            using (var sensor = new SensorStandIn(IPAddress.Parse("127.0.0.2"), 12345, "", 2800))
            {
                var server = new TestServer(new System.Reflection.Assembly[0]);
                foreach (string plugin in new[] { "007_PeopleCounting3DServerPersee.dll", "071_Common.dll" })
                {
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, plugin), Path.Combine(server.Settings.PluginsFolder, plugin));
                }
                var secServer = new SecServer { Id = Guid.NewGuid(), Ip = "127.0.0.1", Port = server.Settings.Port };
                var counted = new SecChannel { Id = Guid.NewGuid(), Name = "Entrance", IpAndPort = "127.0.0.2", AttachedAnalysts = { PeopleCounterAnalystId } };
                var elsewhere = new SecChannel { Id = Guid.NewGuid(), Name = "Other server's", IpAndPort = "127.0.0.2", AttachedAnalysts = { PeopleCounterAnalystId } };
                var config = new CommonConfig { Servers = { secServer } };
                config.ChannelsConfig.RootSecObject.channels.Add(counted);
                config.ChannelsConfig.RootSecObject.channels.Add(elsewhere);
                config.ChannelsBindings[counted.Id] = new ChannelBindings { ServerId = secServer.Id };
                config.ChannelsBindings[elsewhere.Id] = new ChannelBindings { ServerId = Guid.NewGuid() };
                server.StoreConfig(config);

                using (server.Start())
                {
                    var channels = (RtChannelsHandler)server.Host.ServiceLocator.Resolve<IRtChannelsProvider>();
                    var events = new BlockingCollection<Tuple<Guid, RawEvent>>();
                    channels.EventReceiver.EventReceived += (channelId, rawEvent, save) => events.Add(Tuple.Create(channelId, rawEvent));

                    Assert.Equal(new[] { counted.Id }, channels.Analysers.Keys);
                    Assert.Single(channels.Analysers[counted.Id].Analysts);

                    // The analyst takes counts no sooner than 3 s after it started.
                    Thread.Sleep(3500);
                    sensor.Cross(2, 1);
                    Tuple<Guid, RawEvent> counting;
                    do
                    {
                        Assert.True(events.TryTake(out counting, 10000), "no counting event");
                    }
                    while (!(counting.Item2 is PeopleCountingEvent));
                    Assert.Equal(counted.Id, counting.Item1);
                    Assert.Equal(2, ((PeopleCountingEvent)counting.Item2).InCount);
                }
                Assert.Empty(((RtChannelsHandler)server.Host.ServiceLocator.Resolve<IRtChannelsProvider>()).Analysers);
            }
        }
    }
}
