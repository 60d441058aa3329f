using System;
using System.Collections.Generic;
using System.Linq;
using Configurator.TabApplying;
using Gardalor.ClientServer.Config;
using Gardalor.Config;
using Xunit;

public class LicensingTests
{
    private readonly CommonConfig _config = new CommonConfig();

    private SecServer AddServer(int maxCameras, int maxPtz = 0)
    {
        var server = new SecServer { Id = Guid.NewGuid(), Name = "Server" + _config.Servers.Count, LicParams = new LicParams { MaxCameras = maxCameras, MaxPTZChannels = maxPtz } };
        _config.Servers.Add(server);
        return server;
    }

    private SecChannel AddChannel(SecServer server = null, bool ptz = false)
    {
        var channel = new SecChannel { Id = Guid.NewGuid(), Name = "Camera" + _config.ChannelsBindings.Count, IsPTZ = ptz };
        _config.ChannelsConfig.RootSecObject.channels.Add(channel);
        _config.ChannelsBindings[channel.Id] = new ChannelBindings { ServerId = server?.Id ?? Guid.Empty };
        return channel;
    }

    [Fact]
    public void UnboundChannelsAreSpreadOverTheServersWithinTheirLicences()
    {
        var first = AddServer(maxCameras: 2);
        var second = AddServer(maxCameras: 2);
        var replication = AddServer(maxCameras: 10);
        replication.IsReplicationServer = true;
        var channels = new[] { AddChannel(), AddChannel(), AddChannel() };
        var errors = new List<string>();
        var binder = new LicChannelsToServersAutoBinder(_config);
        binder.ErrorDetected += errors.Add;

        binder.BindChannelsToServersAutomatic();

        Assert.Empty(errors);
        Assert.Equal(new[] { first.Id, first.Id, second.Id }, channels.Select(channel => _config.ChannelsBindings[channel.Id].ServerId));
    }

    [Fact]
    public void AChannelWithALicensedFunctionIsSwappedToTheServerLicensedForIt()
    {
        var unlicensed = AddServer(maxCameras: 1, maxPtz: 0);
        var licensed = AddServer(maxCameras: 1, maxPtz: 1);
        var ptz = AddChannel(ptz: true);
        var plain = AddChannel();
        var distribution = new Dictionary<SecServer, List<SecChannel>>
        {
            [unlicensed] = new List<SecChannel> { ptz },
            [licensed] = new List<SecChannel> { plain },
        };

        Assert.Empty(new ChannelBalancer(distribution, _config).Balance());
        Assert.Equal(new[] { plain }, distribution[unlicensed]);
        Assert.Equal(new[] { ptz }, distribution[licensed]);
    }

    [Fact]
    public void MoreFunctionsThanTheSystemIsLicensedForLeaveTheChannelsUnbound()
    {
        AddServer(maxCameras: 1, maxPtz: 1);
        AddServer(maxCameras: 1, maxPtz: 0);
        var channels = new[] { AddChannel(ptz: true), AddChannel(ptz: true) };
        var errors = new List<string>();
        var binder = new LicChannelsToServersAutoBinder(_config);
        binder.ErrorDetected += errors.Add;

        binder.BindChannelsToServersAutomatic();

        Assert.Equal(new[] { string.Format(Localization.Strings.Configurator.ChannelBalancer.PtzModuleLicenceExceeded, 1, 2) }, errors);
        Assert.All(channels, channel => Assert.Equal(Guid.Empty, _config.ChannelsBindings[channel.Id].ServerId));
    }

    [Fact]
    public void MoreUnboundChannelsThanFreeCameraLicencesAreReported()
    {
        var server = AddServer(maxCameras: 2);
        AddChannel(server);
        AddChannel();
        AddChannel();
        var errors = new List<string>();
        var binder = new LicChannelsToServersAutoBinder(_config);
        binder.ErrorDetected += errors.Add;

        binder.CheckUnbindedChannels();

        Assert.Equal(new[] { Localization.Strings.Configurator.ServersConfigEditor.ChannelsLimitsExceeded }, errors);
    }

    [Fact]
    public void TheCheckerReportsServersBeyondTheirLicenceAndBindsForUsersWhoMayNotConfigureServers()
    {
        var full = AddServer(maxCameras: 1);
        AddChannel(full);
        AddChannel(full);
        AddServer(maxCameras: 2);
        var unbound = AddChannel();
        var notifications = new List<NotificationItem>();
        var binder = new LicChannelsToServersAutoBinder(_config);
        var checker = new LicensingErrorChecker(_config, new UserGroup { CanConfigureServers = false }, new DisabledFeaturesInfo(), binder);
        checker.ServerDisabled += notifications.Add;

        checker.CheckErrors();

        Assert.Equal(NotificationType.NtError, notifications.Single().NotificationType);
        Assert.StartsWith(full.Name, notifications.Single().Source);
        Assert.NotEqual(Guid.Empty, _config.ChannelsBindings[unbound.Id].ServerId);
    }

    [Fact]
    public void AServerWithoutLicenceStopsTheOtherChecks()
    {
        var unlicensed = AddServer(maxCameras: 1);
        unlicensed.LicParams = null;
        var unbound = AddChannel();
        var notifications = new List<NotificationItem>();
        var checker = new LicensingErrorChecker(_config, new UserGroup(), new DisabledFeaturesInfo(), new LicChannelsToServersAutoBinder(_config));
        checker.ServerDisabled += notifications.Add;

        checker.CheckErrors();

        Assert.Equal(Localization.Strings.Configurator.BrirarelStatusInfo.LicenseNotInstalled, notifications.Single().GetNotification());
        Assert.Equal(Guid.Empty, _config.ChannelsBindings[unbound.Id].ServerId);
    }
}
