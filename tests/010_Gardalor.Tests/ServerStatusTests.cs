using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using Gardalor;
using Gardalor.Analysis;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.ClientServer.Dto;
using Gardalor.ClientServer.RemoteClientControl;
using Gardalor.ClientServer.WebSockets;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.IPDevice;
using Gardalor.IpDevices.OutputSoundCodecs;
using Gardalor.IpDevices.Registration;
using Gardalor.MobilePush;
using Gardalor.Network.WebSockets.Dto;
using Gardalor.RealTimeFrameProviding;
using Gardalor.VideoAnalyticsServer;
using Newtonsoft.Json;
using Stubs;
using Xunit;

namespace Gardalor010.Tests
{
    public class ServerStatusTests
    {
        [Fact]
        public void ServerInfoTellsTheServerItsConfigAndTheClientsAddressBeforeSignIn()
        {
            using (var server = new ServerOf010())
            {
                var info = (ServerInfoEx)server.Send(new ServerInfoRequest(null) { AuthInfo = null }).Single();

                Assert.Equal(GlobalSettings.GetServerId(), info.ServerId);
                Assert.Equal("This server", info.ServerName);
                Assert.Equal(new Uri(server.Url).Port, info.ServerPort);
                Assert.Equal(server.Get<ICommonConfigReader>().GetCommonConfig().Id, info.ConfigId);
                Assert.Equal("127.0.0.1", info.ClientIp);
                Assert.Equal("test licence", info.LicenseId);
                Assert.Equal(1, info.UsedLicenses.MaxCameras);
                Assert.Null(info.IncorrectConfigProblem);
                Assert.False(info.UnavailableConfigSynchronization);
                Assert.True(info.TotalRamBytes > 0);
            }
        }

        [Fact]
        public void ArchiveServerInfoTellsTheRecordedChannelsOfTheMainArchiveOnly()
        {
            var noon = new DateTime(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc);
            using (var server = new ServerOf010(prepareDataFolder: ArchiveDrives.AddDriveToServerSettings))
            {
                var archive = server.Get<ServerArchive>();
                Assert.True(archive.Record(ServerOf010.ChannelId, "Gate", new RawFrameWrapper(FrameTypes.Video, noon, new byte[] { 1 })));
                Assert.True(archive.Record(ServerOf010.ChannelId, "Gate", new RawFrameWrapper(FrameTypes.Video, noon.AddSeconds(5), new byte[] { 2 })));

                var info = (ArchiveServerInfo)server.Send(new ArchiveServerInfoRequest(null, ServerOf010.Admin, ArchiveTypes.Main)).Single();

                Assert.Equal("This server", info.ServerName);
                ChannelInfo channel = info.ChannelsInfo.Single();
                Assert.Equal(ServerOf010.ChannelId, channel.ChannelId);
                Assert.Equal(noon, channel.FirstFrameTime);
                Assert.Equal(noon.AddSeconds(5), channel.LastFrameTime);
                Assert.Empty(server.Send(new ArchiveServerInfoRequest(null, ServerOf010.Admin, ArchiveTypes.Motion)));
            }
        }

        [Fact]
        public void OutputSoundCodecIsTheChannelModelsAndOnlyForARunningChannel()
        {
            var model = new DevType_RegInfo { Id = Guid.NewGuid(), HasOutputSound = true, SupportedOutputSoundCodec = new G711UOutputSoundCodec { SamplesRate = 8000 } };
            DevTypesManager.SetInstance(new DevTypesManager(new[] { model }));
            try
            {
                using (var server = new ServerOf010(config =>
                {
                    SecChannel channel = config.ChannelsConfig.SecChannels.Single();
                    channel.DevTypeId = model.Id;
                    channel.Ip = "10.0.0.5";
                }))
                {
                    var codec = (OutputSoundCodec)server.Send(new GetOutputSoundCodecRequest(null, ServerOf010.Admin, ServerOf010.ChannelId)).Single();
                    Assert.IsType<G711UOutputSoundCodec>(codec);
                    Assert.Equal(8000, codec.SamplesRate);

                    Assert.ThrowsAny<Exception>(() => server.Send(new GetOutputSoundCodecRequest(null, ServerOf010.Admin, Guid.NewGuid())));
                }
            }
            finally
            {
                DevTypesManager.SetInstance(new DevTypesManager(Enumerable.Empty<DevType_RegInfo>()));
            }
        }

        [Fact]
        public void AdditionalPluginInfoIsTheAnalystsAnswerToTheCommandOfAUser()
        {
            PluginManager.GetInstance().RegisteredPlugins[typeof(EchoAnalyst).GUID] = new RegisteredPlugin(typeof(EchoAnalyst));
            using (var server = new ServerOf010())
            {
                Assert.Equal("echo ping", server.Send(new AdditionalPluginInfoRequest(null, ServerOf010.Admin, typeof(EchoAnalyst).GUID, "ping")).Single());
                Assert.Equal("no command", server.Send(new AdditionalPluginInfoRequest(null, ServerOf010.Admin, typeof(EchoAnalyst).GUID, null)).Single());
                Assert.Empty(server.Send(new AdditionalPluginInfoRequest(null, ServerOf010.Admin, Guid.NewGuid(), "ping")));
                Assert.ThrowsAny<Exception>(() => server.Send(new AdditionalPluginInfoRequest(null, AuthInfo.CreateFromStrings("admin", "x"), typeof(EchoAnalyst).GUID, "ping")));
            }
        }

        [Fact]
        public void StreamsStatisticsOverTheWebSocketTellTheFrameSizesOfTheRunningCameras()
        {
            using (var server = new ServerOf010())
            using (WebSocketConnection connection = Connect(server.Url, ServerOf010.Admin))
            {
                // A live frame of the camera (JPEG, 64 x 48) sent over the web socket API, as a server sends its channels' frames.
                LiveAnalysisTests.Send(connection, RtspServerTests.Jpegs(1)[0], DateTime.UtcNow);
                Guid unknown = Guid.NewGuid();

                var command = new GetStreamsStatisticsCommand
                {
                    RequestId = Guid.NewGuid(),
                    CommandType = CommandType.GetStreamsStatistics,
                    Parameters = new GetStreamsStatisticsParameters { CamerasIds = new List<Guid> { ServerOf010.ChannelId, unknown } }
                };
                CommandResponse response = connection.SendCommandAsync(command).Result;

                Assert.Equal(MessageCode.Ok, response.MessageCode);
                string json = Encoding.UTF8.GetString(response.Data);
                var cameras = JsonConvert.DeserializeObject<StreamsStatisticsResult>(json).CamerasStatistics;
                CameraStatisticsDto gate = cameras.Single(camera => camera.CameraId == ServerOf010.ChannelId);
                Assert.Equal(StreamsStatisticsStatus.Ready, gate.Status);
                Assert.Equal(64, gate.StreamsStatistics.Single().Resolution.Width);
                Assert.Equal(48, gate.StreamsStatistics.Single().Resolution.Height);
                Assert.Equal(StreamTypes.MainStream, gate.StreamsStatistics.Single().StreamType);
                Assert.Equal(StreamsStatisticsStatus.Waiting, cameras.Single(camera => camera.CameraId == unknown).Status);
                Assert.Contains("\"Status\":\"Ready\"", json);
            }
        }

        [Fact]
        public void AnAnalyticsServerTakesTheCameraOfTheSystemAccountIntoItsConfigAndRefusesOthers()
        {
            using (var server = new ServerOf010(config => config.UserGroups.Add(config.Users.Single().Group)))
            {
                var camera = new AnalyticsCameraInfo
                {
                    CameraId = ServerOf010.ChannelId,
                    AnalyzeTemp = 5,
                    AnalystsSettings = new Dictionary<Guid, byte[]>(),
                    StreamSettings = new SubStreamParameters(StreamTypes.MainStream),
                    AttachedAnalystsForEditing = new List<Guid>()
                };
                // On an archive server the command is refused.
                Assert.Contains("archive server", Refusal(server.Url, AuthInfo.CreateFromStrings("system", "secret"), camera));

                server.ChangeStoredConfig(config =>
                {
                    config.GetServer(GlobalSettings.GetServerId()).IsVideoAnalyticsServerRole = true;
                    config.ChannelsBindings[ServerOf010.ChannelId].VideoAnalyticsServerId = GlobalSettings.GetServerId();
                });
                Assert.Contains("Access denied", Refusal(server.Url, ServerOf010.Admin, camera));

                using (WebSocketConnection connection = Connect(server.Url, AuthInfo.CreateFromStrings("system", "secret")))
                {
                    var command = new CreateVideoAnalyticsServerCameraCommand { RequestId = Guid.NewGuid(), CommandType = CommandType.CreateVideoAnalyticsServerCamera, CameraInfo = camera };
                    Assert.Equal(MessageCode.Ok, connection.SendCommandAsync(command).Result.MessageCode);
                }
                SecChannel taken = server.Get<ICommonConfigReader>().GetCommonConfig().ChannelsConfig.SecChannels.Single();
                Assert.Equal("VideoAnalyticsServerCamera", taken.Name);
                Assert.Equal(5, taken.AnalyzeTemp);
            }
        }

        [Fact]
        public void AnAnalyticsServerCameraWithoutStreamSettingsIsStillTakenIntoTheConfig()
        {
            var config = new CommonConfig();
            config.UserGroups.Add(new UserGroup());
            var camera = new AnalyticsCameraInfo { CameraId = Guid.NewGuid(), AnalyzeTemp = 5, AttachedAnalystsForEditing = new List<Guid>() };
            new AnalyticsCameraChannelUpdate(camera, Guid.NewGuid()).ApplyOperationOnConfig(config);
            Assert.Equal(5, config.ChannelsConfig.SecChannels.Single(channel => channel.Id == camera.CameraId).AnalyzeTemp);
        }

        [Fact]
        public void TheStorageServerCountsAUsersClientsOnEveryServerAgainstTheGroupsLimit()
        {
            using (var server = new ServerOf010(config =>
            {
                UserGroup group = config.Users.Single().Group;
                group.IsLimitOfClientConnectionsPerUserEnabled = true;
                group.LimitOfClientConnectionsPerUser = 1;
                config.UserGroups.Add(group);
            }))
            {
                var registry = server.Get<IConnectionRegistry>();
                User admin = server.Get<ICommonConfigReader>().GetCommonConfig().Users.Single();
                Guid serverId = GlobalSettings.GetServerId(), first = Guid.NewGuid(), second = Guid.NewGuid();

                var both = new List<RemoteConnectionInfo> { new RemoteConnectionInfo(first, "admin"), new RemoteConnectionInfo(second, "admin") };
                // Until the link to the storage server is up, every connection is let in; once it is, the user's second client is not.
                Assert.True(NativeRequestsTests.WaitFor(() =>
                {
                    registry.SetClientConnectionsAsync(serverId, both).Wait();
                    return registry.TryAddClientConnectionAsync(serverId, first, admin).Result && !registry.TryAddClientConnectionAsync(serverId, second, admin).Result;
                }));
                Assert.True(registry.TryAddClientConnectionAsync(serverId, first, admin).Result);

                registry.SetClientConnectionsAsync(serverId, new List<RemoteConnectionInfo> { new RemoteConnectionInfo(first, "admin") }).Wait();
                Assert.True(registry.TryAddClientConnectionAsync(serverId, second, admin).Result);
            }
        }

        [Fact]
        public void InactiveDevicesThePushServiceNamesAreRemovedAtTheServersStart()
        {
            string pushFolder = Path.Combine(Path.GetTempPath(), "push-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pushFolder);
            File.WriteAllText(Path.Combine(pushFolder, "unregistered"), "<InactiveDeviceList><Token>gone</Token></InactiveDeviceList>");
            var devices = new[] { new MobilePushDeviceInfo { Token = "gone", Os = MobilePushOs.Android }, new MobilePushDeviceInfo { Token = "kept", Os = MobilePushOs.Apple } };
            using (var pushService = new StandInWebServer(NativeRequestsTests.FreePort(), pushFolder))
            {
                PushTransport.ServiceUrl = pushService.Url;
                using (var server = new ServerOf010(prepareDataFolder: folder => File.WriteAllText(Path.Combine(folder, "MobilePushDevices.json"), JsonConvert.SerializeObject(devices))))
                {
                    Assert.Equal(new[] { "kept" }, server.Get<IMobilePushDeviceService>().Devices.Select(device => device.Token));
                }
            }
        }

        private static WebSocketConnection Connect(string url, AuthInfo authInfo)
        {
            var connection = new WebSocketConnection(new WebSocketServerUrls(new ServerUrls(url), authInfo), new ServersUrlAvailabilityMonitor());
            connection.StartAsync().Wait();
            Assert.True(connection.IsConnected);
            return connection;
        }

        /// <summary>The message of the refusal the server sends before it closes the connection.</summary>
        private static string Refusal(string url, AuthInfo authInfo, AnalyticsCameraInfo camera)
        {
            using (WebSocketConnection connection = Connect(url, authInfo))
            {
                var messages = new BlockingCollection<CommandResponse>();
                connection.MessageReceived += messages.Add;
                var command = new CreateVideoAnalyticsServerCameraCommand { RequestId = Guid.NewGuid(), CommandType = CommandType.CreateVideoAnalyticsServerCamera, CameraInfo = camera };
                connection.SendCommandAsync(command);
                CommandResponse refusal;
                Assert.True(messages.TryTake(out refusal, 10000));
                Assert.Equal(MessageCode.Error, refusal.MessageCode);
                return Encoding.UTF8.GetString(refusal.Data);
            }
        }
    }

    /// <summary>An analyst that answers its commands.</summary>
    [System.Runtime.InteropServices.Guid("6d8f0c1e-2b3a-4c5d-9e8f-7a6b5c4d3e2f")]
    public class EchoAnalyst : VideoAnalyst
    {
        public override object GetAdditionalInfo()
        {
            return "no command";
        }

        public override object GetAdditionalInfo(object[] args)
        {
            return "echo " + args[0];
        }
    }
}
