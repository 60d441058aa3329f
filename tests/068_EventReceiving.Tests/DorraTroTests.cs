using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using CommonTools.Tools.SharedResource;
using DorraTro;
using DorraTro.Settings.ChannelSettings;
using DorraTro.Settings.GeneralSettings;
using ExternalSystems.Common;
using ExternalSystems.Common.Events;
using ExternalSystems.GuiCommon;
using ExternalSystems.GuiCommon.TestConnection;
using Gardalor;
using Gardalor.RealTimeFrameProviding;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Stubs.DorraTro;
using Xunit;

namespace DorraTroEventReceiving.Tests
{
    [Collection("DorraTro")]
    public class DorraTroTests : IDisposable
    {
        private const string Rooms = "[{\"id\":\"r1\",\"name\":\"Hall\",\"node_type\":\"room\",\"parent_id\":null,\"children\":["
            + "{\"id\":\"n1\",\"name\":\"Turnstile 1\",\"node_type\":\"device\",\"parent_id\":\"r1\",\"device_id\":\"d1\",\"access_zone_id1\":\"r1\"},"
            + "{\"id\":\"r2\",\"name\":\"Office\",\"node_type\":\"room\",\"parent_id\":\"r1\",\"children\":["
            + "{\"id\":\"n2\",\"name\":\"Door 2\",\"node_type\":\"device\",\"parent_id\":\"r2\",\"device_id\":\"d2\",\"access_zone_id1\":\"r2\"}]}]}]";

        private readonly DorraTroServerStub _stub = new DorraTroServerStub { RoomsJson = Rooms };
        private readonly PluginHost _host = new PluginHost(new McLogManager(null), new NewtonsoftJsonConverter());

        public DorraTroTests()
        {
            _stub.AddUser("operator", "secret");
            _host.LoadPlugins(new[] { typeof(ExternalObjectsIndex).Assembly, typeof(DorraTroRawEvent).Assembly, Assembly.Load("068_EventReceiving") });
            // The settings dialog's plug-in, created as the client's host does (the whole client
            // assembly can't be scanned here: its tree view types need WPF).
            var guiCommonPlugin = (IPlugin)Activator.CreateInstance(typeof(EventProcessorConfigurator<,>).Assembly.GetType("GuiCommonPlugin"), true);
            guiCommonPlugin.Initialize(_host);
        }

        public void Dispose()
        {
            _stub.Dispose();
        }

        [Fact]
        public async Task ServerProcessorRaisesTheEventsOfTheSelectedDevicesFromAllPages()
        {
            var channel = DorraTroChannelSettings();
            channel.EventReceivingSettings.IsObjectFilteringEnabled = true;
            channel.EventReceivingSettings.MonitoringObjects[ExternalSystemObjectTypes.Devices].Add(new MonitoringObject { Key = "d1", Name = "Turnstile 1" });
            var raised = new ConcurrentQueue<RawEvent>();

            EventProcessor processor = StartProcessor(Settings("secret"), channel, raised);
            // Added after the first poll (sign-in, then the log): the pooled client polls from its creation, before
            // the processor listens to it, and looks back only 5 s.
            await WaitUntil(() => _stub.Requests.Count >= 2);
            for (int i = 0; i < 12; i++)
            {
                _stub.AddEvent(Event("e" + i, "d1", "Turnstile 1", "17"));
            }

            _stub.AddEvent(Event("x", "d2", "Door 2", "5100"));
            await WaitUntil(() => raised.Count >= 12);
            processor.Stop();

            List<DorraTroRawEvent> events = raised.Cast<DorraTroRawEvent>().ToList();
            Assert.Equal(12, events.Count);
            Assert.All(events, e => Assert.Equal("d1", e.DeviceId));
            Assert.Equal(new[] { "e0", "e1", "e10", "e11" }, events.Select(e => e.ExternalEventId).OrderBy(id => id, StringComparer.Ordinal).Take(4));
            Assert.Equal((int)DorraTroEventType.PassageWithId, events[0].EventTypeCode);
            Assert.Equal("Ivan Petrov", events[0].UserFullName);
            Assert.Contains("Ivan Petrov", events[0].GetDescription(null).Text);
            object pool = Assembly.Load("068_EventReceiving").GetType("DorraTro.EventReceiving.DorraTroEventsClientPool")
                .GetProperty("Instance", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).GetValue(null);
            Assert.Equal(0, pool.GetType().GetProperty("ConsumersCount").GetValue(pool));
        }

        [Fact]
        public async Task ConnectionTestSignsInAndHandsTheRoomTreeToTheObjectFilter()
        {
            (ConnectionTestStatus status, ExternalObjectsIndex objects) = await TestConnection(Settings("secret"));
            Assert.Equal(ConnectionTestStatus.TestSuccessful, status);
            List<IMonitorableObject> devices = objects.MonitorableObjectsByType[ExternalSystemObjectTypes.Devices];
            Assert.Equal(new[] { "d1", "d2" }, devices.Select(d => d.ToMonitoringObject().Key));
            Assert.Equal(new[] { "r1", "r2" }, devices.Select(d => d.ParentId));
            Assert.Equal(new[] { null, "r1" }, objects.ExternalObjectsByType[ExternalSystemObjectTypes.Devices].Select(r => r.ParentId));

            Assert.Equal(ConnectionTestStatus.HttpUnauthorized, (await TestConnection(Settings("wrong"))).Status);
            var noServer = Settings("secret");
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            noServer.HttpServerPort = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Assert.Equal(ConnectionTestStatus.NoConnection, (await TestConnection(noServer)).Status);
        }

        [Fact]
        public void SharedClientIsReusedForEqualSettingsAndDisposedWithItsLastConsumer()
        {
            var holder = SharedResourceHolder<Resource, DorraTroGeneralSettings, ResourceFactory>.Instance;
            Resource first = holder.GetResourceAsync(Settings("secret"), CancellationToken.None).Result;
            Resource same = holder.GetResourceAsync(Settings("secret"), CancellationToken.None).Result;
            Resource other = holder.GetResourceAsync(Settings("other"), CancellationToken.None).Result;

            Assert.Same(first, same);
            Assert.NotSame(first, other);
            Assert.True(first.IsDisposed);
            holder.RemoveConsumer();
            holder.RemoveConsumer();
            Assert.False(other.IsDisposed);
            holder.RemoveConsumer();
            Assert.True(other.IsDisposed);
            Assert.Equal(0, holder.ConsumersCount);
        }

        [Fact]
        public void ConsoleTestSavesTheDevicesAndLogsPolledEvents()
        {
            _stub.AddEvent(Event("c1", "d2", "Door 2", "5100"));
            string folder = Path.Combine(Path.GetTempPath(), "dorratro-console-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string previous = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(folder);
            try
            {
                var run = new Thread(() => DorraTro.Test.ConsoleTest.RunConnectionTest("127.0.0.1", _stub.Port, "operator", "secret", false)) { IsBackground = true };
                run.Start();
                Func<string> eventsLog = () => Directory.GetFiles(folder, "DorraTro.Events.*.log").Select(f => ReadShared(f)).FirstOrDefault() ?? string.Empty;
                Assert.True(SpinWait.SpinUntil(() => eventsLog().Contains("\"c1\""), 15000));
                _stub.Dispose();
                Assert.True(run.Join(15000));
                Assert.Contains("Turnstile 1", File.ReadAllText(Directory.GetFiles(folder, "DorraTro.devices.*.json").Single()));
            }
            finally
            {
                Directory.SetCurrentDirectory(previous);
            }
        }

        private EventProcessor StartProcessor(DorraTroGeneralSettings general, DorraTroChannelSettings channel, ConcurrentQueue<RawEvent> raised)
        {
            var processor = (EventProcessor)Activator.CreateInstance(_host.EventProcessors.Single(), true);
            processor.EventSink = (rawEvent, immediately) => raised.Enqueue(rawEvent);
            processor.Start(new PluginSettings
            {
                generalSettings = JsonConvert.SerializeObject(general),
                channelSpecificSettings = JsonConvert.SerializeObject(channel)
            });
            return processor;
        }

        private async Task<(ConnectionTestStatus Status, ExternalObjectsIndex Objects)> TestConnection(DorraTroGeneralSettings settings)
        {
            Type vmType = Assembly.Load("043_DorraTro").GetType("DorraTro.Settings.GeneralSettings.DorraTroGeneralSettingsVm");
            var generalVm = (GeneralSettingsViewModel<DorraTroGeneralSettings>)Activator.CreateInstance(vmType, settings);
            ExternalObjectsIndex objects = null;
            generalVm.ObjectsReceived += index => objects = index;
            var testVm = new TestConnectionViewModel(generalVm);
            testVm.TestConnectionCommand.Execute(null);
            await WaitUntil(() => !testVm.IsCheckingConnection);
            return (testVm.ConnectionTestStatus, objects);
        }

        private DorraTroGeneralSettings Settings(string password)
        {
            return new DorraTroGeneralSettings { ServerPath = "127.0.0.1", HttpServerPort = _stub.Port, UserName = "operator", Password = password, PollingPeriodMs = 100 };
        }

        private static DorraTroChannelSettings DorraTroChannelSettings()
        {
            return new DorraTroChannelSettings();
        }

        private static JObject Event(string id, string deviceId, string deviceName, string eventNameId)
        {
            return new JObject
            {
                ["id"] = id, ["time_label"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ["device_id"] = deviceId, ["device_name"] = deviceName,
                ["event_name_id"] = eventNameId, ["event_name"] = "Passage", ["fio"] = "Ivan Petrov", ["identifier"] = "0012345"
            };
        }

        private static string ReadShared(string path)
        {
            using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return reader.ReadToEnd();
            }
        }

        private static async Task WaitUntil(Func<bool> condition)
        {
            for (int i = 0; i < 300 && !condition(); i++)
            {
                await Task.Delay(50);
            }
        }

        public class Resource : IDisposable
        {
            public bool IsDisposed { get; private set; }

            public void Dispose()
            {
                IsDisposed = true;
            }
        }

        public class ResourceFactory : IResourceFactory<Resource, DorraTroGeneralSettings>
        {
            public Task<Resource> CreateResourceAsync(DorraTroGeneralSettings settings, CancellationToken cancellationToken)
            {
                return Task.FromResult(new Resource());
            }
        }
    }
}
