using System;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Xunit;

public class CommonConfigServiceTests
{
    internal static CommonConfig Config(int port, params Guid[] channels)
    {
        var config = new CommonConfig();
        var server = new SecServer { Id = Guid.NewGuid(), Ip = "127.0.0.1", Port = port };
        config.AddServer(server);
        foreach (Guid id in channels)
        {
            config.ChannelsConfig.RootSecObject.channels.Add(new SecChannel { Id = id, Name = "camera " + id.ToString().Substring(0, 4) });
            config.ChannelsBindings[id] = new ChannelBindings { ServerId = server.Id };
        }
        return config;
    }

    private static void SignedIn()
    {
        ClientConfigHolder.SetClientCredentials(new ClientCredentials(AuthInfo.CreateFromStrings("operator", "pw"), "127.0.0.1:1",
            AuthenticationMode.Program, Guid.NewGuid()));
    }

    [Fact]
    public void TheFirstConfigIsNoUpdateAndAChangeReloadsTheConfigThroughTheConfigProvider()
    {
        Guid channel = Guid.NewGuid();
        CommonConfig onServer = null;
        using (var server = LoopbackHttpServer.ForRequests(r => r is CommonConfigRequest ? new object[] { onServer } : new object[0]))
        {
            onServer = Config(server.Port, channel);
            onServer.Name = "from server";
            SignedIn();
            var service = new CommonConfigService();
            int applied = 0, restarts = 0;
            service.CommonConfigApplied += () => applied++;
            service.CommonConfigRestartRequired += () => restarts++;

            service.SetCommonConfig(Config(server.Port, channel));
            Assert.Equal(0, applied);
            service.SetCommonConfig(Config(server.Port, channel));

            Assert.Equal(1, applied);
            Assert.Equal(0, restarts);
            Assert.Equal("from server", service.GetCommonConfig().Name);
        }
    }

    [Fact]
    public void ACancelledChangeIsDroppedAndAChangeOfChannelsAsksForARestart()
    {
        using (var server = LoopbackHttpServer.ForRequests(r => new object[] { Config(1, Guid.NewGuid()) }))
        {
            SignedIn();
            var first = Config(server.Port, Guid.NewGuid());
            var cancelling = new CommonConfigService();
            cancelling.SetCommonConfig(first);
            cancelling.CommonConfigChanging += e => e.CancelChange = true;
            cancelling.SetCommonConfig(Config(server.Port));
            Assert.Same(first, cancelling.GetCommonConfig());

            var service = new CommonConfigService();
            int restarts = 0;
            service.CommonConfigRestartRequired += () => restarts++;
            var withoutChannels = Config(server.Port);
            service.SetCommonConfig(first);
            service.SetCommonConfig(withoutChannels);

            Assert.Equal(1, restarts);
            Assert.Same(withoutChannels, service.GetCommonConfig());
        }
    }

    [Fact]
    public void WhenNoServerGivesANewConfigTheSetOneStaysWithoutNotice()
    {
        SignedIn();
        var service = new CommonConfigService();
        var first = Config(1, Guid.NewGuid());
        int applied = 0;
        service.CommonConfigApplied += () => applied++;
        service.SetCommonConfig(first);
        var second = Config(1);

        service.SetCommonConfig(second);

        Assert.Equal(0, applied);
        Assert.Same(second, service.GetCommonConfig());
        Assert.Throws<CommonConfigNotFoundException>(() => new CommonConfigService().GetCommonConfig());
    }
}
