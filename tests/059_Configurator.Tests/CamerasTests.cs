using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Configurator;
using Configurator.CamDiscovery.DiscoveryProcessing;
using Configurator.Common;
using Configurator.Diagnostic;
using Configurator.Diagnostic.ConnectionStatus;
using Configurator.Diagnostic.StatisticCollector;
using Configurator.MainMenu;
using Configurator.TabCameras;
using Configurator.TabCameras.CommonConfigLogic;
using Configurator.TabCameras.NetworkPortsSetup.Model;
using Configurator.TabCameras.TabArchive;
using Configurator.TabCameras.TabConnection;
using Configurator.TabCameras.TabMotionDetection;
using Configurator.TabCameras.TabConnection.RtspUrl;
using Configurator.TabCamerasForSecObject.CommonConfigLogic;
using Gardalor;
using Gardalor.Action_;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.IPDevice;
using Gardalor.IpDevices;
using Gardalor.IpDevices.NetworkPorts;
using Gardalor.IpDevices.Registration;
using Gardalor.Persistence;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Schedule;
using Gardalor.ScheduledReports;
using GUISDK;
using Stubs;
using Xunit;

/// <summary>The cameras tab: its tree, the *.ChConf files, group editing, the settings pages, ports, connection test, RTSP addresses, search and analytics reports.</summary>
public class CamerasTests
{
    private static readonly Guid OnvifLikeType = Guid.NewGuid();

    static CamerasTests()
    {
        var rtsp = new ExternalNetworkPortDescriptor(1, 554, "RtspPortName", "RtspPortComment", NetworkPortType.Remote, ProtocolType.Tcp);
        DevTypesManager.SetInstance(new DevTypesManager(new[]
        {
            new DevType_RegInfo { Id = OnvifLikeType, DevTypeBrandName = "Test", DevTypeModelName = "Camera", ExternalNetworkPortDescriptors = { rtsp } }
        }));
    }

    private static SecChannel Camera(string name, string address)
    {
        return new SecChannel { Id = Guid.NewGuid(), Name = name, AddressPoint = address, DevTypeId = OnvifLikeType };
    }

    [Fact]
    public void TreeListsFoldersBeforeCamerasAndGivesMenusByRights()
    {
        var root = new SecObject { Id = Guid.NewGuid(), Name = "All" };
        var folder = new SecObject { Id = Guid.NewGuid(), Name = "Hall" };
        root.channels.Add(Camera("Gate", "10.0.0.1"));
        root.childObjects.Add(folder);
        folder.channels.Add(Camera("Door", "10.0.0.2"));

        var builder = new ChannelsTreeBuilderWithEditingAndIcons(canRemoveChannels: false, canAddCameras: true);
        var actions = new List<ContextMenuAction>();
        builder.ContextMenuActionExecuted += action => actions.Add(action.ContextMenuAction);
        ConfigureChannelsTreeViewModel top = builder.InitializeObjectItem(root, null);
        builder.BuildSubtree(root, top, new HashSet<Guid>());

        Assert.Equal(new[] { "Hall", "Gate" }, top.Children.Select(node => node.Name));
        Assert.Equal("Door", top.Children[0].Children.Single().Name);
        var camera = (ConfigureChannelsTreeViewModel)top.Children[1];
        Assert.Contains(camera.ContextMenuItems, item => item.Action == ContextMenuAction.BatchCreate);
        Assert.DoesNotContain(camera.ContextMenuItems, item => item.Action == ContextMenuAction.Delete);

        camera.ContextMenuItems.Single(item => item.Action == ContextMenuAction.BeginEdit).Execute(null);
        camera.IsInEditMode = true;
        camera.IsInEditMode = false;
        Assert.Equal(new[] { ContextMenuAction.BeginEdit, ContextMenuAction.Rename }, actions.ToArray());
    }

    [Fact]
    public void ChannelsFileRoundTripsAndImportsUnderAFolder()
    {
        var source = new CommonConfig();
        var hall = new SecObject { Id = Guid.NewGuid(), Name = "Hall" };
        SecChannel door = Camera("Door", "10.0.0.2:8080");
        door.AttachedAnalysts.Add(Guid.NewGuid());
        hall.channels.Add(door);
        source.ChannelsConfig.RootSecObject.childObjects.Add(hall);

        ChannelsConfig exported = ChannelsConfig.ExtractChannelsConfig(new[] { hall }, null);
        exported.SecChannels.Single().Name = "Changed in the file only";
        Assert.Equal("Door", door.Name);

        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ChConf");
        using (var stream = new MemoryStream())
        {
            WideFormatter.Serialize(stream, exported);
            File.WriteAllBytes(file, stream.ToArray());
        }

        ChannelsConfig read;
        using (var stream = new MemoryStream(File.ReadAllBytes(file)))
        {
            read = WideFormatter.Deserialize<ChannelsConfig>(stream);
        }

        File.Delete(file);
        ConfigUpdater.UpdateConfig(read.SecChannels);

        var target = new CommonConfig();
        var site = new SecObject { Id = Guid.NewGuid(), Name = "Site" };
        target.ChannelsConfig.RootSecObject.childObjects.Add(site);
        target.ChannelsConfig.AddChannelsConfig(site, read, null);
        target.NotifyChannelsConfigChanged();

        SecChannel imported = site.childObjects.Single().channels.Single();
        Assert.Equal(door.Id, imported.Id);
        Assert.Equal("10.0.0.2:8080", imported.AddressPoint);
        Assert.Equal(door.AttachedAnalysts, imported.AttachedAnalysts);
        Assert.Equal(MdConfigModes.New, imported.MdConfigMode);
        Assert.True(target.ChannelsBindings.ContainsKey(imported.Id));
    }

    [Fact]
    public void GroupEditingGivesEveryCameraTheLoginAndArchive()
    {
        var config = new CommonConfig();
        List<SecChannel> cameras = Enumerable.Range(1, 3).Select(i => Camera("Camera " + i, "10.0.0." + i)).ToList();
        cameras[0].Login = "old";
        var group = new ObjectSettings(cameras, "Site", new ChannelMediaDeviceInfoProvider(), config, new ChannelServerProvider(config, null));

        Assert.Null(group.ChannelConnectionSettings.Login);
        group.ChannelConnectionSettings.Login = "admin";
        group.ChannelConnectionSettings.Password = "secret";
        ((MultiChannelConnectionSettings)group.ChannelConnectionSettings).ApplyTextSettings();
        group.ChannelArchiveSettings.IsArchiveActive = true;

        Assert.All(cameras, camera =>
        {
            Assert.Equal("admin", camera.Login);
            Assert.Equal("secret", camera.Password);
            Assert.True(camera.ArchiveEnabled);
        });
    }

    [Fact]
    public void GroupStreamSwitchInMixedStateLeavesEachCameraItsOwn()
    {
        SecChannel gate = Camera("Gate", "10.0.0.1");
        SecChannel door = Camera("Door", "10.0.0.2");
        gate.StreamsSettings[StreamTypes.AlternativeStream].IsEnabled = true;
        door.StreamsSettings[StreamTypes.AlternativeStream].IsEnabled = false;
        var group = new MultiChannelBasicSettings(new List<SecChannel> { gate, door }, new Moq.Mock<IOneChannelConnectionFeatures>().Object, null);

        group.SetIsStreamActive(StreamTypes.AlternativeStream, null);

        Assert.True(gate.StreamsSettings[StreamTypes.AlternativeStream].IsEnabled);
        Assert.False(door.StreamsSettings[StreamTypes.AlternativeStream].IsEnabled);
    }

    [Fact]
    public void GroupStreamPageRevalidatesWhenTheBasicSettingsSwitchTheStream()
    {
        var config = new CommonConfig();
        SecChannel gate = Camera("Gate", "10.0.0.1");
        SecChannel door = Camera("Door", "10.0.0.2");
        gate.StreamsSettings[StreamTypes.AlternativeStream].IsEnabled = true;
        var group = new ObjectSettings(new List<SecChannel> { gate, door }, "Site", new ChannelMediaDeviceInfoProvider(), config, new ChannelServerProvider(config, null));
        var devices = new Moq.Mock<IDeviceInfoProvider>();
        var features = new Moq.Mock<IOneChannelConnectionFeatures>();
        features.Setup(f => f.IsStreamSupported(Moq.It.IsAny<SecChannel>(), Moq.It.IsAny<StreamTypes>())).Returns(true);
        var basic = new BasicCameraSettingsVm(true, group.ChannelConnectionSettings, group.ChannelMotionDetectionSettings, devices.Object,
            new MultiChannelBasicSettings(new List<SecChannel> { gate, door }, features.Object, devices.Object));
        var page = new StreamSettingsVm(devices.Object, group.ChannelConnectionSettings, group.CameraStreamsSettingsEditor,
            new Moq.Mock<IStreamVideoOptionEditor>().Object, basic, StreamTypes.AlternativeStream);

        basic.SetIsStreamActive(StreamTypes.AlternativeStream, true);

        Assert.True(page.IsStreamActive);
        Assert.IsType<Configurator.SettingsValidator.ApplyingMultiChannelsValidationResult>(page.StreamSettingsValidationVm.StreamEnableValidationResult);
    }

    [Fact]
    public void StreamPageKeepsTheEncoderConfigurationOfItsOwnResolution()
    {
        SecChannel gate = Camera("Gate", "10.0.0.1");
        var fullHd = new OnvifVideoSourceResolution { Wdith = 1920, Height = 1080 };
        gate.OnvifSettings = new OnvifSettings();
        gate.OnvifSettings.DeviceCaps.H264Configuration = new OnvifVideoConfiguration();
        gate.OnvifSettings.DeviceCaps.H264Configuration.VideoEncoderResolutionsMap["encoder0"] = new List<OnvifVideoSourceResolution> { fullHd };
        gate.OnvifSettings.StreamResolutions[StreamTypes.Main] = fullHd;
        gate.OnvifSettings.StreamResolutionTokens[StreamTypes.Main] = "encoder0";
        gate.StreamsSettings[StreamTypes.Main].Parameters.StreamFormat = VideoStreamFormats.H264;
        gate.StreamsSettings[StreamTypes.Main].Parameters.IsUsingCamResolutionSetting = false;
        var settings = new ChannelSettings(gate, new CommonConfig());
        var devices = new Moq.Mock<IDeviceInfoProvider>();
        var basic = new BasicCameraSettingsVm(false, settings.ChannelConnectionSettings, settings.ChannelMotionDetectionSettings, devices.Object, new ChannelBasicSettings(gate));

        var page = new StreamSettingsVm(devices.Object, settings.ChannelConnectionSettings, settings.CameraStreamsSettingsEditor,
            new Moq.Mock<IStreamVideoOptionEditor>().Object, basic, StreamTypes.Main);

        Assert.Equal(VideoStreamFormats.H264, page.SelectedStreamFormat);
        Assert.Equal("encoder0", gate.OnvifSettings.StreamResolutionTokens[StreamTypes.Main]);
        Assert.Same(fullHd, gate.OnvifSettings.StreamResolutions[StreamTypes.Main]);
        Assert.False(gate.StreamsSettings[StreamTypes.Main].Parameters.IsUsingCamResolutionSetting);
    }

    [Fact]
    public void ArchivePageShowsTheSdControlsForAnSdDeviceOnly()
    {
        foreach (DeviceStorageType storage in new[] { DeviceStorageType.SD, DeviceStorageType.LOCAL })
        {
            SecChannel gate = Camera("Gate", "10.0.0.1");
            var settings = new ChannelSettings(gate, new CommonConfig());
            var devices = new Moq.Mock<IDeviceInfoProvider>();
            devices.Setup(d => d.ArchiveIsSupported(OnvifLikeType)).Returns(true);
            devices.Setup(d => d.GetDeviceStorageType(OnvifLikeType)).Returns(storage);
            var basic = new BasicCameraSettingsVm(false, settings.ChannelConnectionSettings, settings.ChannelMotionDetectionSettings, devices.Object, new ChannelBasicSettings(gate));

            var page = new SdArchiveSyncParamsVm(devices.Object, settings.ChannelArchiveSettings, basic, new Moq.Mock<IUserInteractiveService>().Object);

            Assert.Equal(storage == DeviceStorageType.SD, page.IsStorageTypeSd);
        }
    }

    [Fact]
    public async Task BulkCreationTakesOnlyAValidFirstAddressAndCount()
    {
        var dialog = new BatchCamerasCreatorVm("10.0.0.5", IpIndexType.Ipv4, "80");
        Assert.True(await dialog.ProcessOkAsync());

        dialog.CamerasCount = 1000;
        Assert.False(await dialog.ProcessOkAsync());
        dialog.CamerasCount = 20;
        dialog.FirstAddress = "10.0.0";
        Assert.False(await dialog.ProcessOkAsync());
        dialog.SelectedIpIndexType = IpIndexType.Ipv6;
        dialog.FirstAddress = "fe80::10";
        Assert.True(await dialog.ProcessOkAsync());
    }

    [Fact]
    public void SettingsPagesWriteTheCamera()
    {
        SecChannel camera = Camera("Gate", "10.0.0.1");
        var settings = new ChannelSettings(camera, new CommonConfig());

        settings.ChannelConnectionSettings.Ip = "10.0.0.9:8080";
        settings.ChannelConnectionSettings.Login = "admin";
        settings.ChannelArchiveSettings.IsArchiveActive = true;
        settings.ChannelArchiveSettings.ArchiveMode = ChannelArchiveModes.OnMotion;
        ((ChannelMotionDetectionSettings)settings.ChannelMotionDetectionSettings).AddZone(new MDZoneDef { Name = "Door" });
        Guid analyst = Guid.NewGuid();
        settings.ChannelAnalyticsSettings.AttachedAnalystsForEditing.Add(analyst);

        Assert.Equal("10.0.0.9:8080", camera.AddressPoint);
        Assert.Equal("admin", camera.Login);
        Assert.True(camera.ArchiveEnabled);
        Assert.Equal(ChannelArchiveModes.OnMotion, camera.ArchiveMode);
        Assert.Equal("Door", camera.Zones.Single().Name);
        Assert.Contains(analyst, camera.AttachedAnalysts);
    }

    [Fact]
    public void ZoneEditorTakesClearBeforeAZoneIsChosen()
    {
        var settings = new ChannelSettings(Camera("Gate", "10.0.0.1"), new CommonConfig());
        ((ChannelMotionDetectionSettings)settings.ChannelMotionDetectionSettings).AddZone(new MDZoneDef { Name = "Door" });
        var editor = new MdZoneEditorVm(settings.ChannelMotionDetectionSettings, null, null, "Zones");

        editor.NotifyZoneChanged();

        Assert.Equal("Door", editor.ZoneList.Single().Zone.Name);
    }

    [Fact]
    public async Task PortCheckerTellsAnOpenPortFromAClosedOne()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int openPort = ((IPEndPoint)listener.LocalEndpoint).Port;
        var closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        int closedPort = ((IPEndPoint)closed.LocalEndpoint).Port;
        closed.Stop();

        INetworkPortAvailabilityChecker checker = new NetworkPortAvailabilityCheckerFactory().Create(Camera("Gate", "127.0.0.1"));
        var descriptor = new ExternalNetworkPortDescriptor(1, 554, "RtspPortName", "RtspPortComment", NetworkPortType.Remote, ProtocolType.Tcp);
        try
        {
            Assert.True(await checker.CheckNetworkPortAvailibilityAsync(new NetworkPortDescription(descriptor, new ExternalNetworkPortInfo(openPort, true))));
            Assert.False(await checker.CheckNetworkPortAvailibilityAsync(new NetworkPortDescription(descriptor, new ExternalNetworkPortInfo(closedPort, true))));
        }
        finally
        {
            listener.Stop();
        }
    }

    private class LoopbackPing : IPingSenderFactory
    {
        public IPingSender GetPingSender() => new PingSender("127.0.0.1");
    }

    [Fact]
    public async Task ConnectionTestFindsTheCameraPortsAndARefusedLogin()
    {
        SecChannel channel;
        DeviceDiagnoster diagnoster;
        var results = new List<ErrorType>();
        using (var camera = new CameraDeviceStandIn(0, 0, 0, "Gate"))
        {
            channel = Camera("Gate", "127.0.0.1:" + camera.HttpPort);
            channel.ExternalNetworkPorts[1] = new ExternalNetworkPortInfo(camera.RtspPort, true);
            diagnoster = new DeviceDiagnoster(new LoopbackPing(), new NetworkPortAvailabilityCheckerFactory(),
                new NetworkPortsDescriptionsProvider(), new ChannelConnectionSettings(channel));
            diagnoster.DeviceTestingResultChanged += results.Add;

            await diagnoster.Start();
            Assert.Equal(ErrorType.Success, diagnoster.GetConnectionStatus());
            Assert.Equal(ConnectionState.Connected, diagnoster.ConnectionStatusViewModel.State);
            Assert.Equal(3, diagnoster.ConnectionStatusViewModel.Actions.Count);
        }

        diagnoster.Clear();
        await diagnoster.Start();
        Assert.Equal(ErrorType.Error, diagnoster.GetConnectionStatus());
        Assert.Equal(ConnectionState.AllPortsUnavailable, diagnoster.ConnectionStatusViewModel.State);

        diagnoster.ProcessEvent(EventsConverter.Convert(new IpDeviceEvent { ChannelId = channel.Id, EventType = IpDeviceEventType.Unauthorized }));
        Assert.Equal(ConnectionState.AuthorizedError, diagnoster.ConnectionStatusViewModel.State);
        Assert.Equal(new[] { ErrorType.Success, ErrorType.Error, ErrorType.Error }, results.ToArray());
        Assert.Contains("DeviceUnauthorizedErrorEvent", diagnoster.LogViewModel.AdvancedLog.LogRecords);
    }

    [Fact]
    public async Task RtspAddressTakesTheServerPortAndTheStream()
    {
        var server = new SecServer { Id = Guid.NewGuid(), Ip = "127.0.0.1" };
        var config = new CommonConfig();
        SecChannel gate = Camera("Gate", "10.0.0.1");
        config.ChannelsConfig.RootSecObject.channels.Add(gate);
        config.AddServer(server);
        config.NotifyChannelsConfigChanged();
        config.BindChannelToServer(gate.Id, server.Id);
        using (var loopback = LoopbackHttpServer.ForRequests(request =>
            new object[] { new ServerSettings { RtspServerSettings = new RtspServerSettings { Port = 8554 } } }))
        {
            server.Port = loopback.Port;
            var generator = new RtspUrlGenerator(new RtspSettingsProvider(AuthInfo.CreateFromStrings("root", "hash"), config));

            string url = await generator.GetUrlAsync(gate.Id, StreamTypes.AlternativeStream, isSoundOn: true);

            Assert.Equal("rtsp://127.0.0.1:8554/rtsp?channelid=" + gate.Id + "&sound=on&streamtype=alternative", url);
        }
    }

    [Fact]
    public async Task SearchFindsTheCameraAndMakesAChannelOnlyForANewOne()
    {
        using (var camera = new CameraDeviceStandIn(0, 0, 0, "Gate 2"))
        {
            var discoverer = new OnvifDiscoverer(new IPEndPoint(IPAddress.Loopback, camera.DiscoveryPort));
            // The search always takes the whole window: a long one lets the stand-in answer under load too.
            List<DiscoveredDevice> devices = await discoverer.DiscoverAsync(TimeSpan.FromSeconds(10));

            DiscoveredDevice device = devices.Single();
            Assert.Equal("127.0.0.1:" + camera.HttpPort, device.Address);
            Assert.Equal("Gate 2", device.Name);

            var known = new ChannelsConfig();
            Assert.Equal("Gate 2", DiscoveredDevice.SelectNew(devices, known).Single().CreateChannel().Name);
            known.AddChannel(null, device.CreateChannel());
            Assert.Empty(DiscoveredDevice.SelectNew(devices, known));
        }
    }

    [Fact]
    public void AnalyticsReportsStayWithTheirCameraAndNewOnesGoToTheReportCamera()
    {
        var config = new CommonConfig();
        SecChannel gate = Camera("Gate", "10.0.0.1");
        SecChannel door = Camera("Door", "10.0.0.2");
        config.ChannelsConfig.RootSecObject.channels.AddRange(new[] { gate, door });
        var provider = new AnalyticScheduledTasksProvider(config);
        Guid analytic = Guid.NewGuid();
        var old = new AnalyticScheduledTask { Id = Guid.NewGuid(), AnalyticId = analytic };
        gate.SheduledTasksList.Add(old);
        var settings = new Moq.Mock<IScheduledReportSettings>();
        settings.SetupGet(s => s.ChannelIds).Returns(new List<Guid> { door.Id });
        var added = new AnalyticScheduledTask { Id = Guid.NewGuid(), AnalyticId = analytic, ReportAction = new ReportAction { ReportSettings = settings.Object } };

        provider.SaveTasks(new List<AnalyticScheduledTask> { old, added });
        Assert.Same(old, gate.SheduledTasksList.Single());
        Assert.Same(added, door.SheduledTasksList.Single());

        provider.SaveTasks(new List<AnalyticScheduledTask> { added });
        Assert.Empty(gate.SheduledTasksList);
        Assert.Equal(new[] { added.Id }, provider.GetTasks().Select(task => task.Id));
    }
}
