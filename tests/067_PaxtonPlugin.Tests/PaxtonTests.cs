using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.RealTimeFrameProviding;
using Newtonsoft.Json.Linq;
using PaxtonPlugin;
using PaxtonPlugin.Settings;
using PaxtonPlugin.Settings.ExternalActionSettings;
using Stubs.Paxton;
using Xunit;

namespace PaxtonIntegration.Tests
{
    public class PaxtonTests : IDisposable
    {
        private readonly PaxtonServerStub _stub = new PaxtonServerStub("admin", "secret");
        private readonly PluginHost _host = new PluginHost(new McLogManager(null), new NewtonsoftJsonConverter());

        public PaxtonTests()
        {
            _host.LoadPlugins(new[] { typeof(PaxtonEvent).Assembly });
            _stub.Lists["doors"] = JObject.Parse("{\"Items\":[{\"Id\":1,\"Name\":\"Front door\"}],\"Groups\":[{\"Id\":9,\"Name\":\"Warehouse\",\"Items\":[{\"Id\":7,\"Name\":\"Loading bay door\"}]}]}");
            _stub.Lists["users"] = JArray.Parse("[{\"Id\":11,\"Name\":\"Anna Berg\"},{\"Id\":12,\"Name\":\"Boris Lind\"}]");
            _stub.Lists["devices"] = JArray.Parse("[{\"Id\":21,\"Name\":\"ACU front\"}]");
        }

        public void Dispose()
        {
            _stub.Dispose();
        }

        [Fact]
        public async Task ProcessorRaisesTheLiveEventsOfTheChannelsDoors()
        {
            var raised = new ConcurrentQueue<RawEvent>();
            var processor = (EventProcessor)Activator.CreateInstance(_host.EventProcessors.Single(), true);
            processor.EventSink = (rawEvent, immediately) => raised.Enqueue(rawEvent);
            processor.Start(new PluginSettings { generalSettings = Settings("secret"), channelSpecificSettings = new PaxtonChannelSettings { DoorIdList = { 1 } } });
            Assert.True(await WaitUntil(() => _stub.ConnectionCount == 1));
            // The processor listens only once its shared connection has subscribed (it sets its filter just before it attaches its handler).
            Assert.True(await WaitUntil(() => processor.GetType().GetField("FilterExtension", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(processor) != null));

            _stub.SendLiveEvent(JObject.Parse("{\"EventType\":20,\"EventSubType\":1,\"UserId\":11,\"UserName\":\"Anna Berg\",\"DoorId\":1,\"AreaName\":\"Hall\"}"));
            _stub.SendLiveEvent(JObject.Parse("{\"EventType\":20,\"UserId\":12,\"UserName\":\"Boris Lind\",\"DoorId\":7}"));
            Assert.True(await WaitUntil(() => raised.Count >= 1));
            await Task.Delay(500);
            processor.Stop();

            Assert.Single(raised);
            string text = raised.Single().GetDescription(null).Text;
            Assert.Contains("Anna Berg", text);
            Assert.Contains("Access permitted", text);
            Assert.True(await WaitUntil(() => _stub.ConnectionCount == 0));
        }

        [Fact]
        public async Task OpenDoorActionFindsTheDoorByNameAlsoInItsGroups()
        {
            Assert.Contains(typeof(PaxtonOpenDoorExternalAction), _host.ExternalActions);
            Action("Loading bay", "secret").Run(null);
            Assert.True(await WaitUntil(() => _stub.OpenedDoors.Count == 1));
            Assert.Equal(7, _stub.OpenedDoors[0]);

            Action("No such door", "secret").Run(null);
            Action("Front", "wrong").Run(null);
            await Task.Delay(1000);
            Assert.Single(_stub.OpenedDoors);
        }

        [Fact]
        public async Task OpenDoorActionOpensTheDoorOfExactlyItsNameBeforeALongerOne()
        {
            _stub.Lists["doors"] = JObject.Parse("{\"Items\":[{\"Id\":2,\"Name\":\"Front door 2\"},{\"Id\":1,\"Name\":\"Front door\"}],\"Groups\":[]}");
            Action("Front door", "secret").Run(null);
            Assert.True(await WaitUntil(() => _stub.OpenedDoors.Count == 1));
            Assert.Equal(1, _stub.OpenedDoors[0]);
        }

        [Fact]
        public async Task SettingsDialogLoadsTheObjectsAndReadsTheCheckedOnesBack()
        {
            var settingsVm = new SettingsVm(Settings("secret"), new PaxtonChannelSettings { UserIdList = { 12 } });
            settingsVm.GeneralSettingsVm.RefreshCommand.Execute(null);
            Assert.True(await WaitUntil(() => settingsVm.ChannelSettingsVm.IsConnected));

            PaxtonChannelSettings saved = settingsVm.ChannelSettingsVm.GetGeneralSettingsForSave();
            Assert.Equal(new[] { 12 }, saved.UserIdList);
            Assert.Equal(new[] { "Users", "Devices", "Doors", "Operators" }, settingsVm.ChannelSettingsVm.Root.Children.Select(c => c.Name));
            Assert.Equal(new[] { "Front door", "Loading bay door" }, settingsVm.ChannelSettingsVm.Root.Children[2].Children.Select(c => c.Name));

            settingsVm.GeneralSettingsVm.Password = "wrong";
            Assert.False(settingsVm.ChannelSettingsVm.IsConnected);
            await settingsVm.ChannelSettingsVm.RefreshObjectLists(new PaxtonConnectionInfo(settingsVm.GeneralSettingsVm.GetSettingsForSave()));
            Assert.False(settingsVm.ChannelSettingsVm.IsConnected);
        }

        private PaxtonOpenDoorExternalAction Action(string doorName, string password)
        {
            return new PaxtonOpenDoorExternalAction
            {
                PaxtonOpenDoorSettings = new PaxtonOpenDoorSettings { ServerPath = "127.0.0.1", RestServerPort = _stub.Port, UserName = "admin", Password = password, DoorName = doorName }
            };
        }

        private PaxtonGeneralSettings Settings(string password)
        {
            return new PaxtonGeneralSettings { ServerPath = "127.0.0.1", RestServerPort = _stub.Port, UserName = "admin", Password = password };
        }

        private static async Task<bool> WaitUntil(Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++)
            {
                await Task.Delay(50);
            }

            return condition();
        }
    }
}
