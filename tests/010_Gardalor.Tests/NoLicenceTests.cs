using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Gardalor.ClientServer;
using Gardalor.RealTimeFrameProviding;
using Xunit;

namespace Gardalor010.Tests
{
    /// <summary>The server from its start without a licence key (the licence key stand-in: licence parameters with nothing in them).</summary>
    public class NoLicenceTests
    {
        [Fact]
        public void WithoutAKeyNoChannelOfTheConfigRunsAndTheServerSaysItHasNoLicence()
        {
            using (var server = new ServerOf010(licensed: false))
            {
                // The channel Gate is in the server's config copy, bound to this server.
                Assert.Null(server.Get<IRtChannelsProvider>().GetRealTimeCameraChannel(ServerOf010.ChannelId));
                string lastChannelsLine = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs"), "*.log")
                    .SelectMany(File.ReadAllLines).Last(line => line.Contains("[Channels]"));
                Assert.EndsWith("The server has no licence in force: no channel runs", lastChannelsLine);

                var info = (ServerInfoEx)server.Send(new ServerInfoRequest(null)).Single();
                Assert.Equal(ServerStates.NoLicense, info.ServerState);
                Assert.False(info.IsNvrLicenseValidExtendedCheck());
            }
        }

        [Fact]
        public void WithoutAKeyTheLicenceChecksAnswerAsTheirCodeDoesInsteadOfFailingOnANull()
        {
            using (var server = new ServerOf010(config => config.Users.Single().Group.IsAdmin = true, licensed: false))
            {
                server.Get<VideoServerProvider>().GetServerSettings().IsDortevikIntegrationEnabled = true;
                foreach (string path in new[] { "/getcameras", "/getdeviceinfo", "/getliveurl", "/getarchiveranges" })
                {
                    HttpResponseMessage refused = server.Get(path + "?cameraid=" + ServerOf010.ChannelId);
                    Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
                    Assert.Contains("Dortevik integration is not enabled in server settings", refused.Content.ReadAsStringAsync().Result);
                }
                // The REST configuration refuses particular editions and what the config's licences leave out: no edition refuses nothing.
                Assert.Equal(HttpStatusCode.OK, server.Get("/configure/users").StatusCode);
                Assert.Equal(HttpStatusCode.OK, server.Get("/configure/channels").StatusCode);
                Assert.Equal(HttpStatusCode.OK, server.Get("/api/config/description").StatusCode);
            }
        }
    }
}
