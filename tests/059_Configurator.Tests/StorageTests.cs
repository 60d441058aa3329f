using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Configurator.Common;
using Configurator.ConnectToServer;
using Configurator.MainMenu;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ClientServer.ClientLib;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Xunit;

/// <summary>
/// The configurator's side of the config storage, against a request handler on 127.0.0.1 that
/// stands for the server's config storage (062_ConfigStorage is in no issue yet).
/// </summary>
public class StorageTests
{
    private static readonly AuthInfo Admin = AuthInfo.CreateFromStrings("root", "hash");

    /// <summary>A storage whose main server is mainId; it records every request it gets.</summary>
    private sealed class Storage : IDisposable
    {
        public readonly List<object> Requests = new List<object>();
        public readonly Guid MainId = Guid.NewGuid();
        public readonly CommonConfig Config = new CommonConfig { RevId = Guid.NewGuid() };
        public bool RefuseCredentials;
        private readonly LoopbackHttpServer _server;

        public Storage()
        {
            _server = LoopbackHttpServer.ForRequests(request =>
            {
                lock (Requests)
                {
                    Requests.Add(request);
                }
                return new[] { Answer(request) };
            });
        }

        public string Url => _server.Url;

        public AdvancedConfigProvider Provider() => new AdvancedConfigProvider(new ServerUrls(Url), Admin);

        private object Answer(object request)
        {
            switch (request)
            {
                case SetOrGetTimeRequest _ when RefuseCredentials:
                    return new ServerNotAuthentificatedException("wrong password");
                case ServerInfoRequest _:
                    return new ServerInfoEx { ServerId = MainId, ServerState = ServerStates.ReadyOk };
                case GetStorageStatusRequest _:
                    return StorageStatus.Active;
                case GetStorageIdRequest _:
                    return new Box<Guid>(MainId);
                case GetConfigForConfigureRequest _:
                    return Config;
                default:
                    return new Box<bool>(true);
            }
        }

        public void Dispose() => _server.Dispose();
    }

    private class NoWait : IWaitDialog
    {
        public readonly List<string> Steps = new List<string>();
        public void Show(bool showLoadingIndicator = true) { }
        public void ShowAndRun(int countOfLongOperations, string firstOperationName, bool showLoadingIndicator = true, string defaultOperationDescription = "") { }
        public void Close() { }
        public void PrepareForLongOperations(int iterationCount, string mainOperationText) { }
        public void StartLongOperation(string text) => Steps.Add(text);
        public void Hide() { }
        public void ReShow() { }
    }

    [Fact]
    public void ServerConnectorReadsServerInfoStorageStatusAndConfig()
    {
        using (var storage = new Storage())
        {
            var credentials = new ServerCredentials(storage.Url, Admin);
            var connector = new ServerConnector();

            var info = connector.TryGetServerInfo(credentials, out _, out _);

            Assert.Equal(storage.MainId, info.ServerId);
            Assert.True(connector.GetStorageStatus(credentials).IsActive);
            Assert.Equal(storage.MainId, connector.GetStorageId(credentials));
            Assert.Equal(storage.Config.RevId, connector.GetFullConfig(credentials).RevId);
            Assert.False(connector.IsAuthInfoNonCorrect(credentials));
        }
    }

    [Fact]
    public void RefusedCredentialsAreReportedButAnUnreachableServerIsNot()
    {
        using (var storage = new Storage { RefuseCredentials = true })
        {
            Assert.True(new ServerConnector().IsAuthInfoNonCorrect(new ServerCredentials(storage.Url, Admin)));
        }
        Assert.False(new ServerConnector().IsAuthInfoNonCorrect(new ServerCredentials("http://127.0.0.1:1", Admin)));
    }

    [Fact]
    public void MainServerIsNotDetachedAndAnotherServerIs()
    {
        using (var storage = new Storage())
        {
            var other = Guid.NewGuid();

            Assert.Throws<ConfigProviderRemovingMainServerException>(() => storage.Provider().DetachServer(storage.MainId, new NoWait()));
            Assert.DoesNotContain(storage.Requests, r => r is DetachServerRequest);

            storage.Provider().DetachServer(other, new NoWait());
            Assert.Equal(other, storage.Requests.OfType<DetachServerRequest>().Single().ServerId);
        }
    }

    [Fact]
    public void ConfigThatFailsItsIntegrityCheckIsNotSent()
    {
        using (var storage = new Storage())
        {
            var config = new CommonConfig();
            var id = Guid.NewGuid();
            config.Servers.Add(new SecServer { Id = id });
            config.Servers.Add(new SecServer { Id = id });

            Assert.Throws<GardalorException>(() => storage.Provider().SaveConfig(config));
            Assert.Throws<ConfigProviderNullableException>(() => storage.Provider().SaveConfig(null));
            Assert.Empty(storage.Requests);

            config.Servers.RemoveAt(1);
            storage.Provider().SaveConfig(config);
            Assert.Same(typeof(SaveConfigRequest), storage.Requests.Single().GetType());
        }
    }

    [Fact]
    public void ServerAddressRulesAreCheckedBeforeSaving()
    {
        using (var storage = new Storage())
        {
            var config = new CommonConfig();
            var main = new SecServer { Id = storage.MainId, Name = "main" };
            main.ServerNetworkInfo = new ServerNetworkInfo { Ip = "10.0.0.1", Port = 8080, SslPort = 443 };
            config.Servers.Add(main);
            config.Servers.Add(new SecServer { Id = Guid.NewGuid(), Name = "second" });

            Assert.Throws<ConfigProviderLocalHostException>(() => storage.Provider().SaveServerNetworkInfo(storage.MainId,
                new ServerNetworkInfo { Ip = "localhost", Port = 8080, SslPort = 443 }, config, new NoWait()));
            Assert.Throws<ConfigProviderWrongPortException>(() => storage.Provider().SaveServerNetworkInfo(storage.MainId,
                new ServerNetworkInfo { Ip = "10.0.0.2", Port = 0, SslPort = 443 }, config, new NoWait()));
            Assert.Throws<ConfigProviderStoragePortException>(() => storage.Provider().SaveServerNetworkInfo(storage.MainId,
                new ServerNetworkInfo { Ip = "10.0.0.2", Port = 9090, SslPort = 443 }, config, new NoWait()));
            Assert.DoesNotContain(storage.Requests, r => r is SaveServerNetworkInfoRequest);
        }
    }

    [Fact]
    public void RevisionChangedWhileTheServerKeepsRunningIsReported()
    {
        using (var storage = new Storage())
        using (var checker = new Configurator.ConfigStorage.ServerRevIdChecker(storage.Url, Admin, storage.Config.RevId, new ServerInfoEx().ServerInitTime))
        {
            var changes = new List<Guid>();
            checker.RevisionIdChanged += e => changes.Add(e.NewRevId);
            storage.Config.RevId = Guid.NewGuid();

            // The 5 s timer's callback, run at once.
            typeof(Configurator.ConfigStorage.ServerRevIdChecker).GetMethod("Check", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(checker, new object[] { null });

            Assert.Equal(new[] { storage.Config.RevId }, changes);
        }
    }

    private class FakeConnector : IServerConnector
    {
        public ServerInfoEx Info = new ServerInfoEx { ServerId = Guid.NewGuid(), ServerState = ServerStates.ReadyOk };
        public Exception InfoError;
        public StorageStatus Status = StorageStatus.Active;
        public Exception ConfigError;

        public ServerInfoEx TryGetServerInfo(ServerCredentials credentials, out string protocolVersion, out string productType)
        {
            protocolVersion = null;
            productType = null;
            if (InfoError != null) throw InfoError;
            return Info;
        }

        public ServerInfoEx TryGetServerInfo(ServerUrls serverUrls, out string protocolVersion, out string productType) =>
            TryGetServerInfo((ServerCredentials)null, out protocolVersion, out productType);

        public StorageStatus GetStorageStatus(ServerCredentials credentials) => Status;

        public Guid GetStorageId(ServerCredentials credentials) => Info.ServerId;

        public CommonConfig GetFullConfig(ServerCredentials credentials)
        {
            if (ConfigError != null) throw ConfigError;
            return new CommonConfig();
        }

        public Task MakeCurrentServerMainFromBackupAsync(ServerCredentials credentials) => Task.CompletedTask;

        public bool IsAuthInfoNonCorrect(ServerCredentials credentials) => false;
    }

    [Fact]
    public async Task AsyncConnectorTurnsOutcomesIntoStatuses()
    {
        var credentials = new ServerCredentials("http://127.0.0.1:8080", Admin);
        var fake = new FakeConnector();
        var connector = new AsyncServerConnector(fake);

        Assert.Equal(ServerConnectionStatus.Success, (await connector.GetServerConnectionParamsAsync(credentials)).Status);
        var storage = await connector.TryConnectToStorageAsync(credentials);
        Assert.Equal(StorageConnectionStatus.Success, storage.Status);
        Assert.NotNull(storage.Config);

        fake.Info.ServerState = ServerStates.Blocked;
        Assert.Equal(ServerConnectionStatus.BlockedServer, (await connector.GetServerConnectionParamsAsync(credentials)).Status);
        fake.InfoError = new ServerConnectionException("down");
        Assert.Equal(ServerConnectionStatus.ServerConnectionError, (await connector.GetServerConnectionParamsAsync(credentials)).Status);

        fake.ConfigError = new ConfigProviderAuthException("refused");
        Assert.Equal(StorageConnectionStatus.WrongUserOrPassword, (await connector.TryConnectToStorageAsync(credentials)).Status);
        fake.Status = StorageStatus.NonActive;
        Assert.Equal(StorageConnectionStatus.StorageIsLost, (await connector.TryConnectToStorageAsync(credentials)).Status);
    }
}
