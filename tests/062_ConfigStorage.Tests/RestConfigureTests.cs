using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Xml.Linq;
using Gardalor.Config;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ConfigStorage.Tests
{
    /// <summary>The server's HTTP configuration: /configure, the config export /configex, outside commands and the plate export.</summary>
    public class RestConfigureTests
    {
        [Fact]
        public void AUserAddedThroughConfigureIsStoredAndListed()
        {
            using (var server = new ServerOf062())
            {
                Guid groupId = server.StoredConfig().UserGroups.Single(group => group.Name == "Operators").Id;

                HttpResponseMessage created = server.Http(HttpMethod.Post, "/configure/users", body: "[{\"Login\":\"guard\",\"GroupId\":\"" + groupId + "\",\"NewPassword\":\"g1\"}]");

                Assert.Equal(HttpStatusCode.OK, created.StatusCode);
                Guid id = JObject.Parse(created.Content.ReadAsStringAsync().Result)["Ids"].Single().ToObject<Guid>();
                User stored = server.StoredConfig().GetUserById(id);
                Assert.Equal("guard", stored.Name);
                Assert.Equal(groupId, stored.Group.Id);
                JArray users = JArray.Parse(server.Http(HttpMethod.Get, "/configure/users").Content.ReadAsStringAsync().Result);
                Assert.Contains(users, user => (string)user["Login"] == "guard");
                JObject channel = JObject.Parse(server.Http(HttpMethod.Get, "/configure/channels/" + ServerOf062.ChannelId).Content.ReadAsStringAsync().Result);
                Assert.Equal("Gate", (string)channel["Name"]);
            }
        }

        [Fact]
        public void AChannelAddedThroughConfigureIsStoredBoundToItsServer()
        {
            using (var server = new ServerOf062())
            {
                Guid serverId = server.StoredConfig().Servers.Single().Id;

                HttpResponseMessage created = server.Http(HttpMethod.Post, "/configure/channels", body: "[{\"Name\":\"Yard\",\"ServerBindingsSettings\":{\"OwnerServerId\":\"" + serverId + "\"}}]");

                Assert.Equal(HttpStatusCode.OK, created.StatusCode);
                Guid id = JObject.Parse(created.Content.ReadAsStringAsync().Result)["Ids"].Single().ToObject<Guid>();
                Assert.Equal("Yard", server.StoredConfig().ChannelsConfig.GetChannel(id).Name);
                Assert.Equal(serverId, server.StoredConfig().ChannelsBindings[id].ServerId);
            }
        }

        [Fact]
        public void ConfigureRefusesWrongCredentialsNonAdministratorsBadRequestsAndEditionsWithoutIt()
        {
            using (var server = new ServerOf062())
            {
                Assert.Equal(HttpStatusCode.Unauthorized, server.Http(HttpMethod.Get, "/configure/users", "admin:wrong").StatusCode);
                Assert.Equal(HttpStatusCode.Forbidden, server.Http(HttpMethod.Get, "/configure/users", "operator:op").StatusCode);
                Assert.Equal(HttpStatusCode.NotFound, server.Http(HttpMethod.Get, "/configure/nothing").StatusCode);
                Assert.Equal(HttpStatusCode.NotFound, server.Http(HttpMethod.Get, "/configure/users/" + Guid.NewGuid()).StatusCode);
                Assert.Equal(HttpStatusCode.BadRequest, server.Http(HttpMethod.Post, "/configure/users", body: "[{\"Login\":\"x\",\"GroupId\":\"" + Guid.NewGuid() + "\"}]").StatusCode);
                Assert.Equal(HttpStatusCode.BadRequest, server.Http(HttpMethod.Post, "/configure/channels", body: "[{\"Name\":\"Cam\",\"ServerBindingsSettings\":{},\"ConnectionSettings\":{\"ModelId\":\"" + Guid.NewGuid() + "\"}}]").StatusCode);
                Assert.DoesNotContain(server.StoredConfig().Users, user => user.Name == "x");
            }

            // A server started behind a licence without REST configuration stores that licence, which the check reads.
            LicParams licence = TestLicence.Parameters;
            TestLicence.Parameters = new LicParams { SystemEdition = SystemEditions.Professional, IsRestConfigurationDisabled = true };
            try
            {
                using (var server = new ServerOf062())
                {
                    Assert.Equal(HttpStatusCode.Forbidden, server.Http(HttpMethod.Get, "/configure/servers").StatusCode);
                }
            }
            finally
            {
                TestLicence.Parameters = licence;
            }
        }

        [Fact]
        public void AConfigSavePastTheCameraCountOfTheLicenceTheServerStoredIsRefused()
        {
            // The channel Gate and as many more as the licence counts cameras, all on this server.
            using (var server = new ServerOf062(config =>
            {
                for (int i = 0; i < TestLicence.Parameters.MaxCameras; i++)
                {
                    var channel = new SecChannel { Id = Guid.NewGuid(), Name = "Cam" + i };
                    config.ChannelsConfig.RootSecObject.channels.Add(channel);
                    config.ChannelsBindings[channel.Id] = new ChannelBindings { ServerId = config.Servers.Single().Id };
                }
            }))
            {
                Guid groupId = server.StoredConfig().UserGroups.Single(group => group.Name == "Operators").Id;

                HttpResponseMessage refused = server.Http(HttpMethod.Post, "/configure/users", body: "[{\"Login\":\"guard\",\"GroupId\":\"" + groupId + "\",\"NewPassword\":\"g1\"}]");

                Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
                Assert.Contains("Channels count limit", refused.Content.ReadAsStringAsync().Result);
                Assert.DoesNotContain(server.StoredConfig().Users, user => user.Name == "guard");
            }
        }

        [Fact]
        public void ConfigexExportsTheUsersChannelsAsXml()
        {
            using (var server = new ServerOf062())
            {
                HttpResponseMessage response = server.Http(HttpMethod.Get, "/configex");

                XDocument xml = XDocument.Parse(response.Content.ReadAsStringAsync().Result);
                Assert.Equal("admin", (string)xml.Root.Attribute("UserName"));
                Assert.Equal("Gate", (string)xml.Root.Descendants("Channel").Single().Attribute("Name"));
            }
        }

        [Fact]
        public void OutsideCommandsAndThePlateExportAnswerWhatTheyFindAndRefuseWhatTheyCant()
        {
            using (var server = new ServerOf062())
            {
                // The program loads every assembly beside it, GUISDK with its screens among them (which Mono can't load).
                ServerAssemblies.Load(AppDomain.CurrentDomain.BaseDirectory);
                HttpResponseMessage unknown = server.Http(HttpMethod.Get, "/command?type=nosuchcommand");
                Assert.Equal(HttpStatusCode.BadRequest, unknown.StatusCode);
                Assert.Equal("UnknownCommand", (string)JObject.Parse(unknown.Content.ReadAsStringAsync().Result)["Status"]);
                HttpResponseMessage message = server.Http(HttpMethod.Get, "/command?type=setmessageonmonitor&monitorid=" + Guid.NewGuid() + "&message=hello");
                Assert.Equal(HttpStatusCode.NotFound, message.StatusCode);
                Assert.Equal("ClientNotConnected", (string)JObject.Parse(message.Content.ReadAsStringAsync().Result)["Status"]);

                Assert.Equal("channelid option required", server.Http(HttpMethod.Get, "/autovprs_export").Content.ReadAsStringAsync().Result);
                string range = "&starttime=2024-05-01T10:00:00Z&finishtime=2024-05-01T11:00:00Z";
                Assert.Equal("Channel with specified ID does not exist", server.Http(HttpMethod.Get, "/autovprs_export?channelid=" + Guid.NewGuid() + range).Content.ReadAsStringAsync().Result);
                Assert.Empty(JArray.Parse(server.Http(HttpMethod.Get, "/autovprs_export?channelid=" + ServerOf062.ChannelId + range).Content.ReadAsStringAsync().Result));
            }
        }
    }
}
