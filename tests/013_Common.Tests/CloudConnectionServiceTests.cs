using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CloudSignIn;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.CloudIntegration;
using Gardalor.CloudIntegration.Common;
using Gardalor.CloudIntegration.DataTransferObjects;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Xunit;

public class CloudConnectionServiceTests : IDisposable
{
    private readonly List<IDisposable> _servers = new List<IDisposable>();
    private readonly string _folder = Path.Combine(Path.GetTempPath(), "cloudtests" + Guid.NewGuid().ToString("N"));

    private class Providers : ConfigProviderFactory
    {
        public ISingleUserConfigProvider CreateSingleUserConfigProvider(ServerUrls serverUrls, AuthInfo authInfo)
        {
            return new ConfigProvider(serverUrls, authInfo);
        }
    }

    private class Systems : SystemInfoCollector
    {
        public readonly List<string> Names = new List<string>();

        public void AddSystemInfo(string systemName, CommonConfig systemCommonConfig)
        {
            Names.Add(systemName);
        }
    }

    private readonly Systems _systems = new Systems();

    internal static CommonConfig Config(string serverName, params string[] channelNames)
    {
        var config = new CommonConfig { Id = Guid.NewGuid(), Name = serverName };
        var server = new SecServer { Id = Guid.NewGuid(), Name = serverName, Ip = "127.0.0.1", Port = 1 };
        config.AddServer(server);
        config.AddUser(new User { Id = Guid.NewGuid(), Name = "admin", Group = new UserGroup { Id = Guid.NewGuid(), CanConfigure = true } });
        foreach (string name in channelNames)
        {
            var channel = new SecChannel { Id = Guid.NewGuid(), Name = name };
            config.ChannelsConfig.RootSecObject.channels.Add(channel);
            config.ChannelsBindings[channel.Id] = new ChannelBindings { ServerId = server.Id };
        }
        return config;
    }

    private string ConfigServer(CommonConfig config)
    {
        var server = LoopbackHttpServer.ForRequests(request => request is CommonConfigRequest ? new object[] { config } : new object[0]);
        _servers.Add(server);
        return server.Url;
    }

    private CloudConnectionService CreateService(params CloudAccount[] accounts)
    {
        var cloud = new CloudSignInService(accounts);
        var probe = new LoopbackHttpServer((r, b) => Tuple.Create(404, string.Empty));
        string url = probe.Url;
        probe.Dispose();
        cloud.Start(url);
        _servers.Add(cloud);
        return new CloudConnectionService(new CloudAuthClient(() => url), new CloudConfigMerger(new ServerUrlRegistry()),
            new ConnectionInfoStore(Path.Combine(_folder, "connection.json")), new Providers(), new StatusReporter(),
            new PlanImageLoader(Path.Combine(_folder, "plans")), _systems);
    }

    private static CloudAccount Account(string password)
    {
        return new CloudAccount
        {
            UserEmail = "user@example.org",
            PasswordHash = PasswordHasher.CalcHexNormalizedPasswordHash(AuthInfo.CreateFromStrings("user@example.org", password)),
            ServerLogin = "cloud-login",
            ServerPasswordHash = "cloud-hash"
        };
    }

    private static ClientCredentials Credentials(string password, string mainServerUrl = "http://127.0.0.1:1", AuthenticationMode mode = AuthenticationMode.Program)
    {
        return new ClientCredentials(AuthInfo.CreateFromStrings("user@example.org", password), new Uri(mainServerUrl).Authority, mode, Guid.NewGuid());
    }

    [Fact]
    public void ACloudAccountGetsTheMergedConfigsOfItsSystems()
    {
        var account = Account("pw");
        account.Systems.Add(new CloudSystemInfo { Name = "North", ServerUrl = ConfigServer(Config("north", "gate")) });
        account.Systems.Add(new CloudSystemInfo { Name = "South", ServerUrl = ConfigServer(Config("south", "yard", "dock")) });
        var credentials = Credentials("pw");

        ConfigReceiveResult result = CreateService(account).Authenticate(credentials);

        Assert.Equal(new[] { "dock", "gate", "yard" }, result.CommonConfig.ChannelsConfig.SecChannels.Select(c => c.Name).OrderBy(n => n));
        Assert.Equal(2, result.CommonConfig.Servers.Count);
        Assert.Equal("user@example.org", result.CommonConfig.Users.First().Name);
        Assert.False(result.CommonConfig.Users.First().Group.CanConfigure);
        Assert.Equal(UserType.Cloud, credentials.GetAuthInfo().UserType);
        Assert.Equal(new[] { "North", "South" }, _systems.Names.OrderBy(n => n));
    }

    [Fact]
    public void APeerAccountGetsTheConfigOfItsMainServer()
    {
        var account = Account("pw");
        account.MainServerGuid = Guid.NewGuid();
        var credentials = Credentials("pw", ConfigServer(Config("main", "hall")));

        ConfigReceiveResult result = CreateService(account).Authenticate(credentials);

        Assert.Equal("hall", result.CommonConfig.ChannelsConfig.SecChannels.Single().Name);
    }

    [Fact]
    public void AnAccountWithNoSystemsGetsNoConfigs()
    {
        Assert.Same(ConfigReceiveResult.NoConfigs, CreateService(Account("pw")).Authenticate(Credentials("pw")));
    }

    [Fact]
    public void AWrongPasswordIsNotAuthenticated()
    {
        Assert.Throws<ServerNotAuthentificatedException>(() => CreateService(Account("pw")).Authenticate(Credentials("wrong")));
    }

    [Fact]
    public void AUnionLicenceErrorIsALicenceErrorOnlyOutsideProgramMode()
    {
        var account = Account("pw");
        account.UnionLicenseError = true;
        var service = CreateService(account);

        Assert.Throws<LicenseException>(() => service.Authenticate(Credentials("pw", mode: AuthenticationMode.Web)));
        Assert.Throws<ConnectionInfoException>(() => service.Authenticate(Credentials("pw")));
    }

    public void Dispose()
    {
        _servers.ForEach(s => s.Dispose());
    }
}
