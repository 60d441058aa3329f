using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.MobilePush;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Security;
using Stubs;
using Xunit;

namespace Gardalor010.Tests
{
    public class NativeRequestsTests
    {
        private static ServerSettings SettingsWithDrive(int maxArchiveSize, int minFreeSpace)
        {
            var info = new SslCertificateInfo(Environment.MachineName);
            var settings = new ServerSettings { SslCertificate = new SslCertificate(CertificateType.Default, info, info) };
            settings.archiveDrivesList.Add(new ArchiveDriveSettings { DriveName = "/", Path = "archive", MaxArchiveSize = maxArchiveSize, MinFreeSpace = minFreeSpace });
            return settings;
        }

        [Fact]
        public void ApplyServerSettingsPutsValidSettingsInForceAndRefusesOutdatedOnes()
        {
            using (var server = new ServerOf010())
            {
                server.Send(new ApplyServerSettingsRequest(null, SettingsWithDrive(2000, 1000), ServerOf010.Admin));

                ServerSettings applied = server.Get<VideoServerProvider>().GetServerSettings();
                Assert.Equal(2000, applied.archiveDrivesList.Single().MaxArchiveSize);
                Assert.NotEqual(Guid.Empty, applied.VersionId);
                Assert.True(File.Exists(Path.Combine(server.DataFolder, "ServerSettings.json")));

                // Settings edited from the version before: the server has moved on.
                ServerSettings outdated = SettingsWithDrive(3000, 1000);
                outdated.VersionId = Guid.NewGuid();
                Assert.Throws<ServerRequestErrorException>(() => server.Send(new ApplyServerSettingsRequest(null, outdated, ServerOf010.Admin)));
                // Below the archive's least size, and from a user who may not configure.
                Assert.Throws<ServerRequestErrorException>(() => server.Send(new ApplyServerSettingsRequest(null, SettingsWithDrive(999, 1000), ServerOf010.Admin)));
                Assert.ThrowsAny<Exception>(() => server.Send(new ApplyServerSettingsRequest(null, SettingsWithDrive(2000, 1000), AuthInfo.CreateFromStrings("admin", "x"))));
                Assert.Equal(2000, server.Get<VideoServerProvider>().GetServerSettings().archiveDrivesList.Single().MaxArchiveSize);
            }
        }

        [Fact]
        public void ApplyServerSettingsPutsSettingsWithoutACertificateInForce()
        {
            using (var server = new ServerOf010())
            {
                ServerSettings settings = SettingsWithDrive(2000, 1000);
                settings.SslCertificate = null;
                server.Send(new ApplyServerSettingsRequest(null, settings, ServerOf010.Admin));
                Assert.Equal(2000, server.Get<VideoServerProvider>().GetServerSettings().archiveDrivesList.Single().MaxArchiveSize);
            }
        }

        [Fact]
        public void UnblockServerLiftsTheBlockAndRestartsTheServerOnlyWithALicence()
        {
            using (var server = new ServerOf010(licensed: false, prepareDataFolder: folder => File.WriteAllText(Path.Combine(folder, "ServerBlocked"), "")))
            {
                Assert.Throws<ServerLicenseException>(() => server.Send(new UnblockServerRequest(null)));
                Assert.True(File.Exists(Path.Combine(server.DataFolder, "ServerBlocked")));
            }
            using (var server = new ServerOf010(prepareDataFolder: folder => File.WriteAllText(Path.Combine(folder, "ServerBlocked"), "")))
            {
                Assert.Equal(ServerStates.Blocked, server.Get<ServerStatesManager>().GetServerState());

                server.Send(new UnblockServerRequest(null));

                Assert.Equal(ServerStates.ReadyOk, server.Get<ServerStatesManager>().GetServerState());
                Assert.Equal(new[] { "12 unblock server" }, TestTerminator.Calls);
            }
        }

        [Fact]
        public void MultipleCommandsGenerateTheirEventsOnTheServersChannels()
        {
            using (var server = new ServerOf010())
            {
                var received = new List<CoreEvent>();
                server.Get<CoreEventsDistributor>().CoreEventDistributed += received.Add;
                var alarm = new RawEvent { Comment = "operator alarm" };
                var command = new GenerateEventCommand(CoreEvent.CreateChannelEvent(ServerOf010.ChannelId, alarm, InitiatorFactory.GetInitiator(SystemInitiatorTypes.Core), EventCategories.Alert));
                var onUnknownChannel = new GenerateEventCommand(CoreEvent.CreateChannelEvent(Guid.NewGuid(), new RawEvent(), InitiatorFactory.GetInitiator(SystemInitiatorTypes.Core), EventCategories.Alert));

                server.Send(new MultipleCommandsRequest(null, new[] { onUnknownChannel, command }, ServerOf010.Admin));

                Assert.Equal("operator alarm", received.Single().RawEvent.Comment);
                Assert.Equal(ServerOf010.ChannelId, received.Single().ChannelId);
            }
        }

        [Fact]
        public void MobilePushSendsEachRegisteredDeviceTheMessagesOfItsUser()
        {
            string pushFolder = Path.Combine(Path.GetTempPath(), "push-" + Guid.NewGuid().ToString("N"));
            using (var pushService = new StandInWebServer(FreePort(), pushFolder))
            using (var server = new ServerOf010())
            {
                PushTransport.ServiceUrl = pushService.Url;
                var devices = server.Get<IMobilePushDeviceService>();
                devices.AddDevice(new MobilePushDeviceInfo { UserName = "admin", Token = "token-1", Os = MobilePushOs.Android });
                devices.AddDevice(new MobilePushDeviceInfo { UserName = "guard", Token = "token-2", Os = MobilePushOs.Apple });
                var message = new MobilePushRunnableMessage { SendType = MobilePushSendType.ForGroup, MessageToSend = "Motion at the gate" };
                message.UsersToSend.Add(new User { Name = "admin" });

                server.Send(new MobilePushRequest(null, Guid.Empty, ServerOf010.Admin, new[] { message }));

                string push = pushService.Requests.Single().Item2;
                Assert.Contains("\"Token\":\"token-1\"", push);
                Assert.Contains("Motion at the gate", push);
            }
        }

        [Fact]
        public void MulticastKeepAliveStartsTheChannelsStreamAndExitStopsIt()
        {
            using (var server = new ServerOf010(prepareDataFolder: folder => File.WriteAllText(Path.Combine(folder, "ServerSettings.json"),
                Newtonsoft.Json.JsonConvert.SerializeObject(new ServerSettings { MulticastAllowed = true }))))
            {
                var multicast = (MulticastServer)GlobalSettings.GetCurrentSession();
                Guid client = Guid.NewGuid();

                server.Send(new KeepAliveMulticastRequest(null, ServerOf010.ChannelId, StreamTypes.MainStream, client, ServerOf010.Admin));
                Assert.True(WaitFor(() => multicast.Subscriptions.Contains(new ChannelDescriptor(ServerOf010.ChannelId, StreamTypes.MainStream))));

                server.Send(new ExitMulticastRequest(null, ServerOf010.ChannelId, StreamTypes.MainStream, client, ServerOf010.Admin));
                Assert.True(WaitFor(() => multicast.Subscriptions.Count == 0));
            }
            Assert.Null(GlobalSettings.GetCurrentSession());
        }

        [Fact]
        public void CheckLogicDriveMakesTheArchiveFolderALogicalDriveOnce()
        {
            string folder = Path.Combine("tmp", "logic-drive-" + Guid.NewGuid().ToString("N"));
            var drive = new ArchiveDriveSettings { DriveName = "/", Path = folder };
            using (var server = new ServerOf010())
            {
                var created = (CheckLogicDriveRequest.CheckLogicDriveAnswer)server.Send(
                    new CheckLogicDriveRequest(null, ServerOf010.Admin, drive, CheckLogicDriveRequest.CheckLogicDriveRequestType.CheckLogicDrive)).Last();
                Assert.Equal(CheckLogicDriveRequest.CheckLogicDriveAnswerResult.LogicDriveFoundSucess, created.checkLogicDriveAnswerResult);
                Assert.True(File.Exists(Path.Combine("/", folder, "ArchiveLogicDrive.xml")));

                // The server's archive (003) keeps its ArchiveConfig.xml: the folder is now a drive of that
                // archive, and checking it again finds it.
                var again = (CheckLogicDriveRequest.CheckLogicDriveAnswer)server.Send(
                    new CheckLogicDriveRequest(null, ServerOf010.Admin, drive, CheckLogicDriveRequest.CheckLogicDriveRequestType.CheckLogicDrive)).Last();
                Assert.Equal(CheckLogicDriveRequest.CheckLogicDriveAnswerResult.LogicDriveFoundSucess, again.checkLogicDriveAnswerResult);

                var deleted = (CheckLogicDriveRequest.CheckLogicDriveAnswer)server.Send(
                    new CheckLogicDriveRequest(null, ServerOf010.Admin, drive, CheckLogicDriveRequest.CheckLogicDriveRequestType.DeleteLogicDriveSettingsAndDirectory)).Last();
                Assert.Equal(CheckLogicDriveRequest.CheckLogicDriveAnswerResult.LogicDriveFoundSucess, deleted.checkLogicDriveAnswerResult);
                Directory.Delete(Path.Combine("/", folder), true);
            }
        }

        [Fact]
        public void ServerLicensingDisabledFeaturesAnswersThePlatformsDisabledModules()
        {
            using (var server = new ServerOf010())
            {
                var answer = (ServerLicensingDisabledFeatures)server.Send(new ServerLicensingDisabledFeaturesRequest(null, ServerOf010.Admin)).Single();
                Assert.Equal(Gardalor.PlatformDependent.PlatformInfo.PlatformDisabledFeatures.None, answer.ServerPlatformDisabledModules.DisabledFeatures);
            }
        }

        internal static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 300 && !condition(); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
            return condition();
        }

        internal static int FreePort()
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
