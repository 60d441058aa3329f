using System;
using System.Collections.Generic;
using Configurator.Common;
using Configurator.MainMenu;
using Configurator.TabServers;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using GUISDK;
using Xunit;

public class RulesTests
{
    private class Described : ISecObjectOrChanelDescription
    {
        public System.Guid Id { get; set; }

        public string Name { get; set; }
    }

    [Fact]
    public void HeaderNamesAreCutTo60Characters()
    {
        string longName = new string('a', 75);

        Assert.Equal(new string('a', 57) + "...", ChannelAndObjectNameFitter.TrimObjectNameForHeader(new Described { Name = longName }));
        Assert.Equal(new string('b', 59), ChannelAndObjectNameFitter.TrimObjectNameForHeader(new Described { Name = new string('b', 59) }));
        Assert.Equal(Localization.Strings.Configurator.ChannelsGroupEditor.RootObjectName,
            ChannelAndObjectNameFitter.TrimObjectNameForHeader(new Described()));
    }

    private static ServerInfo Server(SystemEditions edition, bool videowallDisabled = false)
    {
        return new ServerInfo { LicenseParameters = new LicParams { SystemEdition = edition, IsVideoWallDisabled = videowallDisabled } };
    }

    [Fact]
    public void ServersMergeOnlyWithCompatibleEditionsAndLicences()
    {
        ServersMergeCompatibilityChecker.CheckServersCompatibility(Server(SystemEditions.Professional), Server(SystemEditions.Enterprise));
        ServersMergeCompatibilityChecker.CheckServersCompatibility(Server(SystemEditions.Undefined), Server(SystemEditions.Undefined));

        Assert.Throws<ConfigProviderException>(() =>
            ServersMergeCompatibilityChecker.CheckServersCompatibility(Server(SystemEditions.Undefined), Server(SystemEditions.Enterprise)));
        var error = Assert.Throws<ConfigProviderException>(() =>
            ServersMergeCompatibilityChecker.CheckServersCompatibility(Server(SystemEditions.Enterprise), Server(SystemEditions.Enterprise, true)));
        Assert.Contains(Localization.Strings.Configurator.LicParamsViewer.Videowall, error.Message);
    }

    private class StorageInfoSource : IAdvancedConfigProvider
    {
        public CommonConfigInfo Info;
        public bool Unreachable;

        public CommonConfigInfo GetStorageConfigInfo()
        {
            if (Unreachable) throw new ConfigProviderServConnException("down");
            return Info;
        }

        public CommonConfig GetFullConfig() => throw new NotSupportedException();
        public bool TryFixStorageLocalAddressIfNeedAsync(CommonConfig config) => throw new NotSupportedException();
        public void DetachServer(Guid serverId, IWaitDialog waitDialog) => throw new NotSupportedException();
        public void MakeServerMain(Guid serverId, CommonConfig config, IWaitDialog waitDialog, IUserInteractiveService userInteractiveService, IServerOperationsExecutor serverOperationsExecutor) => throw new NotSupportedException();
        public TimedServersConnectionsInfo GetTimedServersConnectionsInfo() => throw new NotSupportedException();
        public CommonConfigInfo GetSingleServerCommonConfigInfo() => throw new NotSupportedException();
        public Guid GetStorageId() => throw new NotSupportedException();
        public void SaveConfig(CommonConfig commonConfig) => throw new NotSupportedException();
        public ServerLocation GetStorageLocation(bool logOriginalException = true) => throw new NotSupportedException();
        public void SaveServerNetworkInfo(Guid serverId, ServerNetworkInfo newServerNetworkInfo, CommonConfig config, IWaitDialog waitDialog) => throw new NotSupportedException();
    }

    [Fact]
    public void ApplyDetectorTellsRemoteFromLocalChangesAndStorageLoss()
    {
        var config = new CommonConfig { RevId = Guid.NewGuid(), TimeStamp = new DateTime(2024, 1, 1) };
        var source = new StorageInfoSource { Info = new CommonConfigInfo(config.RevId, config.TimeStamp) };
        var detector = new CanApplyDetector(config, source);
        var events = new List<string>();
        detector.ConfigChangedRemotely += () => events.Add("remote");
        detector.ConfigChangedLocally += () => events.Add("local");
        detector.StorageAvailabilityChanged += lost => events.Add("lost " + lost);

        detector.CheckConfigIsActual();
        source.Info = new CommonConfigInfo(Guid.NewGuid(), config.TimeStamp);
        detector.CheckConfigIsActual();
        detector.SetConfigWasChangedLocally();
        detector.CheckConfigIsActual();
        source.Unreachable = true;
        detector.CheckConfigIsActual();
        detector.CheckConfigIsActual();
        source.Unreachable = false;
        detector.CheckConfigIsActual();

        Assert.Equal(new[] { "remote", "local", "lost True", "lost False", "local" }, events);
    }
}
