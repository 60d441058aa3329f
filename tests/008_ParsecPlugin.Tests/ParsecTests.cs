using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ExternalSystemDataSync.Common;
using Gardalor;
using Gardalor.ExternalSystemSync;
using Gardalor.RealTimeFrameProviding;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ParsecPlugin.EventReceiving;
using ParsecPlugin.FaceSync.Settings;
using ParsecPlugin.Settings.ChannelSpecificSettings;
using ParsecPlugin.Settings.GeneralSettings;
using Stubs.Parsec;
using Xunit;

namespace ParsecIntegration.Tests
{
    public class ParsecTests : IDisposable
    {
        private const string FrontDoor = "0b8c2f9e-1111-4a5b-9c3d-000000000001";
        private const string BackDoor = "0b8c2f9e-1111-4a5b-9c3d-000000000002";
        private const string Unit = "5d0e7a31-2222-4b6c-8d4e-000000000001";
        private const string Anna = "7f3a9c10-3333-4c7d-9e5f-000000000001";
        private const string Boris = "7f3a9c10-3333-4c7d-9e5f-000000000002";

        private readonly ParsecServerStub _stub = new ParsecServerStub();
        private readonly PluginHost _host = new PluginHost(new McLogManager(null), new NewtonsoftJsonConverter());

        public ParsecTests()
        {
            _host.LoadPlugins(new[] { typeof(ParsecEvent).Assembly });
            _stub.AddUser("HQ", "operator", "secret");
            _stub.AddAccessPoint("HQ", FrontDoor, "Front door");
            _stub.AddAccessPoint("HQ", BackDoor, "Back door");
            _stub.AddAccessPoint("Plant", "0b8c2f9e-1111-4a5b-9c3d-000000000003", "Plant gate");
            _stub.AddOrgUnit(JObject.Parse("{\"ID\":\"" + Unit + "\",\"NAME\":\"Sales\"}"));
            _stub.AddPerson(JObject.Parse("{\"ID\":\"" + Anna + "\",\"ORG_ID\":\"" + Unit + "\",\"LAST_NAME\":\"Berg\",\"FIRST_NAME\":\"Anna\",\"PHOTO\":\"AQID\"}"));
            _stub.AddPerson(JObject.Parse("{\"ID\":\"" + Boris + "\",\"ORG_ID\":\"" + Unit + "\",\"LAST_NAME\":\"Lind\",\"FIRST_NAME\":\"Boris\"}"));
            _stub.AddScheduleFix(Boris, 8);
            _stub.AddScheduleFix(Anna, 3);
        }

        public void Dispose()
        {
            _stub.Dispose();
        }

        [Fact]
        public async Task ChannelsOfADomainShareOnePullPointAndRaiseTheirAccessPointsEvents()
        {
            var front = new ConcurrentQueue<RawEvent>();
            var back = new ConcurrentQueue<RawEvent>();
            EventProcessor one = Start(Settings("secret"), Channel(FrontDoor), front);
            EventProcessor two = Start(Settings("secret"), Channel(BackDoor), back);
            Assert.True(await WaitUntil(() => _stub.SubscriptionCount("HQ") == 1));
            await Task.Delay(1500);
            Assert.Equal(1, _stub.SubscriptionCount("HQ"));

            _stub.RaiseEvent("HQ", "tns1:AccessControl/AccessGranted/Credential", FrontDoor, "Anna Berg", 17);
            _stub.RaiseEvent("HQ", "tns1:AccessControl/Denied/Credential", BackDoor, null, null);
            Assert.True(await WaitUntil(() => front.Count == 1 && back.Count == 1), front.Count + "/" + back.Count);
            one.Stop();
            two.Stop();

            string text = front.Single().GetDescription(null).Text;
            Assert.Contains("tns1:AccessControl/AccessGranted/Credential", text);
            Assert.Contains("Front door", text);
            Assert.Contains("Anna Berg", text);
            Assert.Contains("17", text);
            Assert.Contains("Back door", back.Single().GetDescription(null).Text);

            // The last channel let the domain's connection go: a new channel makes a new pull point.
            await Task.Delay(500);
            EventProcessor three = Start(Settings("secret"), Channel(FrontDoor), new ConcurrentQueue<RawEvent>());
            Assert.True(await WaitUntil(() => _stub.Requests.Count(r => r.EndsWith("CreatePullPointSubscription")) == 2));
            three.Stop();
        }

        [Fact]
        public async Task ChangedSettingsReconnectTheSharedDomainConnection()
        {
            var first = new ConcurrentQueue<RawEvent>();
            var second = new ConcurrentQueue<RawEvent>();
            EventProcessor refused = Start(Settings("old password"), Channel(FrontDoor), first);
            await Task.Delay(1000);
            Assert.Equal(0, _stub.SubscriptionCount("HQ"));

            EventProcessor signedIn = Start(Settings("secret"), Channel(FrontDoor), second);
            Assert.True(await WaitUntil(() => _stub.SubscriptionCount("HQ") == 1));
            await Task.Delay(500);
            _stub.RaiseEvent("HQ", "tns1:AccessControl/AccessGranted/Credential", FrontDoor, "Anna Berg", 1);
            Assert.True(await WaitUntil(() => first.Count == 1 && second.Count == 1), first.Count + "/" + second.Count);
            refused.Stop();
            signedIn.Stop();
        }

        [Fact]
        public async Task AccessPointsLoaderListsTheAccessPointsOfTheLoginsDomain()
        {
            var connection = new DeviceConnection(new Uri(_stub.Url + "/onvif/device_service"), "HQ\\operator", "secret");
            AccessPointsResponse response = await new AccessPointsLoader(connection).GetAccessPointsAsync();
            Assert.Equal(new[] { FrontDoor + " Front door", BackDoor + " Back door" }, response.AccessPoints.Select(point => point.Id + " " + point.Name));

            var refused = new DeviceConnection(new Uri(_stub.Url + "/onvif/device_service"), "HQ\\operator", "wrong");
            await Assert.ThrowsAnyAsync<Exception>(() => new AccessPointsLoader(refused).GetAccessPointsAsync());
        }

        [Fact]
        public async Task FaceProviderGivesThePersonsWithoutTheExcludedFixWithPhotosAndOrgUnits()
        {
            IExternalFaceProviderFactory factory = _host.ExternalFaceProviderFactories[ParsecSettings.Id];
            using (IExternalFaceProvider provider = await factory.CreateConnectionAsync(FaceSettings("secret"), Guid.NewGuid()))
            {
                Assert.Equal(1, await provider.GetPersonsCountAsync());
                ExternalPersonDescription listed = (await provider.GetPersonsAsync(0, 10)).Single();
                Assert.Equal(Anna, listed.ExternalId);
                Assert.Equal(ParsecSettings.Id.ToString(), listed.ExternalSystemId);

                ExternalPersonDescriptionWithPhoto anna = await provider.FindPersonWithPhotoByIdAsync(Anna);
                Assert.Equal("Berg", anna.SecondName);
                Assert.Equal(new[] { Unit }, anna.ExternalGroupsIds);
                Assert.Equal("AQID", anna.FaceImagesInBase64.Single());
                Assert.Null(await provider.FindPersonWithPhotoByIdAsync(Boris));
                Assert.Null(await provider.FindPersonWithPhotoByIdAsync(Guid.NewGuid().ToString()));

                Assert.Equal(1, await provider.GetGroupsCountAsync());
                Assert.Equal("Sales", (await provider.FindGroupByIdAsync(Unit)).Name);
                Assert.Null(await provider.FindGroupByIdAsync(Guid.NewGuid().ToString()));
                Assert.Equal(Unit, (await provider.GetGroupsAsync(0, 10)).Single().ExternalId);
            }

            Assert.Contains(_stub.Requests, request => request.EndsWith("CloseSession"));
        }

        [Fact]
        public async Task FaceProviderReportsARefusedLoginAndAnUnreachableServerAsConnectionFailures()
        {
            IExternalFaceProviderFactory factory = _host.ExternalFaceProviderFactories[ParsecSettings.Id];
            await Assert.ThrowsAsync<ExternalSystemConnectionException>(() => factory.CreateConnectionAsync(FaceSettings("wrong"), Guid.NewGuid()));
            _stub.Dispose();
            await Assert.ThrowsAsync<ExternalSystemConnectionException>(() => factory.CreateConnectionAsync(FaceSettings("secret"), Guid.NewGuid()));
        }

        private EventProcessor Start(ParsecGeneralConnectionSettings settings, ParsecChannelSpecificSettings channelSettings, ConcurrentQueue<RawEvent> raised)
        {
            var processor = (EventProcessor)Activator.CreateInstance(_host.EventProcessors.Single(), true);
            processor.EventSink = (rawEvent, immediately) => raised.Enqueue(rawEvent);
            processor.Start(new PluginSettings { generalSettings = JsonConvert.SerializeObject(settings), channelSpecificSettings = JsonConvert.SerializeObject(channelSettings) });
            return processor;
        }

        private ParsecGeneralConnectionSettings Settings(string password)
        {
            return new ParsecGeneralConnectionSettings
            {
                Address = "127.0.0.1", Port = (uint)_stub.Port,
                ConnectionSettingsToDomains = { new DomainConnectionSettings("HQ", "operator", password) }
            };
        }

        private static ParsecChannelSpecificSettings Channel(string accessPoint)
        {
            return new ParsecChannelSpecificSettings { DomainNameDeviceIdsDictionary = { { "HQ", new List<Guid> { new Guid(accessPoint) } } } };
        }

        private string FaceSettings(string password)
        {
            return JsonConvert.SerializeObject(new ParsecSettings { Address = "127.0.0.1", Port = _stub.Port, Domain = "HQ", Login = "operator", Password = password });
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
