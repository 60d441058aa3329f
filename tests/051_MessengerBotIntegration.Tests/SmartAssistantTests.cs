using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using ExternalSystemDataSync.Rest.JsonObjects;
using Gardalor.Config;
using MessengerBotIntegration.SmartAssistant.Types;
using Newtonsoft.Json.Linq;
using Server.Tests;
using Stubs.SmartAssistant;
using Xunit;

namespace MessengerBotIntegration.Tests
{
    public class SmartAssistantTests
    {
        public static readonly Guid FaceChannelId = new Guid("22222222-2222-3333-4444-555555555555");
        public static readonly Guid Anna = new Guid("99999999-0000-0000-0000-000000000001");

        /// <summary>A channel ("Entrance") of this server with the light face analyst: the server's own face database (module "light") is the system's.</summary>
        internal static void AddFaceChannel(CommonConfig config)
        {
            var channel = new SecChannel { Id = FaceChannelId, Name = "Entrance" };
            channel.AttachedAnalysts.Add(new Guid("74C3C7B3-21CC-440D-9AE4-8A041EADC240"));
            config.ChannelsConfig.RootSecObject.channels.Add(channel);
            config.ChannelsBindings[FaceChannelId] = new ChannelBindings { ServerId = config.Servers.Single(server => server.Name == "This server").Id };
        }

        /// <summary>Puts Anna Berg (with her photo) and the group Staff into the server's face database through its face module API.</summary>
        internal static void FillFaceDatabase(ServerOf051 server)
        {
            FaceDatabaseSetup.WriteFirebirdAccount(server.DataFolder);
            var staff = new DetailedGroupDescription { Id = Guid.NewGuid(), Name = "Staff" };
            Assert.Equal(HttpStatusCode.OK, Post(server, "/api/faces-groups?module=light", staff));
            var anna = new DetailedFaceDescription { Id = Anna, FirstName = "Anna", SecondName = "Berg", Groups = { staff.Id },
                Photos = { Convert.ToBase64String(FaceDatabaseSetup.Photo(System.Drawing.Color.White, System.Drawing.Color.SaddleBrown, 30, 40)) } };
            Assert.Equal(HttpStatusCode.OK, Post(server, "/api/faces?module=light", anna));
        }

        private static HttpStatusCode Post(ServerOf051 server, string pathAndQuery, object body)
        {
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes("admin:pw")));
                return client.PostAsync(server.Url + pathAndQuery, new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(body))).Result.StatusCode;
            }
        }

        /// <summary>
        /// Makes the change (if any), asks the server to connect to the assistant (connecttosmartassistant) and waits until it
        /// sent its config anew (a change of config renews the session itself, and its push may come before the request).
        /// </summary>
        internal static void Connect(ServerOf051 server, SmartAssistantStub assistant, Action change = null)
        {
            int seen;
            lock (assistant.Calls) seen = assistant.Calls.Count;
            change?.Invoke();
            using (var client = new HttpClient())
            {
                var request = new HttpRequestMessage(HttpMethod.Get, server.Url + "/connecttosmartassistant");
                request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes("admin:pw")));
                Assert.Equal(HttpStatusCode.OK, client.SendAsync(request).Result.StatusCode);
            }
            ServerOf051.WaitFor(() => { lock (assistant.Calls) return assistant.Calls.Skip(seen).Any(call => call.Item1 == "UpdateConfigs"); }, "UpdateConfigs");
            ServerOf051.WaitFor(() => { lock (assistant.Calls) return assistant.Calls.Skip(seen).Any(call => call.Item1 == "UpdateServerCapabilities"); }, "UpdateServerCapabilities");
        }

        /// <summary>Sends the request as admin and returns the answer's payload (the PayloadWrapper as JSON).</summary>
        internal static JObject Ask(SmartAssistantStub assistant, string type, object parameters, string user = "admin", string password = "pw")
        {
            Guid requestId = assistant.SendRequest(type, JObject.FromObject(parameters), user, password);
            JToken answer = null;
            ServerOf051.WaitFor(() =>
            {
                lock (assistant.Calls)
                {
                    answer = assistant.Calls.Where(call => call.Item1 == "PostServerResponse").Select(call => JObject.Parse((string)call.Item2[0]))
                        .FirstOrDefault(response => (Guid)response["RequestId"] == requestId);
                }
                return answer != null;
            }, type);
            return JObject.Parse((string)answer["ResponsePayload"]);
        }

        [Fact]
        public void TheAssistantsRequestsOnPersonsAndGroupsReachTheServersFaceDatabase()
        {
            using (var assistant = new SmartAssistantStub())
            using (var server = new ServerOf051(assistantUrl: assistant.Url, configure: AddFaceChannel))
            {
                FillFaceDatabase(server);
                Connect(server, assistant);
                lock (assistant.Calls)
                {
                    JArray configs = assistant.Calls.First(call => call.Item1 == "UpdateConfigs").Item2;
                    Assert.Equal("74c3c7b3-21cc-440d-9ae4-8a041eadc240", (string)configs[1]["PluginsConfigurationsCollection"][0]["Id"]);
                    Assert.Equal("getarchivefragments", (string)assistant.Calls.First(call => call.Item1 == "UpdateServerCapabilities").Item2[1][0]);
                }

                JObject faces = Ask(assistant, "getfaces", new { Portion = 10, Module = "light" });
                Assert.Equal(200, (int)faces["Code"]);
                Assert.Equal("Anna", (string)faces["Payload"]["faces"][0]["first_name"]);
                Assert.Equal("Berg", (string)Ask(assistant, "getface", new { PersonId = Anna, Module = "light" })["Payload"]["second_name"]);
                Assert.Equal("Staff", (string)Ask(assistant, "getgroups", new { Portion = 10, Module = "light" })["Payload"]["groups"][0]["group_name"]);
                var byName = new { Portion = 10, Module = "light", FirstName = "Ana", LastName = "", Patronymic = "", MinMatchRatio = 0.7 };
                Assert.Equal(Anna, (Guid)Ask(assistant, "getfacesbyname", byName)["Payload"]["faces"].Single()["id"]);

                var bob = new DetailedFaceDescription { Id = Guid.NewGuid(), FirstName = "Bob" };
                Assert.Equal(AddPersonCommandResult.Ok, Ask(assistant, "addface", new { Module = "light", PersonRecord = bob })["Payload"].ToObject<AddPersonCommandResult>());
                Assert.Equal(2, (int)Ask(assistant, "getfaces", new { Portion = 10, Module = "light" })["Payload"]["total_count"]);
                Assert.Equal(200, (int)Ask(assistant, "deleteface", new { PersonId = bob.Id, Module = "light" })["Code"]);
                Assert.Equal(1, (int)Ask(assistant, "getfaces", new { Portion = 10, Module = "light" })["Payload"]["total_count"]);

                // A quote in a name stays part of the name in the filter.
                var liam = new DetailedFaceDescription { Id = Guid.NewGuid(), FirstName = "Liam", SecondName = "O'Brien" };
                Assert.Equal(AddPersonCommandResult.Ok, Ask(assistant, "addface", new { Module = "light", PersonRecord = liam })["Payload"].ToObject<AddPersonCommandResult>());
                var byApostrophe = new { Portion = 10, Module = "light", FirstName = "", LastName = "O'Brien", Patronymic = "", MinMatchRatio = 1 };
                Assert.Equal(liam.Id, (Guid)Ask(assistant, "getfacesbyname", byApostrophe)["Payload"]["faces"].Single()["id"]);
            }
        }

        [Fact]
        public void AWrongPasswordBadParametersUnknownPersonsAndRefusedAdditionsAreAnsweredWithTheirStatus()
        {
            using (var assistant = new SmartAssistantStub())
            using (var server = new ServerOf051(assistantUrl: assistant.Url, configure: AddFaceChannel))
            {
                FillFaceDatabase(server);
                Connect(server, assistant);
                JObject refused = Ask(assistant, "getfaces", new { Portion = 10, Module = "light" }, "admin", "wrong");
                Assert.Equal((401, "Incorrect login or password"), ((int)refused["Code"], (string)refused["ErrorMessage"]));

                JObject invalid = Ask(assistant, "getface", new { Module = "light" });
                Assert.Equal(400, (int)invalid["Code"]);
                Assert.Contains("GetPersonRequestParameters", (string)invalid["ErrorMessage"]);

                JObject unknown = Ask(assistant, "getface", new { PersonId = Guid.NewGuid(), Module = "light" });
                Assert.Equal(404, (int)unknown["Code"]);
                Assert.Equal(JTokenType.Null, unknown["Payload"].Type);

                JObject twice = Ask(assistant, "addface", new { Module = "light", PersonRecord = new DetailedFaceDescription { Id = Anna } });
                Assert.Equal(400, (int)twice["Code"]);
                Assert.Equal(AddPersonCommandResult.UnknowError, twice["Payload"].ToObject<AddPersonCommandResult>());

                var faceless = new DetailedFaceDescription { FirstName = "Eve", Photos = { Convert.ToBase64String(new byte[] { 1, 2, 3 }) } };
                Assert.Equal(AddPersonCommandResult.FaceNoFound, Ask(assistant, "addface", new { Module = "light", PersonRecord = faceless })["Payload"].ToObject<AddPersonCommandResult>());
            }
        }

        [Fact]
        public void SystemInfoCoversTheServersTheUserMayConfigureWithUnreachableOnesOffline()
        {
            using (var assistant = new SmartAssistantStub())
            {
                var away = new SecServer { Id = Guid.NewGuid(), Name = "Away", Ip = "127.0.0.1", Port = TestServer.FreePort() };
                using (var server = new ServerOf051(assistantUrl: assistant.Url, configure: config =>
                {
                    config.Servers.Add(away);
                    config.Users.Add(new User { Name = "guard", PassHash = Gardalor.MD5Helper.MD5HashWithCheckEmpty("g"), Group = new UserGroup { Id = Guid.NewGuid() } });
                }))
                {
                    Connect(server, assistant);
                    JObject info = Ask(assistant, "getsysteminfo", new { });
                    Assert.Equal(200, (int)info["Code"]);
                    JToken self = info["Payload"].Single(report => (Guid)report["ServerId"] == server.ServerId);
                    Assert.Equal("This server", (string)self["ServerInfo"]["ServerName"]);
                    Assert.Equal(1, (int)self["ChannelsInfo"]["TotalChannelsCount"]);
                    JToken offline = info["Payload"].Single(report => (Guid)report["ServerId"] == away.Id);
                    Assert.Equal((int)ServerStates.Offline, (int)offline["ServerInfo"]["ServerState"]);

                    Assert.Empty(Ask(assistant, "getsysteminfo", new { }, "guard", "g")["Payload"]);
                    Assert.Empty(Ask(assistant, "getsysteminfo", new { }, "guard", "wrong")["Payload"]);
                }
            }
        }

        [Fact]
        public void QueuesComeFromTheServerOfTheFirstQueueChannelAndWithoutOneTheAnswerIsAnError()
        {
            using (var assistant = new SmartAssistantStub())
            using (var queues = new LoopbackHttpServer((request, body) => request.Url.AbsolutePath == "/api/queues" && request.Headers["Authorization"] != null
                       ? Tuple.Create(200, "{}") : Tuple.Create(404, "{\"Error\":\"no such page\"}")))
            {
                using (var server = new ServerOf051(assistantUrl: assistant.Url))
                {
                    Connect(server, assistant);
                    JObject none = Ask(assistant, "getqueues", new { });
                    Assert.Equal(500, (int)none["Code"]);
                    Assert.Contains("queue length control", (string)none["ErrorMessage"]);

                    Connect(server, assistant, () => server.StoreConfig(config =>
                    {
                        var queueServer = new SecServer { Id = Guid.NewGuid(), Name = "Queues", Ip = "127.0.0.1", Port = queues.Port };
                        config.Servers.Add(queueServer);
                        var channel = new SecChannel { Id = Guid.NewGuid(), Name = "Till" };
                        channel.AttachedAnalysts.Add(new Guid("35FC4843-AE5F-4954-8C38-B899224ED576"));
                        config.ChannelsConfig.RootSecObject.channels.Add(channel);
                        config.ChannelsBindings[channel.Id] = new ChannelBindings { ServerId = queueServer.Id };
                    }));
                    ServerOf051.WaitFor(() => Ask(assistant, "getqueues", new { })["Code"].Value<int>() == 200, "the queue server's answer");
                }
            }
        }
    }
}
