using System;
using System.Linq;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using Xunit;

public class ClientAuthenticatorTests
{
    private class Host : IClientApplicationHost
    {
        public ClientCredentials Created;

        public CommandLineArgs CommandLineArgsObj { get; set; }

        public IRealTimeSystemEventsChannel RealTimeSystemEventsChannel { get; set; }

        public void AfterClientCreated(ClientCredentials arg)
        {
            Created = arg;
        }

        public void BeforeClientClosed()
        {
        }

        public void SubscribeSystemEvent(Guid subscriberId, Type systemEventType, NewChannelEventEventHandler handler)
        {
        }

        public void GenerateCoreEventOnServer(CoreEvent coreEvent)
        {
        }
    }

    [Fact]
    public void SignInGivesTheControllerTheUsersConfigWithTheChannelsBoundToItsServers()
    {
        Guid bound = Guid.NewGuid();
        CommonConfigRequest asked = null;
        CommonConfig onServer = null;
        using (var server = LoopbackHttpServer.ForRequests(r =>
        {
            asked = (CommonConfigRequest)r;
            return new object[] { onServer };
        }))
        {
            onServer = CommonConfigServiceTests.Config(server.Port, bound);
            onServer.ChannelsConfig.RootSecObject.channels.Add(new SecChannel { Id = Guid.NewGuid(), Name = "unbound" });
            var host = new Host();
            ClientHost.Register(host);
            var controller = new CommonConfigService();
            var args = CommandLineArgs.Parse(new[] { "-server", "127.0.0.1", "-port", server.Port.ToString(), "-user", "operator", "-password", "pw" });

            new ClientAuthenticator(args, controller, null, null).Authenticate();

            Assert.Equal(new[] { bound }, controller.GetCommonConfig().ChannelsConfig.SecChannels.Select(c => c.Id));
            Assert.Equal("operator", asked.AuthInfo.UserName);
            Assert.Equal(ClientsConfigPriority.Main, asked.ClientsConfigPriority);
            Assert.Equal("operator", host.Created.GetAuthInfo().UserName);
            Assert.Equal("operator", AuthInfo.GetCurrent().UserName);
        }
    }

    [Fact]
    public void WithoutAServerThereIsNoSignIn()
    {
        var controller = new CommonConfigService();

        Assert.Throws<InvalidOperationException>(() => new ClientAuthenticator(new CommandLineArgs(), controller, null, null).Authenticate());
        Assert.False(controller.HaveCommonConfig);
        Assert.Null(CommandLineArgs.Parse(new[] { "-port", "eighty" }));
    }
}
