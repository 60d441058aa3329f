using System;
using System.Collections.Generic;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Xunit;

public class CommonConfigManagerTests
{
    private class NoCloud : ICloudConfigClient
    {
        public CloudConfigResponse TryGetCommonConfig(ClientCredentials credentials)
        {
            return new CloudConfigResponse(new InvalidOperationException("not a cloud user"));
        }
    }

    private static CommonConfig Config(params Guid[] channels)
    {
        var config = new CommonConfig();
        var server = new SecServer { Id = Guid.NewGuid(), Ip = "127.0.0.1", Port = 1 };
        config.AddServer(server);
        foreach (Guid id in channels)
        {
            config.ChannelsConfig.RootSecObject.channels.Add(new SecChannel { Id = id, Name = id.ToString() });
            config.ChannelsBindings[id] = new ChannelBindings { ServerId = server.Id };
        }
        return config;
    }

    private static CommonConfigManager Manager(LoopbackHttpServer server)
    {
        ClientConfigHolder.SetClientCredentials(new ClientCredentials(AuthInfo.CreateFromStrings("operator", "pw"),
            new Uri(server.Url).Authority, AuthenticationMode.Program, Guid.NewGuid()));
        return new CommonConfigManager(new NoCloud(), new ServiceFactory());
    }

    [Fact]
    public void TheFirstConfigIsNoChangeAndALaterChangeReloadsTheConfigFromTheServer()
    {
        Guid channel = Guid.NewGuid();
        CommonConfig onServer = Config(channel);
        onServer.Name = "reloaded";
        using (var server = LoopbackHttpServer.ForRequests(r => new object[] { onServer }))
        {
            var manager = Manager(server);
            int changes = 0, restarts = 0;
            manager.ConfigChanged += () => changes++;
            manager.ConfigRestartRequested += () => restarts++;

            manager.SetCommonConfig(Config(channel));
            Assert.Equal(0, changes);
            manager.SetCommonConfig(Config(channel));

            Assert.Equal(1, changes);
            Assert.Equal(0, restarts);
            Assert.Equal("reloaded", manager.GetCommonConfig().Name);
        }
    }

    [Fact]
    public void ACancelledChangeIsDroppedAndOtherChannelsAskForARestart()
    {
        using (var server = LoopbackHttpServer.ForRequests(r => new object[] { Config(Guid.NewGuid()) }))
        {
            var manager = Manager(server);
            var first = Config(Guid.NewGuid());
            int restarts = 0;
            manager.ConfigRestartRequested += () => restarts++;
            manager.SetCommonConfig(first);

            manager.CommonConfigChanging += e => e.CancelChange = true;
            manager.SetCommonConfig(Config());
            Assert.Same(first, manager.GetCommonConfig());
            Assert.Equal(0, restarts);

            manager = Manager(server);
            manager.ConfigRestartRequested += () => restarts++;
            manager.SetCommonConfig(first);
            manager.SetCommonConfig(Config());
            Assert.Equal(1, restarts);
        }
    }

    [Fact]
    public void AChangeThatAsksForARestartIsNotAppliedAsWell()
    {
        using (var server = LoopbackHttpServer.ForRequests(r => new object[] { Config(Guid.NewGuid()) }))
        {
            var manager = Manager(server);
            int changes = 0, restarts = 0;
            manager.ConfigChanged += () => changes++;
            manager.ConfigRestartRequested += () => restarts++;
            manager.SetCommonConfig(Config(Guid.NewGuid()));
            var second = Config(Guid.NewGuid());
            manager.SetCommonConfig(second);

            Assert.Equal(1, restarts);
            Assert.Equal(0, changes);
            Assert.Same(second, manager.GetCommonConfig());
        }
    }

    [Fact]
    public void WithoutAConfigReadingThrows()
    {
        Assert.Throws<CommonConfigNotFoundException>(() => new CommonConfigManager(new NoCloud(), new ServiceFactory()).GetCommonConfig());
    }
}
