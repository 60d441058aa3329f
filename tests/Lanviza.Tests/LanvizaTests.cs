using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.RealTimeFrameProviding;
using Lanviza;
using Lanviza.Client.Settings.GeneralSettings;
using Lanviza.Settings.ChannelSpecificSettings;
using Lanviza.Settings.GeneralSettings;
using Newtonsoft.Json;
using Xunit;

namespace Lanviza.Tests
{
    [Collection("Lanviza")]
    public class LanvizaTests : IDisposable
    {
        private readonly PureFtpServer _ftp = new PureFtpServer();
        private readonly PluginHost _host = new PluginHost(new McLogManager(null), new NewtonsoftJsonConverter());

        public LanvizaTests()
        {
            _host.LoadPlugins(new[] { typeof(LanvizaRawEvent).Assembly, Assembly.Load("066_ClientPool"), typeof(ChannelSpecificSettingsViewModel).Assembly });
        }

        public void Dispose()
        {
            _ftp.Dispose();
        }

        [Fact]
        public void ServerProcessorRaisesTheFilteredDevicesEventsOfTheFtpFilesAndDeletesTheOldFiles()
        {
            string old = _ftp.PutEventFile(DateTime.UtcNow.AddMinutes(-20), Event(1, "Gate 1", 4, "Door forced"));
            string fresh = _ftp.PutEventFile(DateTime.UtcNow, Event(2, "GATE 1", 1, "Opened"));
            _ftp.PutEventFile(DateTime.UtcNow.AddMilliseconds(1), Event(3, "Gate 2", 1, "Opened"));
            var raised = new ConcurrentQueue<RawEvent>();

            EventProcessor processor = StartProcessor(General(PureFtpServer.Password), new[] { "gate 1" }, raised);
            Assert.True(SpinWait.SpinUntil(() => raised.Count >= 2 && !File.Exists(old), 20000));
            _ftp.PutEventFile(DateTime.UtcNow.AddSeconds(1), Event(4, "Gate 1", 8, "Lost link"));
            Assert.True(SpinWait.SpinUntil(() => raised.Count >= 3, 20000));
            Thread.Sleep(500);
            processor.Stop();

            List<LanvizaRawEvent> events = raised.Cast<LanvizaRawEvent>().ToList();
            Assert.Equal(new[] { "1", "2", "4" }, events.Select(e => e.EventId));
            Assert.Equal(new DateTime(2024, 1, 31, 13, 45, 7, 250), events[0].DateTime);
            Assert.Equal("Door forced", events[0].Message);
            Assert.Equal("50", events[0].ObjectId);
            Assert.Equal(4, events[0].EventTypeCode);
            Assert.True(File.Exists(fresh));
            Assert.Contains("Gate 1", events[0].GetDescription(null).Text);
        }

        [Fact]
        public async Task ProcessorsWithEqualFtpSettingsShareOnePollerThatStopsWithTheLast()
        {
            var first = new ConcurrentQueue<RawEvent>();
            var second = new ConcurrentQueue<RawEvent>();
            EventProcessor a = StartProcessor(General(PureFtpServer.Password), new string[0], first);
            EventProcessor b = StartProcessor(General(PureFtpServer.Password), new string[0], second);
            object pool = typeof(CommonTools.Tools.SharedResource.SharedResourceHolder<,,>)
                .MakeGenericType(typeof(EventReceiver), typeof(LanvizaGeneralSettings), Assembly.Load("066_ClientPool").GetType("LanvizaEventSourceFactory"))
                .GetProperty("Instance").GetValue(null);
            Func<int> consumers = () => (int)pool.GetType().GetProperty("ConsumersCount").GetValue(pool);
            Assert.True(SpinWait.SpinUntil(() => consumers() == 2, 5000));

            _ftp.PutEventFile(DateTime.UtcNow, Event(7, "Gate 3", 2, "Reset"));
            Assert.True(SpinWait.SpinUntil(() => first.Count == 1 && second.Count == 1, 20000));
            a.Stop();
            Assert.Equal(1, consumers());
            b.Stop();
            Assert.Equal(0, consumers());
            await Task.Delay(300);
            _ftp.PutEventFile(DateTime.UtcNow, Event(8, "Gate 3", 2, "Reset"));
            await Task.Delay(1000);
            Assert.Equal(new[] { 1, 1 }, new[] { first.Count, second.Count });
        }

        [Fact]
        public void AProcessorStoppedTwiceLeavesTheSharedPollerToTheOthers()
        {
            var first = new ConcurrentQueue<RawEvent>();
            var second = new ConcurrentQueue<RawEvent>();
            EventProcessor a = StartProcessor(General(PureFtpServer.Password), new string[0], first);
            EventProcessor b = StartProcessor(General(PureFtpServer.Password), new string[0], second);
            _ftp.PutEventFile(DateTime.UtcNow, Event(5, "Gate 3", 2, "Reset"));
            Assert.True(SpinWait.SpinUntil(() => first.Count == 1 && second.Count == 1, 20000));

            a.Stop();
            a.Stop();
            _ftp.PutEventFile(DateTime.UtcNow.AddSeconds(1), Event(6, "Gate 3", 2, "Reset"));
            Assert.True(SpinWait.SpinUntil(() => second.Count == 2, 20000));
            b.Stop();
        }

        [Fact]
        public async Task ConnectionTestTellsSuccessWrongPasswordAndNoServerApart()
        {
            Assert.Equal(ConnectionTestStatus.TestSuccessful, await TestConnection(General(PureFtpServer.Password)));
            Assert.Equal(ConnectionTestStatus.FtpUnauthorized, await TestConnection(General("wrong")));
            var noServer = General(PureFtpServer.Password);
            noServer.FtpServerPort = PureFtpServer.FreePort();
            Assert.Equal(ConnectionTestStatus.NoConnection, await TestConnection(noServer));
        }

        [Fact]
        public void SettingsDialogIsRegisteredForTheServerProcessorAndBuildsBothSettings()
        {
            Type processor = _host.EventProcessors.Single();
            Assert.Equal(new Guid("3C2C4E88-48C3-4B5C-A9F5-2FF8954AD928"), processor.GUID);
            Assert.Equal("LanvizaEventProcessorConfigurator", _host.EventProcessorConfigurators[processor.GUID].Name);

            var channel = new LanvizaChannelSpecificSettings();
            channel.EventReceivingSettings.DeviceNames.Add("Gate 1");
            var vm = new LanvizaSettingsViewModel(General("pw"), channel);
            vm.ChannelSpecificSettingsVm.IsFilteringByObjects = true;
            vm.ChannelSpecificSettingsVm.AddDeviceCommand.Execute(null);
            DeviceItemViewModel added = vm.ChannelSpecificSettingsVm.DeviceViewModels.Last();
            Assert.True(added.IsInEditMode);
            added.DeviceName = "Gate 9";
            vm.ChannelSpecificSettingsVm.DeviceViewModels[0].DeleteDeviceViewModelCommand.Execute(null);
            vm.GeneralSettingsVm.ConnectionSettingsVm.Port = 70000;
            vm.GeneralSettingsVm.ConnectionSettingsVm.HostName = "ftp.local";

            LanvizaChannelSpecificSettings built = vm.ChannelSpecificSettingsVm.BuildSettings();
            Assert.True(built.EventReceivingSettings.IsFilteringByObjects);
            Assert.Equal(new[] { "Gate 9" }, built.EventReceivingSettings.DeviceNames);
            LanvizaGeneralSettings general = vm.GeneralSettingsVm.GetSettings();
            Assert.Equal("ftp.local", general.FtpServerHost);
            Assert.Equal(GUISDK.ValidationStatus.Error, vm.GeneralSettingsVm.ConnectionSettingsVm.PortValidationResult.Status);
        }

        [Fact]
        public void AFileNameWithAnUnderscoreBeforeItsTimeStampStillGivesIt()
        {
            Assert.Equal(new DateTime(2023, 3, 1, 0, 13, 20, 123, DateTimeKind.Utc),
                FileNameDateParser.ParseFileDate("/DATA/gate_events_2023-03-01_00_13_20_123.json"));
        }

        [Fact]
        public void FileNamesGiveTheirUtcTimeStampAndTheFilterMatchesDeviceNamesIgnoringCase()
        {
            Assert.Equal(new DateTime(2023, 3, 1, 0, 13, 20, 123, DateTimeKind.Utc),
                FileNameDateParser.ParseFileDate("/DATA/events_2023-03-01_00_13_20_123.json"));
            Assert.Throws<FormatException>(() => FileNameDateParser.ParseFileDate("readme.txt"));

            var settings = new LanvizaEventReceivingSettings();
            var record = new LanvizaEventRecord { Name = "Gate 1" };
            Assert.True(new LanvizaEventFilter(settings).PassesFilter(record));
            settings.IsFilteringByObjects = true;
            Assert.False(new LanvizaEventFilter(settings).PassesFilter(record));
            settings.DeviceNames.Add("GATE 1");
            Assert.True(new LanvizaEventFilter(settings).PassesFilter(record));
        }

        [Fact]
        public void OneFileNameWithoutTimeStampSkipsTheWholeCleanup()
        {
            string old = _ftp.PutEventFile(DateTime.UtcNow.AddMinutes(-30), Event(1, "Gate 1", 1, "Opened"));
            File.WriteAllText(Path.Combine(_ftp.DataFolder, "notes.json"), Event(2, "Gate 1", 1, "Opened"));
            var raised = new ConcurrentQueue<RawEvent>();

            EventProcessor processor = StartProcessor(General(PureFtpServer.Password), new string[0], raised);
            Assert.True(SpinWait.SpinUntil(() => raised.Count >= 2, 20000));
            Thread.Sleep(1000);
            processor.Stop();

            Assert.True(File.Exists(old));
        }

        private EventProcessor StartProcessor(LanvizaGeneralSettings general, string[] devices, ConcurrentQueue<RawEvent> raised)
        {
            var channel = new LanvizaChannelSpecificSettings();
            channel.EventReceivingSettings.IsFilteringByObjects = devices.Length > 0;
            channel.EventReceivingSettings.DeviceNames.AddRange(devices);
            var processor = (EventProcessor)Activator.CreateInstance(_host.EventProcessors.Single(), true);
            processor.EventSink = (rawEvent, immediately) => raised.Enqueue(rawEvent);
            processor.Start(new PluginSettings
            {
                generalSettings = JsonConvert.SerializeObject(general),
                channelSpecificSettings = JsonConvert.SerializeObject(channel)
            });
            return processor;
        }

        private static async Task<ConnectionTestStatus> TestConnection(LanvizaGeneralSettings settings)
        {
            var vm = new FtpConnectionTestViewModel(settings);
            vm.TestConnectionCommand.Execute(null);
            for (int i = 0; i < 300 && vm.ConnectionTestStatus == ConnectionTestStatus.InProgress; i++)
            {
                await Task.Delay(50);
            }
            return vm.ConnectionTestStatus;
        }

        private LanvizaGeneralSettings General(string password)
        {
            return new LanvizaGeneralSettings
            {
                FtpServerHost = "127.0.0.1", FtpServerPort = _ftp.Port, UserName = PureFtpServer.User, Password = password, PollingPeriodMs = 100
            };
        }

        private static string Event(int id, string device, int type, string message)
        {
            return JsonConvert.SerializeObject(new
            {
                id_event = id, date_time = "2024-01-31 13:45:07.250", id_object = 50, name = device, type, message
            });
        }
    }
}
