using System;
using System.IO;
using System.Threading;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.MessengerBotIntegrationDTO;
using Server.Tests;

namespace MessengerBotIntegration.Tests
{
    /// <summary>
    /// The server as its Main starts it, with 010, 003's archive, 051 and the face database, one channel ("Gate") bound to it,
    /// the user admin/pw, and the bot service at botUrl (the data folder's BotUrl file) signed in with
    /// the company account owner@example.com when given.
    /// </summary>
    internal sealed class ServerOf051 : IDisposable
    {
        public static readonly Guid ChannelId = new Guid("11111111-2222-3333-4444-555555555555");
        public static readonly Guid SystemToken = new Guid("eeeeeeee-0000-0000-0000-000000000017");
        public static readonly AccountCredential Account = new AccountCredential { UserName = "owner@example.com", PasswordHash = MD5Helper.MD5HashWithCheckEmpty("bot-pw") };
        public static readonly UserGroup Admins = new UserGroup { Id = Guid.NewGuid(), Name = "Admins", CanConfigure = true };

        private readonly TestServer _server;

        public ServerOf051(string botUrl = null, string assistantUrl = null, Action<CommonConfig> configure = null, bool withArchive = false, string gatewayUrl = null)
        {
            DebugParams.Instance.DebugSmartAssistantParams.WebServiceAddress = assistantUrl;
            var config = new CommonConfig { Id = Guid.NewGuid(), Name = "System", SuperUser = "system", SuperPass = "secret" };
            config.UserGroups.Add(Admins);
            config.Users.Add(new User { Id = Guid.NewGuid(), Name = "admin", PassHash = MD5Helper.MD5HashWithCheckEmpty("pw"), Group = Admins });
            config.ChannelsConfig.RootSecObject.channels.Add(new SecChannel { Id = ChannelId, Name = "Gate" });
            _server = new TestServer(new[] { typeof(MobilePushSender2).Assembly, typeof(ServerArchive).Assembly, typeof(MessengerBotClient).Assembly,
                typeof(FaceRecognition.Server.Rest.FacesRestResourcesResolver).Assembly, typeof(ServerOf051).Assembly });
            var server = new SecServer { Id = GlobalSettings.GetServerId(), Name = "This server", Ip = _server.Settings.Address, Port = _server.Settings.Port };
            config.Servers.Add(server);
            config.ChannelsBindings[ChannelId] = new ChannelBindings { ServerId = server.Id };
            _server.StoreConfig(config);
            GlobalSettings.ServerSettings = null;
            if (botUrl != null)
            {
                File.WriteAllText(Path.Combine(_server.DataFolder, "BotUrl"), botUrl);
            }
            if (withArchive)
            {
                ArchiveDrives.AddDriveToServerSettings(_server.DataFolder);
            }
            if (gatewayUrl != null)
            {
                var settings = new ServerSettings();
                settings.GatewaySettings.GatewayUrl = gatewayUrl;
                File.WriteAllText(Path.Combine(_server.DataFolder, "ServerSettings.json"), Newtonsoft.Json.JsonConvert.SerializeObject(settings));
            }
            _server.Start();
            // The storage takes this server's config as it starts; the bot service account and the test's
            // config are then saved to it as the configurator saves them, and the server runs with it before the
            // test goes on (the server's change of config renews its assistant session, which loses the answers
            // of requests under way).
            StoreConfig(stored =>
            {
                if (botUrl != null)
                {
                    stored.BotServiceSettings = new BotServiceSettings(Account, SystemToken, new ProxySettings());
                }
                configure?.Invoke(stored);
            });
        }

        public string Url
        {
            get { return _server.Url; }
        }

        public string DataFolder
        {
            get { return _server.DataFolder; }
        }

        public Guid ServerId
        {
            get { return GlobalSettings.GetServerId(); }
        }

        public T Get<T>()
        {
            return _server.Host.ServiceLocator.GetService<T>();
        }

        public void StoreConfig(Action<CommonConfig> change)
        {
            _server.ChangeStoredConfig(change);
        }

        public static void WaitFor(Func<bool> condition, string what)
        {
            if (!SpinWait.SpinUntil(condition, 20000))
            {
                throw new TimeoutException("Waited in vain for " + what);
            }
        }

        public void Dispose()
        {
            _server.Dispose();
            GlobalSettings.ServerSettings = null;
            DebugParams.Instance.DebugSmartAssistantParams.WebServiceAddress = null;
        }
    }

}
