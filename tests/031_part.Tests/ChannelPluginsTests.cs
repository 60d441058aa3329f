using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using DorraTro.Settings.ChannelSettings;
using DorraTro.Settings.GeneralSettings;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Stubs.DorraTro;
using Gardalor.Analysis.TrackerNS;
using Gardalor.Archiving;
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
                var server = new TestServer(new[] { typeof(TestLicence).Assembly });
                CopyPlugins(server, "007_PeopleCounting3DServerPersee.dll", "071_Common.dll", "019_Server.dll", "GUISDK.dll");
                var secServer = new SecServer { Id = Guid.NewGuid(), Ip = "127.0.0.1", Port = server.Settings.Port };
                var counted = new SecChannel { Id = Guid.NewGuid(), Name = "Entrance", IpAndPort = "127.0.0.2", AttachedAnalysts = { PeopleCounterAnalystId } };
                var elsewhere = new SecChannel { Id = Guid.NewGuid(), Name = "Other server's", IpAndPort = "127.0.0.2", AttachedAnalysts = { PeopleCounterAnalystId } };
                var config = new CommonConfig { Servers = { secServer } };
                config.ChannelsConfig.RootSecObject.channels.Add(counted);
                config.ChannelsConfig.RootSecObject.channels.Add(elsewhere);
                config.ChannelsBindings[counted.Id] = new ChannelBindings { ServerId = secServer.Id };
                config.ChannelsBindings[elsewhere.Id] = new ChannelBindings { ServerId = Guid.NewGuid() };
                server.StoreConfig(config);
                // The analyst sends the sensor its line once it has logged in (its events of that may come before the test listens).
                var lineSent = new ManualResetEventSlim();
                sensor.Log += line => { if (line.StartsWith("received s#")) lineSent.Set(); };

                RtChannelsHandler channels;
                using (server.Start())
                {
                    channels = (RtChannelsHandler)server.Host.ServiceLocator.Resolve<IRtChannelsProvider>();
                    BlockingCollection<Tuple<Guid, RawEvent>> events = Received(channels);

                    Assert.Equal(new[] { counted.Id }, channels.Analysers.Keys);
                    Assert.Single(channels.Analysers[counted.Id].Analysts);

                    // Once the analyst has logged in to the sensor, the sensor reports 2 in and 1 out.
                    Assert.True(lineSent.Wait(TimeSpan.FromSeconds(15)));
                    sensor.Cross(2, 1);
                    // The analyst reports its counters (CountersUpdatedEvent of 071_Common, loaded from the plug-ins folder).
                    Tuple<Guid, RawEvent> counters = WaitFor(events, rawEvent => rawEvent.GetType().Name == "CountersUpdatedEvent" && ((dynamic)rawEvent).InCount == 2L);
                    Assert.NotNull(counters);
                    Assert.Equal(counted.Id, counters.Item1);
                    Assert.Equal(1L, ((dynamic)counters.Item2).OutCount);
                }
                Assert.Empty(channels.Analysers);
            }
        }

        [Fact]
        public void ThePeopleCounterSavesItsTotalsInTheEventArchiveAndRestoresThemAfterARestart()
        {
            using (var sensor = new SensorStandIn(IPAddress.Parse("127.0.0.2"), 12345, "", 2800))
            {
                var channel = new SecChannel { Id = Guid.NewGuid(), Name = "Entrance", IpAndPort = "127.0.0.2", AttachedAnalysts = { PeopleCounterAnalystId } };
                TestServer first = CountingServer(channel);
                using (first.Start())
                {
                    BlockingCollection<Tuple<Guid, RawEvent>> events = Received((RtChannelsHandler)first.Host.ServiceLocator.Resolve<IRtChannelsProvider>());
                    // Once the analyst has read the (empty) archive it saves its totals (looked for in the archive: the analyst
                    // raises that event once, 3 s after its start, maybe before the test listens); then 2 people go in.
                    var archive = new EventsArchiveReader(Path.Combine(first.DataFolder, "EventsArchive"));
                    Assert.True(SpinWait.SpinUntil(() => archive.FindSpecialEvents(new SpecialEventsSearchParams(null, typeof(PeopleCountingEvent).GUID,
                        null, null, null, true, 0, 0)).Events.Length > 0, 20000));
                    sensor.Cross(2, 0);
                    Assert.NotNull(WaitFor(events, rawEvent => (rawEvent as PeopleCountingEvent)?.InCount == 2));
                }

                TestServer restarted = CountingServer(channel);
                Directory.CreateDirectory(Path.Combine(restarted.DataFolder, "EventsArchive"));
                foreach (string file in Directory.GetFiles(Path.Combine(first.DataFolder, "EventsArchive")))
                {
                    File.Copy(file, Path.Combine(restarted.DataFolder, "EventsArchive", Path.GetFileName(file)));
                }
                using (restarted.Start())
                {
                    BlockingCollection<Tuple<Guid, RawEvent>> events = Received((RtChannelsHandler)restarted.Host.ServiceLocator.Resolve<IRtChannelsProvider>());
                    // No one crossed since: the counters start from the latest totals in the archive.
                    Assert.NotNull(WaitFor(events, rawEvent => rawEvent.GetType().Name == "CountersUpdatedEvent" && ((dynamic)rawEvent).InCount == 2L));
                }
            }
        }

        /// <summary>A server with the 3D people counter's plug-ins, running the channel.</summary>
        private static TestServer CountingServer(SecChannel channel)
        {
            var server = new TestServer(new[] { typeof(TestLicence).Assembly });
            CopyPlugins(server, "007_PeopleCounting3DServerPersee.dll", "071_Common.dll", "019_Server.dll", "GUISDK.dll");
            var secServer = new SecServer { Id = Guid.NewGuid(), Ip = "127.0.0.1", Port = server.Settings.Port };
            var config = new CommonConfig { Servers = { secServer } };
            config.ChannelsConfig.RootSecObject.channels.Add(channel);
            config.ChannelsBindings[channel.Id] = new ChannelBindings { ServerId = secServer.Id };
            server.StoreConfig(config);
            return server;
        }

        /// <summary>The DorraTro access-control event processor (068_EventReceiving).</summary>
        private static readonly Guid DorraTroProcessorId = new Guid("60177BAA-8E9E-4038-943A-2789B2FDB126");

        [Fact]
        public void TheServerStartsTheEventProcessorItsConfigAttachesWithTheStoredSettings()
        {
            using (var accessControl = new DorraTroServerStub())
            {
                accessControl.AddUser("operator", "secret");
                var server = new TestServer(new[] { typeof(TestLicence).Assembly });
                // The processor's plug-in in its two parts and the outside systems' common plug-in it is built on.
                CopyPlugins(server, "068_EventReceiving.dll", "038_DorraTro.dll", "072_Common.dll");
                var secServer = new SecServer { Id = Guid.NewGuid(), Ip = "127.0.0.1", Port = server.Settings.Port };
                var door = new SecChannel { Id = Guid.NewGuid(), Name = "Door", AttachedEventProcessors = { DorraTroProcessorId } };
                // The settings as the configurator stores the settings dialogs' answers (JSON text), binary-formatted.
                door.EventProcessorsSettings[DorraTroProcessorId] = Serialized(JsonConvert.SerializeObject(new DorraTroChannelSettings()));
                var config = new CommonConfig { Servers = { secServer } };
                config.GeneralPluginsSettings[DorraTroProcessorId] = Serialized(JsonConvert.SerializeObject(new DorraTroGeneralSettings
                {
                    ServerPath = "127.0.0.1", HttpServerPort = accessControl.Port, UserName = "operator", Password = "secret", PollingPeriodMs = 100
                }));
                config.ChannelsConfig.RootSecObject.channels.Add(door);
                config.ChannelsBindings[door.Id] = new ChannelBindings { ServerId = secServer.Id };
                server.StoreConfig(config);

                RtChannelsHandler channels;
                using (server.Start())
                {
                    channels = (RtChannelsHandler)server.Host.ServiceLocator.Resolve<IRtChannelsProvider>();
                    BlockingCollection<Tuple<Guid, RawEvent>> events = Received(channels);
                    // Added only now: an event raised before the test listens is lost, and the processor looks back only 5 s.
                    accessControl.AddEvent(new JObject
                    {
                        ["id"] = "e1", ["time_label"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ["device_id"] = "d1", ["device_name"] = "Turnstile 1",
                        ["event_name_id"] = "17", ["event_name"] = "Passage", ["fio"] = "Ivan Petrov", ["identifier"] = "0012345"
                    });

                    Tuple<Guid, RawEvent> passage = WaitFor(events, rawEvent => rawEvent.GetType().Name == "DorraTroRawEvent");
                    Assert.NotNull(passage);
                    Assert.Equal(door.Id, passage.Item1);
                    Assert.Equal("Ivan Petrov", ((dynamic)passage.Item2).UserFullName);
                }
                Assert.Empty(channels.EventProcessors);
            }
        }

        private static void CopyPlugins(TestServer server, params string[] files)
        {
            foreach (string file in files)
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(server.Settings.PluginsFolder, file));
            }
        }

        private static BlockingCollection<Tuple<Guid, RawEvent>> Received(RtChannelsHandler channels)
        {
            var events = new BlockingCollection<Tuple<Guid, RawEvent>>();
            channels.EventReceiver.EventReceived += (channelId, rawEvent, save) => events.Add(Tuple.Create(channelId, rawEvent));
            return events;
        }

        private static byte[] Serialized(object settings)
        {
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, settings);
                return stream.ToArray();
            }
        }

        private static Tuple<Guid, RawEvent> WaitFor(BlockingCollection<Tuple<Guid, RawEvent>> events, Func<RawEvent, bool> wanted)
        {
            DateTime deadline = DateTime.UtcNow.AddSeconds(15);
            Tuple<Guid, RawEvent> received;
            while (DateTime.UtcNow < deadline)
            {
                if (events.TryTake(out received, 1000) && wanted(received.Item2))
                {
                    return received;
                }
            }
            return null;
        }
    }
}
