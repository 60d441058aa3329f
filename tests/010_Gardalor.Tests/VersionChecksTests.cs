using System.IO;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Newtonsoft.Json;
using Xunit;

namespace Gardalor010.Tests
{
    public class VersionChecksTests
    {
        [Fact]
        public void AClientLearnsWhetherTheServerOffersAnUpdateForItsBitness()
        {
            using (var server = new ServerOf010(prepareDataFolder: folder =>
            {
                File.WriteAllText(Path.Combine(folder, "ServerSettings.json"), JsonConvert.SerializeObject(new ServerSettings { IsClientAutoUpdateEnabled = true }));
                Directory.CreateDirectory(Path.Combine(folder, "ClientUpdate"));
                File.WriteAllText(Path.Combine(folder, "ClientUpdate", "ClientUpdateInstaller_x64.exe"), "setup");
            }))
            {
                server.Get<VideoServerProvider>().GetServerSettings();

                string x64 = server.Get("/checkisupdateavailable?is_x64=1&need_packages=1").Content.ReadAsStringAsync().Result;
                Assert.Contains("<field name=\"is_exists\">1</field>", x64);
                Assert.Contains("<field name=\"server_version\">3.6.84</field>", x64);
                Assert.Contains("<field name=\"is_exists\">0</field>", server.Get("/checkisupdateavailable?is_x64=0&need_packages=0").Content.ReadAsStringAsync().Result);
                Assert.Contains("success=\"0\" msg=\"Not set the IS_X64 field\"", server.Get("/checkisupdateavailable?need_packages=1").Content.ReadAsStringAsync().Result);
            }
        }

        [Fact]
        public void AClientVersionCheckAnswersWhetherTheClientIsAllowedAndNeedsItsVersion()
        {
            using (var server = new ServerOf010())
            {
                string answer = server.Get("/checkclientversion?client_version=1.0.0.0&client_type=Client").Content.ReadAsStringAsync().Result;
                Assert.Contains("<field name=\"is_allowed\">1</field>", answer);
                Assert.Contains("<field name=\"client_allowed_version\">3.6.84</field>", answer);
                Assert.Contains("<field name=\"server_client_version\">" + About.GetInformation().AssemblyFileVersion + "</field>", answer);
                Assert.Contains("success=\"0\" msg=\"Not specified by the Client_Version field\"", server.Get("/checkclientversion").Content.ReadAsStringAsync().Result);
            }
        }

        [Fact]
        public void AClientOlderThanTheServerIsNotAllowed()
        {
            using (var server = new ServerOf010())
            {
                Assert.Contains("<field name=\"is_allowed\">0</field>", server.Get("/checkclientversion?client_version=0.9&client_type=Client").Content.ReadAsStringAsync().Result);
            }
        }
    }
}
