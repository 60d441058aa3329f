using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Configurator;
using Configurator.Common;
using Configurator.TabServers;
using Configurator.TabServers.ArchiveMarks;
using Configurator.TabServers.CloudConnection;
using Configurator.TabServers.ExternalSystemSync;
using Configurator.TabServers.OneServerInfo;
using Configurator.TabServers.SslCertificateSettings;
using Configurator.TabServers.WatchdogSettings;
using ExternalSystemDataSync.Settings;
using Gardalor;
using Gardalor.Action_;
using Gardalor.ClientServer;
using Gardalor.ClientServer.Watchdog;
using Gardalor.CloudIntegration;
using Gardalor.CloudIntegration.DataTransferObjects;
using Gardalor.Config;
using Gardalor.Email;
using Gardalor.ExternalSystemSync;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Security;
using GUISDK;
using Moq;
using Newtonsoft.Json;
using Xunit;

/// <summary>
/// The servers tab: its view models driven the way its views drive them, against request handlers
/// on 127.0.0.1 that stand for the servers and the cloud service.
/// </summary>
public class ServersTests
{
    private static readonly AuthInfo Admin = AuthInfo.CreateFromStrings("root", "hash");

    /// <summary>A PKCS #12 file of a certificate for "server.test", password "secret".</summary>
    private const string CertificateFile = "MIIGAQIBAzCCBccGCSqGSIb3DQEHAaCCBbgEggW0MIIFsDCCAq8GCSqGSIb3DQEHBqCCAqAwggKcAgEAMIIClQYJKoZIhvcNAQcBMBwGCiqGSIb3DQEMAQMwDgQIB3jvQzuKLR0CAggAgIICaB1OW4odlRQ3QKJ/p7s7vO4wtHuyvifd+Vw4BDvsr2jwVEeHVVpGk8sU6yl/nhcVIcpsav0jrFCF1ssRbvoJjmO1fBuGotdPyhJPYxaVShDqJyhZFJZbFeVHUq5LI3G7HW9XFoM3GM6bbDrbrIUVUaScOt4GQvWhcdbtI82nH2TZc2Ea2ElgmQA/AK5Bm6yCK46iVa6nlVyrFQKwbnPGh6DpLAlkLFQZK5aRzwDZMuG7EdLs49TNJ2JuMrn8E61zOJZEC6PMLSMAYlgEqEctPtDwwI3QpUT54EiZqf4qVEXelaqJpSj+1WjT9D4AurR/HeykWgz/cyxVClVo/v9pSt5pqjb4g/4Tba0QC8FJti5cCIulAdFQT7NHZS+N4UxCv7VeknNyklg1KcSu7uvzimp4xq5jUdEuFiOKwTKFPmj7K91ccIzU/hzXnDo/N5GqpFd3qzDD7zcrmAeWgplQNFur4SsNxs0rbZNdqprhzp6MRTSv1MDfPZh3EPm33Uh0ph0htChVH5/DSyCoUeiKXDd7LcRzBMp2isulPdn9LW4dFC5kjks1k2cf2bd1J9Yu4bOOhAroxeZD2cMy+UNsWH0bJ5kkWKZSiNYDHwGeB0ki+WX1bK7a1GOgqWjhZ1yre0YYG42RNu8Ztyh4vH00SMyCvFQ+QcQygJfAPfi8NrFRhwJABgVgZ080YatIb3ERyzDItMRTTB+KjXRUclyXp6M2hV92uAzs9ilg9PFu1SSWGCalyNKMsq+ma1eflBVeVzz0/TvcPVwp6hC5xQngGd846kLWMy4wcPHrHMszJs5FKCScVyQDd5swggL5BgkqhkiG9w0BBwGgggLqBIIC5jCCAuIwggLeBgsqhkiG9w0BDAoBAqCCAqYwggKiMBwGCiqGSIb3DQEMAQMwDgQIOxobbS/vkSoCAggABIICgFcLXnush2pEmMnO2rgB+EoKR0QlyeGlxumfi9VqqtxJRZW0w1VmBqCbyFCvnwcXq4U0LmC94HgAev+P0I4+0bZIE12gal7SRy0etiAXjIEUGcodYJN1Mymu2gr7/5G1pG9PFWEfrk2VwH1bb0TpYi3PTQQKhFjHD7n8wjEUvhuKEGwD0Mda9mYhhA28GnkkTo7gUpWNRF/a+1fJtZGOYNe1aHpOWbX2xnJEzAoAZEa0J4+UACysYJaQRovwf4r2NX0P0oHIsm9EctiG8EdedsNaebRVuEuSCex8y8WfWxrdvzBVKQ5XGdKtRKiG38v7HACY+RL40FuVzjsr5KYIg/xlkz9OYbVC5v+mMzqAtoT1Gs7y/bece/r4b5eK8dYoyn1J0tSSpCtEKALvZfAjTfi7S4lFPx7c9DCVLUZ3wjGU76uQ/nmsMDk8c88BgpTzY3RKWPuWsCRSAthE3Syjn8hlnuNLcX4OZY01C/as9e8ZIp9+3thsm+gv10yme5jMkywIm1ywtWsk6jzUkvgb5u8pGwab2NRY0CRJlFJWHK+zthRX5rA/yGj+WsIVutdHWb/kzvny5jw1lutEk+Jj0xgL82r+gWdLAhlIiY822z7YYZr0514qqyYia85q8+YNqQTOdaEraB7O2PdbKhz7TuUF/Y0NbpJd59M1QDC4jC+PoWBgRHtjfVRYyHevB5i2yba+/go9IwX+ZBLd2eTdK4RH9YBCaMZcNcEfyuwkTmzNIKJKm3A84VhTJSeVrYp4HOXa2mM5gQA5M8zQ6wy99iYJvgoWGlmyjiR0Vum+FqiVZm5vOr9w8/R0pd1+SfEBfE2JJNZ48j4NZa+77xFHO9UxJTAjBgkqhkiG9w0BCRUxFgQUHoIiUE5qi9mdeHcicBnxfUW2hKgwMTAhMAkGBSsOAwIaBQAEFC2Xz7+yPMOte9h6UAvHLsfY0/OfBAibI79tqbTShgICCAA=";

    /// <summary>Up to 30 s: under load a first request to a stand-in takes seconds.</summary>
    private static void WaitFor(Func<bool> condition)
    {
        for (int i = 0; i < 1200 && !condition(); i++)
        {
            Thread.Sleep(25);
        }
        Assert.True(condition());
    }

    [Fact]
    public void ServersListShowsARowPerServerOfTheConfig()
    {
        var config = new CommonConfig();
        var admin = new User { Name = "root", PassHash = "hash" };
        config.Users.Add(admin);
        config.Servers.Add(new SecServer { Id = Guid.NewGuid(), Name = "Main", Ip = "10.0.0.1", Port = 8080, PlatformInformation = new PlatformInformation() });
        config.Servers.Add(new SecServer { Id = Guid.NewGuid(), Name = "Second", Ip = "10.0.0.2", Port = 8080, PlatformInformation = new PlatformInformation() });
        var serverInfo = new ConfiguratorServerInfo(config.Servers[0].Id, new ServerCredentials("http://10.0.0.1:8080", Admin), null, new List<Guid>());

        var list = new Configurator.TabServers.ListServers.ServersListVm(config, serverInfo, Mock.Of<IUserInteractiveService>(), null,
            new ServerOperationsExecutor(), null, null, null, null, null, false);

        Assert.Equal(new[] { "Main", "Second" }, list.Servers.Select(server => server.Name));
    }

    [Fact]
    public void AServerThatDoesNotAnswerShowsNoneOfTheRowsOfAWorkingServer()
    {
        // What the selected server's panel shows for a server that sent no info.
        var lost = new ConnectedServerInfoVm(new ServerInfo { ServerState = ServerStates.Lost });

        Assert.DoesNotContain(lost.ServerInfoItems, item => item.OptionName == Localization.Strings.BrirarelStatusInfo.MainWindow.ConfigurationName);
    }

    [Fact]
    public async Task ServerRowShowsIssuesItsSelfDiagnosticsStillTreat()
    {
        var issues = new List<Gardalor.SelfDiagnostics.SelfDiagnosticsIssue>
        {
            new Gardalor.SelfDiagnostics.SelfDiagnosticsIssue { SelfDiagnosticsIssueStatus = Gardalor.SelfDiagnostics.SelfDiagnosticsIssueStatus.TherapyCompleted },
            new Gardalor.SelfDiagnostics.SelfDiagnosticsIssue { SelfDiagnosticsIssueStatus = Gardalor.SelfDiagnostics.SelfDiagnosticsIssueStatus.Detected }
        };
        using (var server = LoopbackHttpServer.ForRequests(request => new object[] { issues }))
        {
            var row = new Configurator.TabServers.ListServers.ServerItemVm(new SecServer { PlatformInformation = new PlatformInformation() }, false);
            var reported = await Gardalor.SelfDiagnostics.SelfDiagnosticsHelper.GetIssuesAsync(new ServerUrls(server.Url), Admin);

            row.SetServerState(new Configurator.TabServers.ListServers.FullServerState(reported));
            Assert.True(row.AnyIssues);
            row.SetServerState(new Configurator.TabServers.ListServers.FullServerState(reported.Take(1).ToList()));
            Assert.False(row.AnyIssues);
        }
    }

    [Fact]
    public void AddressEditorOfAServerThatSentNoInfoIsNotBuiltFromThePreviousServersInfo()
    {
        using (var server = LoopbackHttpServer.ForRequests(request => new object[] { new ServerInfo { ServerState = ServerStates.Ready, BrirarelEdition = BrirarelEditions.ServerFree } }))
        {
            var config = new CommonConfig();
            var free = new SecServer { Id = Guid.NewGuid(), Name = "Free", Ip = "127.0.0.1", Port = server.Port, PlatformInformation = new PlatformInformation() };
            var silent = new SecServer { Id = Guid.NewGuid(), Name = "Silent", Ip = "127.0.0.1", Port = 1, PlatformInformation = new PlatformInformation() };
            config.Servers.AddRange(new[] { free, silent });
            var factory = new Mock<IServersViewModelsFactory>();
            factory.Setup(f => f.CreateLicParamsVm(It.IsAny<LicParams>(), It.IsAny<ServerInfo>(), It.IsAny<SecServer>(), It.IsAny<List<Guid>>()))
                .Returns(() => new LicParamsVm(null, null, null, null, null, null, null, null, null));
            factory.Setup(f => f.CreateServerAddressAndPortEditorVm(It.IsAny<Configurator.TabServers.ListServers.ServerItemVm>(), It.IsAny<ServerInfo>()))
                .Returns((Configurator.TabServers.ListServers.ServerItemVm item, ServerInfo info) => new ServerAddressAndPortEditorVm(item, null, null, null, null, null, null, null, info));
            var vm = new SelectedServerInfoVm(config, Mock.Of<IChannelServerProvider>(), Mock.Of<IUserInteractiveService>(), factory.Object, true);

            WaitFor(() =>
            {
                vm.ChangeSelectedServer(new Configurator.TabServers.ListServers.ServerItemVm(free, false));
                return !vm.ServerAddressAndPortEditorVm.CanChangeServerPort;
            });
            vm.ChangeSelectedServer(new Configurator.TabServers.ListServers.ServerItemVm(silent, false));

            Assert.True(vm.ServerAddressAndPortEditorVm.CanChangeServerPort);
            vm.Dispose();
        }
    }

    [Fact]
    public void CamerasAreSpreadOverTheServersOnlyWithinTheirLicences()
    {
        var config = new CommonConfig();
        var admin = new User { Group = new UserGroup { IsAdmin = true } };
        var first = new SecServer { Id = Guid.NewGuid(), LicParams = new LicParams { MaxCameras = 2 } };
        var second = new SecServer { Id = Guid.NewGuid(), LicParams = new LicParams { MaxCameras = 1 } };
        config.Servers.AddRange(new[] { first, second });
        var channels = Enumerable.Range(0, 4).Select(index => new SecChannel { Id = Guid.NewGuid(), Name = "Camera" + index }).ToList();
        foreach (var channel in channels)
        {
            config.ChannelsConfig.RootSecObject.channels.Add(channel);
            config.ChannelsBindings[channel.Id] = new ChannelBindings { ServerId = first.Id };
        }
        var logic = new Configurator.TabServers.MultiServerInfo.AutoCamerasDistributionLogic(config, new ChannelServerProvider(config, admin));

        Assert.False(logic.TryAutoDistributeCamerasBetweenServers(out var errors));
        Assert.NotEmpty(errors);
        logic.RestoreCamerasBindings();
        Assert.All(channels, channel => Assert.Equal(first.Id, config.ChannelsBindings[channel.Id].ServerId));

        config.ChannelsConfig.RootSecObject.channels.Remove(channels[3]);
        config.ChannelsBindings.Remove(channels[3].Id);
        Assert.True(logic.TryAutoDistributeCamerasBetweenServers(out errors));
        Assert.Equal(2, channels.Take(3).Count(channel => config.ChannelsBindings[channel.Id].ServerId == first.Id));
        Assert.Equal(1, channels.Take(3).Count(channel => config.ChannelsBindings[channel.Id].ServerId == second.Id));
    }

    [Fact]
    public void ArchiveDrivesJoinTheReportedDrivesWithTheSavedSettings()
    {
        var settings = new ServerSettings();
        settings.archiveDrivesList.Add(new ArchiveDriveSettings { DriveName = "D:", EnableArchiveOnDrive = true });
        settings.archiveDrivesList.Add(new ArchiveDriveSettings { DriveName = "Z:", EnableArchiveOnDrive = true });
        var reported = new List<ArchiveDriveInfo> { new ArchiveDriveInfo { Name = "D:", TotalSize = 2048000, FreeSpace = 1024000 } };

        var vm = new ArchiveLocationSettingsVm(new ServerCredentials("http://127.0.0.1:1", Admin), new SecServer { Ip = "127.0.0.1", Port = 1 },
            settings, reported, new DisabledFeaturesInfo());

        Assert.Equal(new[] { "D:", "Z:" }, vm.ArchiveDriveDataSources.Select(drive => drive.Name));
        Assert.Equal(1000, vm.ArchiveDriveDataSources[0].FreeSpaceGb);
    }

    [Fact]
    public void WatchdogSettingsAskTheServersBoardOnTheSavedPort()
    {
        var requests = new List<WatchdogRequest>();
        using (var server = LoopbackHttpServer.ForRequests(request =>
        {
            lock (requests) requests.Add((WatchdogRequest)request);
            return new object[] { new WatchdogInfo { FirmwareVersion = "2.1" } };
        }))
        {
            var settings = new ServerSettings { IsWatchdogEnabled = true, WatchdogSerialPortName = "COM3" };
            var model = new WatchdogSettingsModel(new WatchdogRequestsFactory(new ServerCredentials(server.Url, Admin), Admin));

            var vm = new WatchdogSettingsVm(settings, model, Mock.Of<IUserInteractiveService>());

            WaitFor(() => vm.WatchdogStatus);
            Assert.Equal("2.1", vm.WatchdogVersionString);
            Assert.Equal("COM3", requests.Single().PortName);
            Assert.Equal(WatchdogRequestAction.Info, requests.Single().Action);
        }
    }

    [Fact]
    public void SslCertificateIsTakenOnlyWithItsPassword()
    {
        var defaultInfo = new SslCertificateInfo("default");
        var settings = new ServerSettings { SslCertificate = new SslCertificate(CertificateType.Default, defaultInfo, defaultInfo) };
        var vm = new SslCertificateSettingsVm(settings);
        var file = Convert.FromBase64String(CertificateFile);

        Assert.False(vm.LoadCertificate(file, "wrong"));
        Assert.True(vm.IsDefaultCertificate);

        Assert.True(vm.LoadCertificate(file, "secret"));
        Assert.Equal(CertificateType.Custom, settings.SslCertificate.Type);
        Assert.Equal("server.test", vm.CertificateName);
        Assert.NotNull(settings.SslCertificate.Data);

        vm.UseDefaultCertificate();
        Assert.Equal("default", settings.SslCertificate.Info.Name);
        Assert.Null(settings.SslCertificate.Data);
    }

    [Fact]
    public void LicenceViewCountsTheChannelsAgainstTheLicence()
    {
        var licParams = new LicParams { MaxCameras = 2, MaxReservedChannels = 1 };
        var channels = new List<SecChannel> { new SecChannel(), new SecChannel(), new SecChannel() };

        var items = new LicParamsItemsFactory(new SecServer()).GetCountedLicElementsItems(channels, new List<SecChannel>(), licParams,
            new List<SecChannel>(), new List<SecChannel>());

        var cameras = items[0];
        Assert.Equal("2", cameras.OptionValue);
        Assert.Equal("3", cameras.UsedByCurrentServer);
        Assert.True(cameras.IsCountLicensesExceeded);
        Assert.False(items[1].IsCountLicensesExceeded);
    }

    [Fact]
    public async Task ReplicationScheduleIsWrittenOnlyOnOk()
    {
        var config = new CommonConfig();
        var server = new SecServer { Id = Guid.NewGuid() };
        config.Servers.Add(server);
        var vm = new ReplicationScheduleEditorVm(config, server.Id);

        vm.ReplicationSheduler.MaxDurationInHoursD = 5;
        Assert.Equal(0, server.ReplicationSheduler.MaxDurationInHoursD);

        Assert.True(await vm.ProcessOkAsync());
        Assert.Equal(5, config.GetServer(server.Id).ReplicationSheduler.MaxDurationInHoursD);
    }

    [Fact]
    public async Task CloudConnectionStoresTheAccountOnlyWhenTheCloudAcceptsIt()
    {
        var systemId = Guid.NewGuid();
        using (var cloud = new LoopbackHttpServer((request, body) =>
        {
            var credentials = JsonConvert.DeserializeObject<CloudAccountCredentials>(body);
            return credentials.Password == "right"
                ? Tuple.Create(200, JsonConvert.SerializeObject(new SystemInformation { SystemId = systemId }))
                : Tuple.Create(401, string.Empty);
        }))
        {
            Environment.SetEnvironmentVariable("GARDALOR_CLOUD_URL", cloud.Url);
            try
            {
                var config = new CommonConfig();
                var connector = new CloudSystemConnector(new CloudServiceClient(), config);

                var refused = await connector.ConnectAsync(new CloudAccountCredentials { UserEmail = "a@b.c", Password = "wrong" }, CancellationToken.None);
                Assert.Equal(ConnectionStatus.BadAuthenticationData, refused);
                Assert.False(config.CloudSettings.IsConnected);

                var accepted = await connector.ConnectAsync(new CloudAccountCredentials { UserEmail = "a@b.c", Password = "right" }, CancellationToken.None);
                Assert.Equal(ConnectionStatus.Connected, accepted);
                Assert.Equal(systemId, config.CloudSettings.PeerToPeerSettings.SystemId);
                Assert.True(config.CloudSettings.PeerToPeerSettings.PeerToPeerUser.Group.IsAdmin);
                Assert.Equal(ConnectionStatus.Connected, await connector.GetConnectionStatusAsync(config.CloudSettings.CloudAccountCredentials));

                connector.Disconnect();
                Assert.Equal(ConnectionStatus.NotConnected, await connector.GetConnectionStatusAsync(new CloudAccountCredentials()));
            }
            finally
            {
                Environment.SetEnvironmentVariable("GARDALOR_CLOUD_URL", null);
            }
        }
    }

    /// <summary>A settings panel of an outside system that keeps its settings as they came.</summary>
    private class TextSettingsControl : IExternalSystemSettingsControl
    {
        private string _settings;
        public void SetInitialSettings(string settingsJsonString) => _settings = settingsJsonString;
        public string GetSettingsJsonString() => _settings;
    }

    private class TextSettingsControlFactory : IExternalSystemSettingsControlFactory
    {
        public IExternalSystemSettingsControl CreateControl() => new TextSettingsControl();
    }

    [Fact]
    public void CloudCredentialsCanBeTypedWhenTheCloudCannotBeReachedAtOpen()
    {
        var config = new CommonConfig();
        config.CloudSettings.IsConnected = true;
        var cloud = new Mock<ICloudServiceClient>();
        cloud.Setup(c => c.GetSystemInformationAsync(It.IsAny<CloudAccountCredentials>())).ThrowsAsync(new System.Net.Http.HttpRequestException());

        var vm = new Configurator.TabServers.MultiServerInfo.CloudConnectorVm(config, Mock.Of<ICloudUrlHolder>(u => u.CloudServerUrl == "https://cloud.test"), cloud.Object);

        WaitFor(() => vm.CredentialsAvailableForEditing);
        Assert.Equal(ConnectionStatus.NotConnected, vm.Status);
    }

    [Fact]
    public void ExternalSystemSyncSettingsComeBackWithTheServersModule()
    {
        var systemId = Guid.NewGuid();
        var storage = new ExternalSystemStorage();
        storage.Register(new ExternalSystemInfo(systemId, "Access control"), new TextSettingsControlFactory());
        var stored = SynchronizationSettings.SerializeSettings(new List<SynchronizationSettings>
        {
            new SynchronizationSettings(Guid.NewGuid(), true, 20, 5400000u, new ModuleSettings("api", "pw", ModuleName.Light), "{\"host\":\"acs\"}", systemId, null)
        });
        using (var server = new LoopbackHttpServer((request, body) => Tuple.Create(200,
            "{\"FacesModuleConfigurationsCollection\":[{\"Name\":\"light\",\"Enabled\":true},{\"Name\":\"complete\",\"Enabled\":false}]}")))
        {
            // The view model asks for the modules with a 1 s limit: a first request JITs the HTTP client, slow under load.
            using (var warmUp = new System.Net.Http.HttpClient()) warmUp.GetStringAsync(server.Url).Wait();
            var vm = new ExternalSystemSyncSettingsVm(stored, new ServerCredentials(server.Url, Admin), storage);

            Assert.Equal(90u, vm.SyncPeriod);
            Assert.Equal((int)SyncTimeMeasure.Minute, vm.SelectedTimeMeasureIndex);
            WaitFor(() => vm.SelectedModuleName == "light");
            var saved = SynchronizationSettings.DeserializeSettings(vm.GetExternalSystemSyncSettings()).Single();
            Assert.Equal(systemId, saved.ExternalSystemType);
            Assert.Equal(5400000u, saved.IntervalBetweenSynchronizationsMs);
            Assert.Equal(ModuleName.Light, saved.ModuleSettings.ModuleName);
            Assert.Equal("{\"host\":\"acs\"}", saved.GetExternalSystemSettingsString());
        }
    }

    [Fact]
    public void SyncPeriodIsShownInTheLargestWholeUnit()
    {
        var extension = new ExternalSystemVmExtension();
        Assert.Equal(7200000u, extension.GetSyncPeriod(2, (int)SyncTimeMeasure.Hour));
        Assert.Throws<ArgumentOutOfRangeException>(() => extension.GetSyncPeriod(2, 3));
        Assert.Equal(string.Empty, extension.GetModuleNameString(ModuleName.Complete, new List<string> { "light" }));
    }

    [Fact]
    public async Task EmailActionIsSavedForReservingStartedOnceConfigured()
    {
        var config = new CommonConfig();
        config.SmtpServers.Add(new SmtpServer { Host = "mail.test", UserName = "alarm" });
        var vm = new SendEmailActionEditorVm(config);

        vm.AddressTo = "admin@site.test";
        Assert.False(await vm.ProcessOkAsync());

        vm.SelectedIndex = 0;
        vm.AddressFrom = "alarm@mail.test";
        Assert.True(await vm.ProcessOkAsync());

        var action = (SendEmailSystemAction)config.SystemActionsSettings.ActionsByEventId[typeof(ReservingStartedEvent).GUID].Single();
        Assert.Equal("admin@site.test", action.AddressTo);
        Assert.Equal(0, action.ServerIndex);
    }

    [Fact]
    public void ArchiveMarkCategoriesAreEditedInTheConfig()
    {
        var config = new CommonConfig();
        var vm = new ArchiveMarksEditorVm(new ConfigArchiveMarksProvider(config));

        vm.NewCategoryName = "Theft";
        vm.AddCategoryCommand.Execute(null);
        vm.Categories[0].Name = "Robbery";
        Assert.Equal("Robbery", config.ArchiveMarkCategories.Single().Name);

        vm.SelectedCategory = vm.Categories[0];
        vm.RemoveCategoryCommand.Execute(null);
        Assert.Empty(config.ArchiveMarkCategories);
    }

    [Fact]
    public void DetachingAServerFirstSavesACameraBindingAddedSinceLoad()
    {
        var config = new CommonConfig();
        var server = new SecServer { Id = Guid.NewGuid() };
        var serverInfo = new ConfiguratorServerInfo(server.Id, new ServerCredentials("http://10.0.0.1:8080", Admin),
            new ConfigChannelBindings(new Dictionary<Guid, ChannelBindings>()), new List<Guid>());
        config.ChannelsBindings[Guid.NewGuid()] = new ChannelBindings { ServerId = server.Id };
        var storage = new Mock<IAdvancedConfigProvider>();
        storage.Setup(p => p.GetSingleServerCommonConfigInfo()).Returns(new CommonConfigInfo(Guid.NewGuid(), DateTime.Now));
        var detached = Mock.Of<IAdvancedConfigProvider>(p => p.GetSingleServerCommonConfigInfo() == new CommonConfigInfo(Guid.NewGuid(), DateTime.Now));
        var user = UserAnswers.Create();
        user.Answer = true;

        Configurator.TabServers.ListServers.ServersOperationHelper.CheckChannelsBindingsAndSaveConfigIfNeed(server, storage.Object, config, serverInfo, detached, user.Service);

        storage.Verify(p => p.SaveConfig(config));
    }
}
