using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.GUI.Reports;
using GUISDK.Reports;
using Xunit;

public class ClientPluginsTests
{
    private static readonly Guid VitAnalystId = new Guid("B102C212-4E53-3BA0-83A3-E761274BCBA9");

    /// <summary>What ClientApplication2.Construct builds for the plug-ins, from the client's own services.</summary>
    private class PluginsProbe : IApplication
    {
        public ICommonConfigController Config;
        public PluginLoader Loader;
        public PluginClientToolSet ToolSet;

        public void Construct(IServiceLocator serviceLocator)
        {
            Config = serviceLocator.GetService<ICommonConfigController>();
            Loader = (PluginLoader)serviceLocator.GetService<IPluginLoader>();
            ToolSet = new PluginClientToolSet(serviceLocator.GetService<IClientDataFolders>().GetImgProvFactory(),
                serviceLocator.GetService<IMultiServerEventsProvider>().GetArchiveEventsReader(), Config,
                serviceLocator.GetService<Gardalor.RealTimeFrameProviding.IRtChannelsController>(), new ImageResizeService());
            ToolSet.PluginClientRights = serviceLocator.GetService<ICapabilityManager>();
        }

        public void Run(IAppTerminator appTerminator)
        {
        }

        public void Release()
        {
        }
    }

    /// <summary>
    /// The client started as its tests start it, signed in as the tests' operator (other tests sign in
    /// as the same one), with its plug-ins loaded from this folder.
    /// </summary>
    private static PluginsProbe StartClient(UserGroup group)
    {
        var probe = new PluginsProbe();
        AppHostFactory.Create<ClientServiceModule>(probe, new CommandLineArgs2(new string[0], true)).Start();
        var config = CommonConfigServiceTests.Config(1, Guid.NewGuid());
        config.ChannelsConfig.RootSecObject.channels.Single().AttachedAnalysts.Add(VitAnalystId);
        var user = new User { Id = Guid.NewGuid(), Name = "operator", Group = group };
        user.ApplyPassword("pw");
        config.AddUser(user);
        ClientConfigHolder.SetClientCredentials(new ClientCredentials(AuthInfo.CreateFromStrings("operator", "pw"), "127.0.0.1:1",
            AuthenticationMode.Program, Guid.NewGuid()));
        probe.Config.SetCommonConfig(config);
        Environment.SetEnvironmentVariable("GARDALOR_PLUGINS_DIR", AppDomain.CurrentDomain.BaseDirectory);
        probe.Loader.LoadPlugins();
        return probe;
    }

    [Fact]
    public async Task TheClientOffersThePluginsReportsAndMenuEntriesAndBuildsAReport()
    {
        var group = new UserGroup { CanUseDatabase = true };
        PluginsProbe client = StartClient(group);
        var screens = new PluginScreens(client.Loader.PluginHost, client.ToolSet, null);

        Assert.Equal(new[] { "AutoMarshallCarReport", "VitCarReport", "ParkingTrafficLightReport", "ParkingTrafficCompleteReport",
            "ParkingCountingLightReport", "ParkingCountingCompleteReport" }, screens.ReportTypes.Select(type => type.Name).Where(name => name != nameof(ChannelsReport)));
        Assert.Equal(new[] { "VitCarDatabaseToolPanelButton" }, screens.GetActiveMenuItems().Select(item => item.GetType().Name));
        group.CanUseDatabase = false;
        Assert.Empty(screens.GetActiveMenuItems());

        screens.OpenReports(ChannelsReport.Id, null);
        await screens.BuildReportAsync();

        var report = Assert.IsType<ChannelsReport>(screens.OpenedReport);
        Assert.Equal(client.ToolSet.ConfigReader.GetChannels().Select(channel => channel.Name), report.Built);
    }

    [Fact]
    public async Task AReportWhoseSettingsDontAllowABuildSaysWhyAndAPluginWithoutReportsOpensNone()
    {
        PluginsProbe client = StartClient(new UserGroup());
        var screens = new PluginScreens(client.Loader.PluginHost, client.ToolSet, null);
        screens.OpenReports(Guid.NewGuid(), null);
        Assert.Null(screens.OpenedReport);

        screens.OpenReport(typeof(ChannelsReport), new ChannelsReport.Settings { Analyst = Guid.NewGuid() });

        Assert.Equal(ChannelsReport.NoChannels, (await Assert.ThrowsAsync<ReportBuildingException>(() => screens.BuildReportAsync())).Message);
    }
}

/// <summary>A plug-in of these tests, loaded by the client from this folder: it registers its report.</summary>
public class ChannelsReportPlugin : IPlugin
{
    public string Name => "Channels report";

    public void Initialize(IPluginHost host)
    {
        host.RegisterReport(typeof(ChannelsReport));
    }
}

/// <summary>The names of the config's channels an analyst works on (the plate engine's, unless the settings name another).</summary>
[ReportAttachToPlugin("0B3F6C54-3E0C-4F4B-9C2A-7D7F0E1A9B11")]
public class ChannelsReport : BasePluginReport<List<string>>
{
    public const string NoChannels = "No channel has the analyst";
    public static readonly Guid Id = new Guid("0B3F6C54-3E0C-4F4B-9C2A-7D7F0E1A9B11");
    private IPluginClientToolSet _toolSet;
    private Guid _analyst = new Guid("B102C212-4E53-3BA0-83A3-E761274BCBA9");

    public List<string> Built { get; private set; }

    public override Guid PluginId => Id;

    public override string ButtonReportText => "Build";

    public override object GetSettingsControl() => null;

    public override object GetPresentationControl() => null;

    public override void Initialize(IPluginClientToolSet pluginToolSet, IPluginReportSettings pluginReportSettings, Gardalor.GUI.IFullScreenController reportFullScreenController)
    {
        _toolSet = pluginToolSet;
        _analyst = (pluginReportSettings as Settings)?.Analyst ?? _analyst;
    }

    protected override bool IsInvalidInputParams(out ReportBuildingException exception)
    {
        exception = CreateReportState().Any() ? null : new ReportBuildingException(NoChannels);
        return exception != null;
    }

    protected override List<string> CreateReportState()
    {
        return _toolSet.ConfigReader.GetChannels().Where(channel => channel.AttachedAnalysts.Contains(_analyst)).Select(channel => channel.Name).ToList();
    }

    protected override void BuildReportInBackgroundThread(List<string> reportState, IReportBuildingContext reportBuildingContext)
    {
        reportBuildingContext.ThrowIfCancellationRequested();
        Built = reportState;
    }

    public class Settings : IPluginReportSettings
    {
        public Guid Analyst { get; set; }
    }
}
