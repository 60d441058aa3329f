using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using ExternalSystemDataSync.Common;
using Gardalor;
using Gardalor.ExternalSystemSync;
using Gardalor.RealTimeFrameProviding;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OrionPlugin;
using OrionPlugin.FaceSync.Settings;
using OrionPlugin.Settings;
using Stubs.OrionPro;
using Xunit;

namespace OrionIntegration.Tests
{
    public class OrionTests : IDisposable
    {
        private readonly OrionProServerStub _stub = new OrionProServerStub();
        private readonly PluginHost _host = new PluginHost(new McLogManager(null), new NewtonsoftJsonConverter());

        public OrionTests()
        {
            _host.LoadPlugins(new[] { typeof(OrionEvent).Assembly });
            _stub.AddUser("operator", "secret");
            _stub.AddSection(JObject.Parse("{\"Id\":1,\"Name\":\"Office\"}"));
            _stub.AddItem(JObject.Parse("{\"Id\":10,\"Name\":\"Reader 1\",\"ItemType\":\"READER\",\"SectionId\":1}"));
            _stub.AddItem(JObject.Parse("{\"Id\":11,\"Name\":\"Loop 1\",\"ItemType\":\"LOOP\",\"SectionId\":1}"));
            _stub.AddItem(JObject.Parse("{\"Id\":12,\"Name\":\"Relay 1\",\"ItemType\":\"RELAY\",\"SectionId\":1}"));
            _stub.AddItem(JObject.Parse("{\"Id\":13,\"Name\":\"Siren\",\"ItemType\":\"SIREN\",\"SectionId\":1}"));
            _stub.AddEventType(JObject.Parse("{\"Id\":5,\"Description\":\"Pass\",\"IsAlarm\":false}"));
            _stub.AddEventType(JObject.Parse("{\"Id\":6,\"Description\":\"Zone alarm\",\"IsAlarm\":true}"));
            _stub.AddCompany(JObject.Parse("{\"Id\":3,\"Name\":\"Acme\"}"));
            _stub.AddPerson(JObject.Parse("{\"Id\":101,\"FirstName\":\"Anna\",\"LastName\":\"Berg\",\"MiddleName\":\"K\",\"CompanyId\":3,\"IsDismissed\":false,\"Photo\":\"AQID\"}"));
            _stub.AddPerson(JObject.Parse("{\"Id\":102,\"FirstName\":\"Boris\",\"LastName\":\"Lind\",\"CompanyId\":0,\"IsDismissed\":true}"));
        }

        public void Dispose()
        {
            _stub.Dispose();
        }

        [Fact]
        public async Task ProcessorRaisesThePolledEventsOfTheChannelsItemsAndTheDoorOpenings()
        {
            var raised = new ConcurrentQueue<RawEvent>();
            EventProcessor processor = Start(Settings("secret"), new OrionChannelSettings { DeviceItemIds = { 10, 11 } }, raised);
            // The poller counts its first window once it runs (after a sign-in that is slow under load); later events fall in its next windows.
            Assert.True(await WaitUntil(() => _stub.Requests.Contains("GetEventsCount")));
            // The processor adds its handler to the poller only after starting it; an event polled before is lost.
            FieldInfo poller = processor.GetType().GetField("_poller", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.True(await WaitUntil(() => poller.GetValue(processor) is object started
                && started.GetType().GetField("EventReceived", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(started) != null));
            AddEvent(1, 5, 10, "{\"Id\":101,\"LastName\":\"Berg\",\"FirstName\":\"Anna\",\"TabNum\":\"T-7\"}", "\"PassMode\":1,\"CardNo\":\"0044\"");
            AddEvent(2, 5, 10, "{\"Id\":101,\"LastName\":\"Berg\",\"FirstName\":\"Anna\",\"TabNum\":\"T-7\"}", "\"PassMode\":1,\"IsNoRights\":true");
            AddEvent(3, 6, 11, null, "\"Description\":\"Window open\"");
            AddEvent(4, 6, 13, null, "\"Description\":\"Elsewhere\"");
            Assert.True(await WaitUntil(() => raised.Count >= 4), "raised " + raised.Count);
            await Task.Delay(1500);
            processor.Stop();

            RawEvent[] events = raised.ToArray();
            Assert.Equal(4, events.Length);
            Assert.Equal(3, events.OfType<OrionEvent>().Count());
            OrionEvent pass = events.OfType<OrionEvent>().First();
            Assert.Equal(101, pass.PersonId);
            string text = pass.GetDescription(null).Text;
            Assert.Contains("Pass", text);
            Assert.Contains("Office", text);
            Assert.Contains("0044", text);
            Assert.Contains("Berg Anna", text);
            Assert.Contains("Window open", events.OfType<OrionEvent>().Last().GetDescription(null).Text);
            string opened = events.OfType<OrionDoorOpenedEvent>().Single().GetDescription(null).Text;
            Assert.Equal("Access allowed: Main door for Berg Anna on entry", opened);
        }

        [Fact]
        public async Task PollerSignsInAgainUntilTheModuleTakesTheLogin()
        {
            var raised = new ConcurrentQueue<RawEvent>();
            EventProcessor processor = Start(Settings("new password"), new OrionChannelSettings(), raised);
            Func<int> logins = () => _stub.Requests.Count(name => name == "GetLoginToken");
            // The poller starts after the first refused sign-in (slow under load) and looks back only
            // 5 s: the event follows the poller's own refusal, and one more refusal is awaited with it.
            Assert.True(await WaitUntil(() => logins() >= 2));
            int refused = logins();
            AddEvent(1, 5, 10, null, "\"Description\":\"Before sign-in\"");
            Assert.True(await WaitUntil(() => logins() > refused));
            Assert.Empty(raised);

            _stub.AddUser("operator", "new password");
            Assert.True(await WaitUntil(() => raised.Count == 1), "raised " + raised.Count);
            processor.Stop();
            Assert.Contains("Before sign-in", raised.Single().GetDescription(null).Text);
        }

        [Fact]
        public async Task SettingsHelperSortsTheSectionsItemsAndRefusesABadToken()
        {
            using (var client = new OrionServiceClient(Settings("secret")))
            {
                var login = await client.GetLoginTokenAsync("operator", "secret");
                Assert.True(login.Success);
                var sections = await client.GetSectionDevicesAsync(login.OperationResult, CancellationToken.None);
                SectionDevices office = sections.Single();
                Assert.Equal("Office", office.Section.Name);
                Assert.Equal(new[] { 10 }, office.Readers.Select(item => item.Id));
                Assert.Equal(new[] { 11 }, office.Zones.Select(item => item.Id));
                Assert.Equal(new[] { 12 }, office.Exits.Select(item => item.Id));

                Assert.False((await client.GetLoginTokenAsync("operator", "wrong")).Success);
                await Assert.ThrowsAsync<OrionException>(() => client.GetSectionDevicesAsync("bad token", CancellationToken.None));
            }
        }

        [Fact]
        public async Task FaceProviderGivesThePersonsOnTheRollWithPhotosAndCompanies()
        {
            IExternalFaceProviderFactory factory = _host.ExternalFaceProviderFactories[OrionSettings.SynchronizationId];
            using (IExternalFaceProvider provider = await factory.CreateConnectionAsync(FaceSettings("secret"), Guid.NewGuid()))
            {
                Assert.Equal(2, await provider.GetPersonsCountAsync());
                ExternalPersonDescription listed = (await provider.GetPersonsAsync(0, 10)).Single();
                Assert.Equal("101", listed.ExternalId);
                Assert.Equal(OrionSettings.SynchronizationId.ToString(), listed.ExternalSystemId);

                ExternalPersonDescriptionWithPhoto anna = await provider.FindPersonWithPhotoByIdAsync("101");
                Assert.Equal("Berg", anna.SecondName);
                Assert.Equal(new[] { "3" }, anna.ExternalGroupsIds);
                Assert.Equal("AQID", anna.FaceImagesInBase64.Single());
                Assert.Null(await provider.FindPersonWithPhotoByIdAsync("102"));
                Assert.Null(await provider.FindPersonWithPhotoByIdAsync("999"));

                Assert.Equal(1, await provider.GetGroupsCountAsync());
                Assert.Equal("Acme", (await provider.FindGroupByIdAsync("3")).Name);
                Assert.Equal("3", (await provider.GetGroupsAsync(0, 10)).Single().ExternalId);
            }
        }

        [Fact]
        public async Task FaceProviderReportsARefusedLoginAndAnUnreachableModuleAsConnectionFailures()
        {
            IExternalFaceProviderFactory factory = _host.ExternalFaceProviderFactories[OrionSettings.SynchronizationId];
            await Assert.ThrowsAsync<ExternalSystemConnectionException>(() => factory.CreateConnectionAsync(FaceSettings("wrong"), Guid.NewGuid()));
            int port = _stub.Port;
            _stub.Dispose();
            await Assert.ThrowsAsync<ExternalSystemConnectionException>(() => factory.CreateConnectionAsync(FaceSettings("secret"), Guid.NewGuid()));
        }

        private void AddEvent(int id, int type, int item, string person, string extra)
        {
            _stub.AddEvent(JObject.Parse("{\"EventId\":" + id + ",\"EventDate\":\"" + DateTime.Now.ToString("o") + "\",\"EventTypeId\":" + type
                + ",\"SectionId\":1,\"ItemId\":" + item + ",\"ItemName\":\"Main door\"" + (person == null ? "" : ",\"Person\":" + person) + "," + extra + "}"));
        }

        private EventProcessor Start(OrionGeneralSettings settings, OrionChannelSettings channelSettings, ConcurrentQueue<RawEvent> raised)
        {
            var processor = (EventProcessor)Activator.CreateInstance(_host.EventProcessors.Single(), true);
            processor.EventSink = (rawEvent, immediately) => raised.Enqueue(rawEvent);
            processor.Start(new PluginSettings { generalSettings = JsonConvert.SerializeObject(settings), channelSpecificSettings = channelSettings });
            return processor;
        }

        private OrionGeneralSettings Settings(string password)
        {
            return new OrionGeneralSettings { Address = _stub.Url, Login = "operator", Password = password };
        }

        private string FaceSettings(string password)
        {
            return JsonConvert.SerializeObject(new OrionSettings { Address = "127.0.0.1", Port = _stub.Port, Login = "operator", Password = password });
        }

        private static async Task<bool> WaitUntil(Func<bool> condition)
        {
            for (int i = 0; i < 600 && !condition(); i++)
            {
                await Task.Delay(50);
            }

            return condition();
        }
    }
}
