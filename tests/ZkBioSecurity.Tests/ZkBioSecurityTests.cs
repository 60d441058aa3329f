using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.RealTimeFrameProviding;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Stubs.ZkBioSecurity;
using Xunit;
using ZkBioSecurity;
using ZkBioSecurity.Settings.ChannelSettings;
using ZkBioSecurity.Settings.GeneralSettings;

namespace ZkBioSecurityIntegration.Tests
{
    [Collection("ZkBioSecurity")]
    public class ZkBioSecurityTests : IDisposable
    {
        private readonly ZkBioSecurityServerStub _stub = new ZkBioSecurityServerStub("token-1");
        private readonly PluginHost _host = new PluginHost(new McLogManager(null), new NewtonsoftJsonConverter());

        public ZkBioSecurityTests()
        {
            _host.LoadPlugins(new[] { typeof(ZkBioSecurityRawEvent).Assembly, typeof(EventTranslator).Assembly, typeof(ConnectionTestViewModel).Assembly });
            _stub.AddDevice(new JObject { ["id"] = "d1", ["name"] = "Gate A", ["sn"] = "SN1" });
            _stub.AddDoor(new JObject { ["id"] = "o1", ["name"] = "Front door", ["deviceId"] = "d1" });
            _stub.AddReader(new JObject { ["id"] = "r1", ["name"] = "Front door-In", ["doorId"] = "o1" });
        }

        public void Dispose()
        {
            _stub.Dispose();
        }

        [Fact]
        public async Task ServerProcessorRaisesTheNewTransactionsOfTheMonitoredObjectsInUtc()
        {
            var channel = new ZkBioSecurityChannelSettings();
            channel.EventReceivingSettings.IsObjectFilteringEnabled = true;
            channel.EventReceivingSettings.DeviceMonitoringList.Add(new ZkBioSecurityMonitoringObject { Id = "d1", Name = "Gate A" });
            var raised = new ConcurrentQueue<RawEvent>();

            Assert.Equal(new[] { typeof(ZkBioSecurityRawEvent) }, _host.ExternalEvents);
            var processor = (EventProcessor)Activator.CreateInstance(_host.EventProcessors.Single(), true);
            processor.EventSink = (rawEvent, immediately) => raised.Enqueue(rawEvent);
            processor.Start(new PluginSettings { generalSettings = JsonConvert.SerializeObject(Settings("token-1")), channelSpecificSettings = JsonConvert.SerializeObject(channel) });
            // Added after the first poll (check, then the log): the pooled client polls from its creation, before the
            // processor listens to it, and looks back only 5 s. Built first, so that they are added close together: a
            // poll that saw only some of them would skip the rest, of the same second.
            await WaitUntil(() => _stub.Requests.Count >= 2);
            string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            List<JObject> transactions = Enumerable.Range(0, 11).Select(i => Transaction("t" + i, time, "Gate A", "Front door")).ToList();
            transactions.Add(Transaction("other", time, "Lobby", "Side door"));
            transactions.ForEach(_stub.AddEvent);
            await WaitUntil(() => raised.Count >= 11);
            await Task.Delay(300);
            processor.Stop();

            List<ZkBioSecurityRawEvent> events = raised.Cast<ZkBioSecurityRawEvent>().ToList();
            Assert.Equal(11, events.Count);
            Assert.All(events, e => Assert.Equal("Gate A", e.DeviceName));
            Assert.Equal("Anna", events[0].Name);
            Assert.Equal(2, events[0].EventLevel);
            Assert.Equal(DateTime.ParseExact(time, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture).ToUniversalTime(), events[0].EventTime);
            Assert.Contains("Front door", events[0].GetDescription(null).Text);
            Assert.Equal(0, ZkBioSecurity.ClientPool.ZkBioSecurityEventsClientPool.Instance.ConsumersCount);
        }

        [Fact]
        public void StoppingAProcessorWhoseSettingsCouldNotBeReadReleasesNoConsumerOfThePool()
        {
            var processor = (EventProcessor)Activator.CreateInstance(_host.EventProcessors.Single(), true);
            processor.Start(new PluginSettings { generalSettings = JsonConvert.SerializeObject(Settings("token-1")), channelSpecificSettings = "{" });
            processor.Stop();
            Assert.Equal(0, ZkBioSecurity.ClientPool.ZkBioSecurityEventsClientPool.Instance.ConsumersCount);
        }

        [Fact]
        public async Task CursorSkipsTransactionsAlreadyTakenAndOlderThanTheLastOne()
        {
            DateTime now = DateTime.Now;
            _stub.AddEvent(Transaction("a", Format(now.AddSeconds(-2)), "Gate A", "Front door"));
            _stub.AddEvent(Transaction("b", Format(now.AddSeconds(-1)), "Gate A", "Front door"));
            using (var session = await new ServerConnector(Settings("token-1")).ConnectAsync(CancellationToken.None))
            {
                var controller = new NetworkEventController(new TransactionClient(session), new SyncState());
                Assert.Equal(new[] { "a", "b" }, (await controller.GetNewEventsAsync(CancellationToken.None)).Select(e => e.Id));
                Assert.Empty(await controller.GetNewEventsAsync(CancellationToken.None));

                _stub.AddEvent(Transaction("late", Format(now.AddSeconds(-2)), "Gate A", "Front door"));
                _stub.AddEvent(Transaction("c", Format(now.AddSeconds(1)), "Gate A", "Front door"));
                Assert.Equal(new[] { "c" }, (await controller.GetNewEventsAsync(CancellationToken.None)).Select(e => e.Id));
            }
        }

        [Fact]
        public async Task ConnectionTestHandsTheDevicesDoorsAndReadersToTheObjectTree()
        {
            var vm = new ConnectionTestViewModel(Settings("token-1"));
            DeviceSyncPayload payload = null;
            vm.MessageReceived += message => payload = message;
            vm.TestConnectionCommand.Execute(null);
            await WaitUntil(() => vm.ConnectionTestStatus != ConnectionTestStatus.InProgress);

            Assert.Equal(ConnectionTestStatus.TestSuccessful, vm.ConnectionTestStatus);
            Assert.Equal(new[] { "Gate A" }, payload.Devices.Select(d => d.GetName()));
            Assert.Equal(new[] { "Front door" }, payload.Doors.Select(d => d.GetName()));
            Assert.Equal(new[] { "r1" }, payload.Readers.Select(d => d.GetId()));

            vm.ConnectionSettingsVm.AccessToken = "wrong";
            vm.TestConnectionCommand.Execute(null);
            await WaitUntil(() => vm.ConnectionTestStatus != ConnectionTestStatus.InProgress);
            Assert.Equal(ConnectionTestStatus.UnknownError, vm.ConnectionTestStatus);
            Assert.Contains(_stub.Requests, r => r.Contains("access_token=wrong"));
        }

        [Fact]
        public void ClientSideRegistersTheSettingsDialogUnderTheProcessorId()
        {
            Assert.Equal(typeof(ZkBioSecurityEventProcessorConfigurator), _host.EventProcessorConfigurators[new Guid("D80274FC-04E0-41BC-B3D4-051130F8707D")]);
            Assert.Equal(new Guid("D80274FC-04E0-41BC-B3D4-051130F8707D"), _host.EventProcessors.Single().GUID);
        }

        private ZkBioSecurityGeneralSettings Settings(string token)
        {
            return new ZkBioSecurityGeneralSettings { ServerPath = "127.0.0.1", HttpServerPort = _stub.Port, AccessToken = token, PollingPeriodMs = 100 };
        }

        private static string Format(DateTime time)
        {
            return time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        private static JObject Transaction(string id, string time, string deviceName, string doorName)
        {
            return new JObject
            {
                ["id"] = id, ["eventTime"] = time, ["pin"] = "1001", ["name"] = "Anna", ["lastName"] = "Berg", ["devName"] = deviceName,
                ["doorName"] = doorName, ["eventPointName"] = doorName + "-1", ["readerName"] = doorName + "-In", ["eventNo"] = 0, ["eventLevel"] = "2"
            };
        }

        private static async Task WaitUntil(Func<bool> condition)
        {
            for (int i = 0; i < 300 && !condition(); i++)
            {
                await Task.Delay(50);
            }
        }
    }
}
