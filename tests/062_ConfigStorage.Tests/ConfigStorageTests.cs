using System;
using System.IO;
using System.Linq;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ClientServer.Videowall;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.ConfigProviding.Requests.ConfigWriter;
using Gardalor.Util;
using Xunit;

namespace ConfigStorage.Tests
{
    /// <summary>The server's config storage: the config it holds, who may read and change it, and the server's own config it hands on.</summary>
    public class ConfigStorageTests
    {
        [Fact]
        public void ASavedConfigIsReadBackAndReachesTheServersOwnConfig()
        {
            using (var server = new ServerOf062())
            {
                CommonConfig config = server.StoredConfig();
                Assert.Equal(new[] { "admin", "operator" }, config.Users.Select(user => user.Name));
                config.ChannelsConfig.GetChannel(ServerOf062.ChannelId).Name = "Main gate";

                server.Send(new SaveConfigRequest(null, ServerOf062.Admin, config));

                CommonConfig stored = server.StoredConfig();
                Assert.Equal("Main gate", stored.ChannelsConfig.GetChannel(ServerOf062.ChannelId).Name);
                Assert.Equal(config.RevId, stored.PrevRevId);
                Assert.True(server.WaitForRunningConfig(running => running.ChannelsConfig.GetChannel(ServerOf062.ChannelId)?.Name == "Main gate"));
            }
        }

        [Fact]
        public void TheStorageRefusesWrongCredentialsAUserWhoMayNotConfigureAndAnOutdatedRevision()
        {
            using (var server = new ServerOf062())
            {
                var wrong = AuthInfo.CreateFromStrings("admin", MD5Helper.MD5HashWithCheckEmpty("wrong"));
                Assert.Throws<ConfigStorageAuthException>(() => server.Send(new GetConfigForConfigureRequest(null, wrong)));
                Assert.Throws<ConfigStorageNoRigthsToConfigureException>(() => server.Send(new GetConfigForConfigureRequest(null, ServerOf062.Operator)));

                CommonConfig outdated = server.StoredConfig();
                server.Send(new SaveConfigRequest(null, ServerOf062.Admin, server.StoredConfig()));
                Assert.Throws<ConfigStorageConfigurationSaveException>(() => server.Send(new SaveConfigRequest(null, ServerOf062.Admin, outdated)));
                Assert.Throws<ConfigStorageAuthException>(() => server.Send(new SaveConfigRequest(null, ServerOf062.Operator, server.StoredConfig())));
            }
        }

        [Fact]
        public void AUserWhoMayNotConfigureCannotActivateTheStorageWhenTheBackupConfigCannotBeRead()
        {
            using (var server = new ServerOf062())
            {
                new CycledFileKeeper<CommonConfig>(Path.Combine(ConfigStoragePaths.BackupPath, ConfigStoragePaths.BackupConfigFileName), new McLogManager(null), true, false).Clear();

                Assert.ThrowsAny<Exception>(() => server.Send(new ConfigStorage.Requests.ActivateStorageRequest(null, ServerOf062.Operator, Guid.NewGuid())));

                Assert.Equal(new[] { "admin", "operator" }, server.StoredConfig().Users.Select(user => user.Name));
            }
        }

        [Fact]
        public void AServersAddressPortAndTimeZoneAndAUsersNewPasswordAreStored()
        {
            using (var server = new ServerOf062())
            {
                Guid serverId = server.Get<ISingleServerConfigReader>().TryGetServerId();

                server.Send(new SaveServerIpRequest(null, ServerOf062.Admin, serverId, "10.0.0.5"));
                server.Send(new SaveServerPortRequest(null, serverId, 8181, 0, ServerOf062.Admin));
                server.Send(new ConfigStorage.Requests.SaveServerTimeZoneRequest(null, serverId, ServerOf062.Admin, "Europe/Berlin"));
                server.Send(new ChangeUserPasswordRequest(null, null, AuthInfo.CreateFromStrings("operator", "op"), "new"));

                SecServer stored = server.StoredConfig().GetServer(serverId);
                Assert.Equal("10.0.0.5", stored.Ip);
                Assert.Equal(8181, stored.Port);
                Assert.Equal("Europe/Berlin", stored.TimeZoneId);
                Assert.Equal(MD5Helper.MD5HashWithCheckEmpty("new"), server.StoredConfig().Users.Single(user => user.Name == "operator").PassHash);
            }
        }

        [Fact]
        public void TheVideowallConfigIsKeptBesideTheConfigAndADetachedServerLeavesIt()
        {
            Guid other = Guid.NewGuid();
            using (var server = new ServerOf062())
            {
                CommonConfig withOther = server.StoredConfig();
                withOther.Servers.Add(new SecServer { Id = other, Name = "Other", Ip = "10.0.0.9", Port = 8080 });
                server.Send(new SaveConfigRequest(null, ServerOf062.Admin, withOther));

                Assert.Equal(VideowallGridTypes.Static, ((VideowallConfig)server.Send(new GetVideowallConfigRequest(null, ServerOf062.Admin)).Single()).VideowallGridType);
                server.Send(new SaveVideowallConfigRequest(null, ServerOf062.Admin, new VideowallConfig { VideowallGridType = VideowallGridTypes.Dynamic }));
                Assert.Equal(VideowallGridTypes.Dynamic, ((VideowallConfig)server.Send(new GetVideowallConfigRequest(null, ServerOf062.Admin)).Single()).VideowallGridType);
                Assert.Throws<ConfigStorageAuthException>(() => server.Send(new GetVideowallConfigRequest(null, ServerOf062.Operator)));

                Assert.Contains(server.StoredConfig().Servers, stored => stored.Id == other);
                server.Send(new DetachServerRequest(null, ServerOf062.Admin, other));
                Assert.DoesNotContain(server.StoredConfig().Servers, stored => stored.Id == other);
            }
        }

        [Fact]
        public void AJuniorAdministratorsConfigKeepsTheChannelsHeMayNotConfigureAndLosesTheMapHeDeletes()
        {
            Guid hidden = Guid.NewGuid();
            var lobby = new SecMap { Name = "Lobby" };
            var juniors = new UserGroup { Id = Guid.NewGuid(), Name = "Juniors", IsJuniorAdmin = true, CanConfigure = true, CanConfigureChannels = true };
            using (var server = new ServerOf062(config =>
            {
                config.UserGroups.Add(juniors);
                config.Users.Add(new User { Id = Guid.NewGuid(), Name = "junior", PassHash = MD5Helper.MD5HashWithCheckEmpty("jr"), Group = juniors });
                config.ChannelsConfig.RootSecObject.channels.Add(new SecChannel { Id = hidden, Name = "Vault" });
                config.ChannelsBindings[hidden] = new ChannelBindings { ServerId = config.Servers[0].Id, ConfigureForbiddenGroups = { juniors.Id } };
                config.AddMap(lobby);
                config.AllowSecMap(juniors.Id, lobby);
            }))
            {
                var junior = AuthInfo.CreateFromStrings("junior", MD5Helper.MD5HashWithCheckEmpty("jr"));
                var juniorsConfig = (CommonConfig)server.Send(new GetConfigForConfigureRequest(null, junior)).Single();
                Assert.Null(juniorsConfig.ChannelsConfig.GetChannel(hidden));
                juniorsConfig.ChannelsConfig.GetChannel(ServerOf062.ChannelId).Name = "Junior's gate";
                juniorsConfig.RemoveMap(lobby);

                server.Send(new SaveConfigRequest(null, junior, juniorsConfig));

                CommonConfig stored = server.StoredConfig();
                Assert.Equal("Junior's gate", stored.ChannelsConfig.GetChannel(ServerOf062.ChannelId).Name);
                Assert.Equal("Vault", stored.ChannelsConfig.GetChannel(hidden).Name);
                Assert.DoesNotContain(lobby, stored.SecMaps);
            }
        }

        [Fact]
        public void AChannelAJuniorAdministratorDeletesWithItsCameraOnThePlanLeavesNoCameraThere()
        {
            Guid yard = Guid.NewGuid();
            var juniors = new UserGroup { Id = Guid.NewGuid(), Name = "Juniors", IsJuniorAdmin = true, CanConfigure = true, CanConfigureChannels = true, CanAccessGis = true };
            using (var server = new ServerOf062(config =>
            {
                config.UserGroups.Add(juniors);
                config.Users.Add(new User { Id = Guid.NewGuid(), Name = "junior", PassHash = MD5Helper.MD5HashWithCheckEmpty("jr"), Group = juniors });
                config.ChannelsConfig.RootSecObject.channels.Add(new SecChannel { Id = yard, Name = "Yard" });
                config.ChannelsBindings[yard] = new ChannelBindings { ServerId = config.Servers[0].Id };
                config.GisConfig.GisPlan.Objects.Add(new Gardalor.Gis.CameraObject { Id = Guid.NewGuid(), ChannelId = yard });
            }))
            {
                var junior = AuthInfo.CreateFromStrings("junior", MD5Helper.MD5HashWithCheckEmpty("jr"));
                var juniorsConfig = (CommonConfig)server.Send(new GetConfigForConfigureRequest(null, junior)).Single();
                juniorsConfig.ChannelsConfig.RemoveSecChannel(yard);
                juniorsConfig.ChannelsBindings.Remove(yard);
                juniorsConfig.GisConfig.GisPlan.Objects.Clear();

                server.Send(new SaveConfigRequest(null, junior, juniorsConfig));

                CommonConfig stored = server.StoredConfig();
                Assert.Null(stored.ChannelsConfig.GetChannel(yard));
                Assert.Empty(stored.GisConfig.GisPlan.Objects);
            }
        }
    }
}
