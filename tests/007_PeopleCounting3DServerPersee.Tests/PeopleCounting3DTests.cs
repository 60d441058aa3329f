using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Analysis;
using Gardalor.Analysis.TrackerNS;
using Gardalor.Archiving;
using Gardalor.RealTimeFrameProviding;
using PeopleCounting3D.Common;
using PeopleCounting3D.Common.Commands;
using PeopleCounting3D.Common.Events;
using PeopleCounting3D.Server;
using PerseeSensor;
using Moq;
using Xunit;

namespace PeopleCounting3D.Tests
{
    public class PeopleCounting3DTests
    {
        private readonly ConcurrentQueue<RawEvent> _events = new ConcurrentQueue<RawEvent>();

        [Fact]
        public void TheSensorsCountsAreAddedToTheArchivedTotalsAndTheDepthMapComesCut()
        {
            var host = new PluginHost(new McLogManager(null), new NewtonsoftJsonConverter());
            // The plug-in assemblies of the server's folder (GUISDK, a WPF library, does not load under Mono).
            host.LoadPlugins(new[] { typeof(PeopleCounting3DCommon).Assembly, Assembly.Load("007_PeopleCounting3DServerPersee") });
            Type analystType = host.Analysts.Single(t => t.IsSubclassOf(typeof(PeopleCounting3DAnalyst)));

            using (var sensor = new SensorStandIn(IPAddress.Loopback, 12345, "secret", 2800))
            using (var analyst = (VideoAnalyst)Activator.CreateInstance(analystType, true))
            {
                analyst.GenerateEvent = (e, save) => _events.Enqueue(e);
                var stored = new PeopleCountingEvent { InCount = 10, OutCount = 4 };
                analyst.Initialize(Guid.NewGuid(), ToolSet("127.0.0.1:80", "secret", stored), new PluginEnvironment());

                Wait<LineCoordinatesChangedEvent>(e => Math.Abs(e.P1.X - 0.1) < 1e-6 && Math.Abs(e.P2.X - 0.9) < 1e-6);
                // The archive is read no sooner than 3 s after start; counts made before that are kept.
                Thread.Sleep(3500);
                sensor.Cross(2, 1);

                Wait<PeopleCountingEvent>(e => e.InCount == 12 && e.OutCount == 5);
                Wait<CountersUpdatedEvent>(e => e.InCount == 12 && e.OutCount == 5);

                analyst.ProcessCommand(new EnableDepthMapCommand(DepthMapType.Cut));
                ImageData image = Wait<VisualsUpdatedDebugEvent>(e => true).ConvertToImageData();
                Assert.Equal(16, image.Size.Width);
                // The floor (2800 mm away) is cut and drawn black; the person (1800 mm tall) stays.
                Assert.Equal(new byte[] { 0, 0, 0 }, image.Data.Take(3).ToArray());
                Assert.Equal(new byte[] { 255, 255, 155 }, image.Data.Skip((6 * 16 + 8) * 3).Take(3).ToArray());
            }
        }

        [Fact]
        public void AfterAScheduledResetViewersSeeOnlyTheCountsSinceTheReset()
        {
            using (var sensor = new SensorStandIn(IPAddress.Loopback, 12345, "", 2800))
            using (var analyst = (VideoAnalyst)Activator.CreateInstance(Assembly.Load("007_PeopleCounting3DServerPersee").GetType("PeopleCounting3D.Server.Persee.Analyst"), true))
            {
                analyst.GenerateEvent = (e, save) => _events.Enqueue(e);
                // Hourly resets from 90 minutes ago: the last was 30 minutes ago, when 10 in and 4 out were stored.
                var schedule = new GeneralSettings(DateTime.UtcNow.AddMinutes(-90), new CounterResetPeriod(CounterResetPeriodType.Hourly), true);
                var environment = new PluginEnvironment { pluginSettings = new PluginSettings { generalSettings = schedule } };
                analyst.Initialize(Guid.NewGuid(), ToolSet("127.0.0.1", "", new PeopleCountingEvent { InCount = 10, OutCount = 4 }), environment);

                Thread.Sleep(3500);
                sensor.Cross(3, 1);

                Wait<PeopleCountingEvent>(e => e.InCount == 13 && e.OutCount == 5);
                Wait<CountersUpdatedEvent>(e => e.InCount == 3 && e.OutCount == 1);
            }
        }

        [Fact]
        public void AWrongPasswordNeverCountsAndTheRightOneThenConnects()
        {
            // The sensor runs from its start, so that a client it refuses can't take it down unseen.
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PerseeSensor.exe") + "\" 127.0.0.1 secret")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            using (Process sensor = Process.Start(start))
            {
                try
                {
                    sensor.StandardOutput.ReadLine();
                    using (var analyst = (VideoAnalyst)Activator.CreateInstance(Assembly.Load("007_PeopleCounting3DServerPersee").GetType("PeopleCounting3D.Server.Persee.Analyst"), true))
                    {
                        analyst.GenerateEvent = (e, save) => _events.Enqueue(e);
                        analyst.Initialize(Guid.NewGuid(), ToolSet("127.0.0.1", "wrong", null), new PluginEnvironment());
                        Wait<ConnectionLostEvent>(e => true);
                        sensor.StandardInput.WriteLine("in 1");
                        Thread.Sleep(1000);

                        Assert.DoesNotContain(_events, e => e is LineCoordinatesChangedEvent);
                        Assert.DoesNotContain(_events, e => e is CountersUpdatedEvent c && c.InCount > 0);
                    }

                    using (var analyst = (VideoAnalyst)Activator.CreateInstance(Assembly.Load("007_PeopleCounting3DServerPersee").GetType("PeopleCounting3D.Server.Persee.Analyst"), true))
                    {
                        analyst.GenerateEvent = (e, save) => _events.Enqueue(e);
                        analyst.Initialize(Guid.NewGuid(), ToolSet("127.0.0.1", "secret", null), new PluginEnvironment());
                        Wait<LineCoordinatesChangedEvent>(e => true);
                    }
                }
                finally
                {
                    if (!sensor.HasExited)
                    {
                        sensor.Kill();
                        // The next test listens on the sensor's port, which the process holds until it is gone.
                        sensor.WaitForExit();
                    }
                }
            }
        }

        [Fact]
        public void ACountersMessageSplitOverTwoReadsIsStillCounted()
        {
            var listener = new TcpListener(IPAddress.Loopback, 12345);
            listener.Start();
            try
            {
                Type type = Assembly.Load("007_PeopleCounting3DServerPersee").GetType("PeopleCounting3D.Server.Persee.DeviceDataProcessor");
                var counts = new BlockingCollection<CountingResult>();
                using (var processor = (IDisposable)Activator.CreateInstance(type, "127.0.0.1", ChannelSpecificSettings.GetDefaultSettings(), ""))
                {
                    type.GetEvent("CountersUpdated").AddEventHandler(processor, new Action<CountingResult>(counts.Add));
                    type.GetMethod("Start").Invoke(processor, null);
                    using (TcpClient device = listener.AcceptTcpClient())
                    {
                        NetworkStream stream = device.GetStream();
                        stream.Read(new byte[1024], 0, 1024);
                        foreach (string part in new[] { "!a#+#", "!c#1", "2#5#" })
                        {
                            byte[] bytes = Encoding.UTF8.GetBytes(part);
                            stream.Write(bytes, 0, bytes.Length);
                            Thread.Sleep(300);
                        }

                        Assert.True(counts.TryTake(out CountingResult result, 5000));
                        Assert.Equal(new CountingResult(12, 5), result);
                    }
                }
            }
            finally
            {
                listener.Stop();
            }
        }

        private T Wait<T>(Func<T, bool> match) where T : RawEvent
        {
            DateTime until = DateTime.UtcNow.AddSeconds(15);
            while (DateTime.UtcNow < until)
            {
                T found = _events.OfType<T>().FirstOrDefault(match);
                if (found != null)
                {
                    return found;
                }

                Thread.Sleep(50);
            }

            throw new TimeoutException("No " + typeof(T).Name + " came; got " + string.Join(", ", _events.Select(e => e.GetType().Name).Distinct()));
        }

        private static IPluginAnalystToolSet ToolSet(string ipAndPort, string password, RawEvent stored)
        {
            var channel = new Mock<IChannelDescription>();
            channel.Setup(c => c.IpAndPort).Returns(ipAndPort);
            channel.Setup(c => c.Password).Returns(password);
            var config = new Mock<IPluginsConfigReader>();
            config.Setup(c => c.FindChannel(It.IsAny<Guid>())).Returns(channel.Object);
            var archive = new Mock<IArchiveEventsReader>();
            archive.Setup(a => a.FindSpecialEvents(It.IsAny<SpecialEventsSearchParams>()))
                   .Returns(new FindSpecialEventsResult(stored == null ? new IArchiveEvent[0] : new IArchiveEvent[] { new StoredEvent(stored) }));
            var toolSet = new Mock<IPluginAnalystToolSet>();
            toolSet.Setup(t => t.ConfigReader).Returns(config.Object);
            toolSet.Setup(t => t.ArchiveEventsReader).Returns(archive.Object);
            return toolSet.Object;
        }

        private sealed class StoredEvent : IArchiveEvent
        {
            public StoredEvent(RawEvent rawEvent)
            {
                RawEvent = rawEvent;
            }

            public RawEvent RawEvent { get; }

            public Guid ChannelId => RawEvent.ChannelId;

            public EventCategories EventCategory => EventCategories.Simple;
        }
    }
}
