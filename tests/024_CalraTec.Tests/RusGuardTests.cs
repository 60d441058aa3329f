using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CalraTec;
using ExternalSystemDataSync.Common;
using Gardalor;
using Gardalor.ExternalSystemSync;
using Gardalor.RealTimeFrameProviding;
using GUISDK;
using MiteNo;
using Stubs.RusGuard;
using Xunit;

namespace RusGuardIntegration.Tests
{
    /// <summary>
    /// One stand-in for the whole class: the plug-in keeps the event streamer of the last settings in
    /// a static holder, which signs off from that server when other settings come.
    /// </summary>
    public class RusGuardServerFixture : IDisposable
    {
        public const string HallDoor = "6c1b1c9e-0a51-4d57-9a57-3a8f3c6b7d01";
        public const string Office = "0f1e2d3c-4b5a-6978-8796-a5b4c3d2e1f0";
        public const string Sales = "11111111-2222-3333-4444-555555555555";
        public const string Anna = "aaaaaaaa-0000-0000-0000-000000000001";
        public const string Boris = "aaaaaaaa-0000-0000-0000-000000000002";
        public const string Carl = "aaaaaaaa-0000-0000-0000-000000000003";

        public RusGuardServerFixture()
        {
            Host.LoadPlugins(new[] { typeof(MiteNoDefenition).Assembly });
            Stub.AddGroup(Office, "Office");
            Stub.AddGroup(Sales, "Sales", Office);
            Stub.AddEmployee(Anna, "Anna", "Berg", "Maria", Sales, false, new byte[] { 1, 2, 3 }, new byte[] { 4, 5 });
            Stub.AddEmployee(Boris, "Boris", "Lind", null, Office);
            Stub.AddEmployee(Carl, "Carl", "Dahl", null, Office, true);
            Stub.AddNetwork("net-1", "Main network");
            Stub.AddServer("net-1", "srv-1", "Device server");
            Stub.AddDriver("srv-1", HallDoor, "Hall door");
            Stub.AddDriver("srv-1", "6c1b1c9e-0a51-4d57-9a57-3a8f3c6b7d02", "Exit door");
            Stub.AddEvent(new LogMessage { Message = "Server started" });
        }

        public RusGuardServerStub Stub { get; } = new RusGuardServerStub();

        public PluginHost Host { get; } = new PluginHost(new McLogManager(null), new NewtonsoftJsonConverter());

        public void Dispose()
        {
            Stub.Dispose();
        }
    }

    public class RusGuardTests : IClassFixture<RusGuardServerFixture>
    {
        private const string HallDoor = RusGuardServerFixture.HallDoor;
        private const string Office = RusGuardServerFixture.Office;
        private const string Sales = RusGuardServerFixture.Sales;
        private const string Anna = RusGuardServerFixture.Anna;
        private const string Boris = RusGuardServerFixture.Boris;

        private readonly RusGuardServerStub _stub;
        private readonly PluginHost _host;

        public RusGuardTests(RusGuardServerFixture fixture)
        {
            _stub = fixture.Stub;
            _host = fixture.Host;
        }

        [Fact]
        public async Task ProcessorRaisesTheNewEventsThatPassTheChannelsFilter()
        {
            _stub.AddEvent(Event(LogMsgType.Alarm, Anna, Sales, "Before the start"));
            var raised = new ConcurrentQueue<RawEvent>();
            int calls = _stub.Calls.Count;
            EventProcessor processor = Processor(raised, new RusGuardChannelSettings
            {
                MsgTypeFilterSettings = new MsgTypeFilterSettings { AllowAllEvents = false, AllowedLogMsgTypes = { (int)LogMsgType.Alarm } }
            });
            // The streamer polls only once it has its baseline; events added before that would become it.
            Assert.True(await WaitUntil(() => _stub.Calls.IndexOf("GetEvents", calls) >= 0));

            _stub.AddEvent(Event(LogMsgType.Information, Boris, Office, "Passage granted"));
            _stub.AddEvent(Event(LogMsgType.Alarm, Anna, Sales, "Door forced"));
            Assert.True(await WaitUntil(() => raised.Count >= 1));
            await Task.Delay(500);
            processor.Stop();

            string text = Assert.Single(raised).GetDescription(null).Text;
            Assert.Contains("Door forced", text);
            Assert.Contains("Hall door", text);
            Assert.Contains("Anna Berg Maria", text);
            Assert.Contains(typeof(RusGuardEvent), _host.ExternalEvents);
        }

        [Fact]
        public async Task ChannelsWithTheSameServerShareOneSessionAndOthersGetTheirOwn()
        {
            var first = new ConcurrentQueue<RawEvent>();
            var second = new ConcurrentQueue<RawEvent>();
            int sessions = _stub.SessionCount;
            int calls = _stub.Calls.Count;
            EventProcessor one = Processor(first, new RusGuardChannelSettings());
            EventProcessor two = Processor(second, new RusGuardChannelSettings());
            // The streamer polls only once it has its baseline; an event added before that would become it.
            Assert.True(await WaitUntil(() => _stub.Calls.IndexOf("GetEvents", calls) >= 0));
            _stub.AddEvent(Event(LogMsgType.Warning, Boris, Office, "Door left open"));
            Assert.True(await WaitUntil(() => first.Count == 1 && second.Count == 1));
            one.Stop();
            two.Stop();
            Assert.True(_stub.SessionCount <= sessions + 1);

            using (var other = new RusGuardServerStub())
            {
                var settings = new RusGuardGeneralSettings { ServerPath = other.ServiceUrl };
                RusGuardSessionEventStreamer streamer = RusGuardClientHolder.GetEventStreamer(settings, MiteNoDefenition.Logger);
                Assert.Same(streamer, RusGuardClientHolder.GetEventStreamer(new RusGuardGeneralSettings { ServerPath = other.ServiceUrl }, MiteNoDefenition.Logger));
                other.AddEvent(Event(LogMsgType.Information, Anna, Sales, "Before the start"));
                Assert.True(await WaitUntil(() => other.Calls.Contains("GetEvents")));
                RusGuardClientHolder.GetEventStreamer(new RusGuardGeneralSettings { ServerPath = _stub.ServiceUrl }, MiteNoDefenition.Logger);
                Assert.True(await WaitUntil(() => other.SessionCount == 0));
            }
        }

        [Fact]
        public void FiltersPassATypeOrSubtypeAGroupOrEmployeeAndAnAllowedDevice()
        {
            var message = Event(LogMsgType.Warning, Anna, Sales, "Door left open");
            message.LogMessageSubType = LogMsgSubType.DeviceStateChanged;

            Assert.True(new MsgTypeFilter(new MsgTypeFilterSettings { AllowAllEvents = false, AllowedMsgSubTypes = { (int)LogMsgSubType.DeviceStateChanged } }).VerifyMessage(message));
            Assert.False(new MsgTypeFilter(new MsgTypeFilterSettings { AllowAllEvents = false, AllowedLogMsgTypes = { (int)LogMsgType.Alarm } }).VerifyMessage(message));
            Assert.True(new EmployeeFilter(new EmployeeFilterSettings { AllowAll = false, AllowedGroups = { Guid.Parse(Sales) } }).VerifyMessage(message));
            Assert.True(new EmployeeFilter(new EmployeeFilterSettings { AllowAll = false, AllowedEmployees = { Guid.Parse(Anna) } }).VerifyMessage(message));
            Assert.False(new EmployeeFilter(new EmployeeFilterSettings { AllowAll = false, AllowedGroups = { Guid.Parse(Office) } }).VerifyMessage(message));
            var devices = new DriverFilterSettings { AllowAllDevices = false };
            Assert.False(new DriverFilter(devices).VerifyMessage(message));
            devices.AllowedDevices.Add(Guid.Parse(HallDoor));
            Assert.True(new EventMessageFilter(new RusGuardChannelSettings { DriverFilterSettings = devices }).VerifyMessage(message));
        }

        [Fact]
        public void AnEmployeeWithoutAGroupPassesTheFilterThatAllowsHim()
        {
            var message = Event(LogMsgType.Warning, Anna, null, "Door left open");

            Assert.True(new EmployeeFilter(new EmployeeFilterSettings { AllowAll = false, AllowedEmployees = { Guid.Parse(Anna) } }).VerifyMessage(message));
        }

        [Serializable]
        private class MsgTypeFilterSettingsBeforeAllowAll
        {
            private List<int> _allowedLogMsgTypes = new List<int>();
            private List<int> _allowedMsgSubTypes = new List<int>();
        }

        private class ToMsgTypeFilterSettings : System.Runtime.Serialization.SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                return typeof(MsgTypeFilterSettings);
            }
        }

        [Fact]
        public void EventTypeSettingsStoredBeforeTheAllowAllFlagAllowAllEvents()
        {
            var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (var stream = new System.IO.MemoryStream())
            {
                formatter.Serialize(stream, new MsgTypeFilterSettingsBeforeAllowAll());
                stream.Position = 0;
                formatter.Binder = new ToMsgTypeFilterSettings();

                Assert.True(((MsgTypeFilterSettings)formatter.Deserialize(stream)).AllowAllEvents);
            }
        }

        [Fact]
        public async Task FaceProviderGivesThePersonsPagedWithTheirGroupsAndPhotos()
        {
            Assert.Equal("RusGuard", _host.ExternalSystems[MiteNoDefenition.FaceSyncId]);
            Assert.IsType<RusGuardSyncSettingsControlFactory>(_host.ExternalSystemSettingsControlFactories[MiteNoDefenition.FaceSyncId]);
            IExternalFaceProviderFactory factory = _host.ExternalFaceProviderFactories[MiteNoDefenition.FaceSyncId];
            using (IExternalFaceProvider provider = await factory.CreateConnectionAsync("{\"ServerPath\":\"" + _stub.ServiceUrl + "\",\"UserName\":\"Admin\",\"Password\":\"\"}", Guid.NewGuid()))
            {
                List<ExternalGroupDescription> groups = (await provider.GetGroupsAsync(0, 100)).ToList();
                Assert.Equal(new[] { "Office", "Sales" }, groups.Select(g => g.Name));
                Assert.Equal(1, await provider.GetGroupsCountAsync());

                Assert.Equal(new[] { "Anna", "Boris" }, (await provider.GetPersonsAsync(0, 2)).Select(p => p.FirstName));
                Assert.Empty(await provider.GetPersonsAsync(2, 2));
                Assert.Empty(await provider.GetPersonsAsync(1, 2));

                ExternalPersonDescriptionWithPhoto anna = await provider.FindPersonWithPhotoByIdAsync(Anna);
                Assert.Equal(new[] { Sales, Office }, anna.ExternalGroupsIds);
                Assert.Equal(new[] { "AQID", "BAU=" }, anna.FaceImagesInBase64);
                Assert.Null(await provider.FindPersonWithPhotoByIdAsync("aaaaaaaa-0000-0000-0000-000000000003"));
                Assert.Equal("Sales", (await provider.FindGroupByIdAsync(Sales)).Name);
            }

            await Assert.ThrowsAsync<ExternalSystemConnectionException>(() => factory.CreateConnectionAsync("{\"ServerPath\":\"http://127.0.0.1:1/\"}", Guid.NewGuid()));
        }

        [Fact]
        public async Task ConnectionTestTellsAServerAnUnreachableAddressAndARefusal()
        {
            Assert.Equal(ConnectionStatus.Ok, await RusGuardClient.TestConnectionAsync(new RusGuardGeneralSettings { ServerPath = _stub.ServiceUrl }, MiteNoDefenition.Logger));
            Assert.Equal(ConnectionStatus.CantConnect, await RusGuardClient.TestConnectionAsync(new RusGuardGeneralSettings { ServerPath = "http://127.0.0.1:1/" }, MiteNoDefenition.Logger));
            const string fault = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><s:Fault><faultcode>s:Client</faultcode><faultstring>No such service</faultstring></s:Fault></s:Body></s:Envelope>";
            using (var web = new LoopbackHttpServer((request, body) => Tuple.Create(500, fault)))
            {
                Assert.Equal(ConnectionStatus.WrongProtocol, await RusGuardClient.TestConnectionAsync(new RusGuardGeneralSettings { ServerPath = web.Url }, MiteNoDefenition.Logger));
            }
        }

        [Fact]
        public async Task SettingsDialogConnectsLoadsTheFiltersAndReadsTheCheckedOnesBack()
        {
            var initial = new RusGuardChannelSettings
            {
                EmployeeFilterSettings = new EmployeeFilterSettings { AllowAll = false, AllowedGroups = { Guid.Parse(Sales) } },
                DriverFilterSettings = new DriverFilterSettings { AllowAllDevices = false }
            };
            initial.DriverFilterSettings.AllowedDevices.Add(Guid.Parse(HallDoor));
            using (var viewModel = new RusGuardSettingsViewModel(new PluginSettings { generalSettings = new RusGuardGeneralSettings { ServerPath = _stub.ServiceUrl }, channelSpecificSettings = initial }))
            {
                await viewModel.TestConnectionAsync();
                Assert.Equal(ConnectionStatus.Ok, viewModel.Status);
                Assert.True(viewModel.ChannelSettings.IsConnected);

                var employees = new ExtendedTreeBuilder(new TreeViewModel(string.Empty));
                viewModel.ChannelSettings.EmployeeFilterViewModel.BuildTree(employees);
                Assert.Equal(new[] { Guid.Parse(Sales) }, employees.GetAllowedGroupIds());
                Assert.Equal(new[] { "Anna Berg Maria", "Boris Lind" }, viewModel.ChannelSettings.EmployeeFilterViewModel.AllEmployeesGroup.Employees.Select(e => e.Name).OrderBy(n => n));

                var devices = new ExtendedTreeBuilder(new TreeViewModel(string.Empty));
                viewModel.ChannelSettings.DriverFilterViewModel.BuildTree(devices);
                Assert.Equal(new[] { Guid.Parse(HallDoor) }, viewModel.ChannelSettings.DriverFilterViewModel.GetEmployeeSettings().AllowedDevices);
                Assert.False(devices.AreAllNetworkDriversAllowed);
            }
        }

        [Fact]
        public async Task AFilterLoadThatFailsLeavesTheStoredChannelSettings()
        {
            var initial = new RusGuardChannelSettings();
            using (var channel = ChannelSettingsViewModel.Create(initial))
            {
                await Assert.ThrowsAnyAsync<Exception>(() => channel.LoadChannelSettingsAsync(initial, RusGuardClient.CreateClient(new RusGuardGeneralSettings { ServerPath = "http://127.0.0.1:1/" })));

                Assert.Same(initial, channel.GetChannelSettings());
            }
        }

        private EventProcessor Processor(ConcurrentQueue<RawEvent> raised, RusGuardChannelSettings channelSettings)
        {
            var processor = (EventProcessor)Activator.CreateInstance(_host.EventProcessors.Single(), true);
            processor.EventSink = (rawEvent, immediately) => raised.Enqueue(rawEvent);
            processor.Start(new PluginSettings { generalSettings = new RusGuardGeneralSettings { ServerPath = _stub.ServiceUrl }, channelSpecificSettings = channelSettings });
            return processor;
        }

        private static LogMessage Event(LogMsgType type, string employeeId, string groupId, string text)
        {
            return new LogMessage
            {
                LogMessageType = type,
                LogMessageSubType = LogMsgSubType.DriverMethodCall,
                Message = text,
                DriverID = HallDoor,
                DriverName = "Hall door",
                EmployeeID = employeeId,
                EmployeeGroupId = groupId,
                EmployeeFirstName = employeeId == Anna ? "Anna" : "Boris",
                EmployeeSecondName = employeeId == Anna ? "Berg" : "Lind",
                EmployeeLastName = employeeId == Anna ? "Maria" : null
            };
        }

        private static async Task<bool> WaitUntil(Func<bool> condition)
        {
            for (int i = 0; i < 150 && !condition(); i++)
            {
                await Task.Delay(100);
            }

            return condition();
        }
    }
}
