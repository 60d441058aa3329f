using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Server.Tests
{
    /// <summary>
    /// The server as its Main starts it (InstallationModule in the application host), on a free port of
    /// 127.0.0.1 with its own data and plug-ins folders (or those of a server that ran before), with the given parts.
    /// </summary>
    internal sealed class TestServer : IDisposable
    {
        public TestServer(IReadOnlyList<Assembly> parts, CommonConfig config = null, string dataFolder = null)
        {
            DataFolder = dataFolder ?? Path.Combine(Path.GetTempPath(), "server-test-" + Guid.NewGuid().ToString("N"));
            Settings = new ServerStartSettings
            {
                Address = "127.0.0.1",
                Port = FreePort(),
                DataFolder = DataFolder,
                PluginsFolder = Path.Combine(DataFolder, "Plugins")
            };
            Directory.CreateDirectory(Settings.PluginsFolder);
            ServerStartSettings.Current = Settings;
            AppDataPaths.DataFolder = DataFolder;
            ServerAssemblies.Current = parts;
            if (config != null)
            {
                StoreConfig(config);
            }
            Application = new ServerApplication();
            Host = AppHostFactory.Create<InstallationModule>(Application, new CommandLineArgs2(null, false));
        }

        public string DataFolder { get; }

        public ServerStartSettings Settings { get; }

        public ServerApplication Application { get; }

        public AppHostFactory Host { get; }

        public string Url
        {
            get { return "http://127.0.0.1:" + Settings.Port; }
        }

        /// <summary>
        /// Stores the server's common config, as the config storage does: the server's own config, which
        /// holds the server itself (a config without one gets it, at the address and port of the settings).
        /// </summary>
        public void StoreConfig(CommonConfig config)
        {
            if (config.Servers.Count == 0)
            {
                config = config.GetDeepCopy();
                config.Servers.Add(new SecServer { Id = Guid.NewGuid(), Ip = Settings.Address, Port = Settings.Port });
            }
            new CommonConfigController().SetCommonConfig(config);
        }

        /// <summary>
        /// Changes the config in the server's config storage as the configurator does (with the system account) and
        /// waits (up to 20 s) until the server runs with it: the server takes its config from the storage every 5 s.
        /// </summary>
        public void ChangeStoredConfig(Action<CommonConfig> change)
        {
            var reader = Host.ServiceLocator.GetService<ICommonConfigReader>();
            CommonConfig running = reader.GetCommonConfig();
            AuthInfo system = AuthInfo.CreateFromStrings(running.SuperUser, running.SuperPass);
            for (int attempt = 1; ; attempt++)
            {
                CommonConfig config = (CommonConfig)Ask(new GetConfigForConfigureRequest(null, system));
                change(config);
                try
                {
                    Ask(new SaveConfigRequest(null, system, config));
                    break;
                }
                catch (Gardalor.ConfigProviding.ConfigStorageConfigurationSaveException) when (attempt < 5)
                {
                    // The storage changed the config since it was read (a starting server saves its own details): read it again.
                }
            }
            Guid saved = ((CommonConfig)Ask(new GetConfigForConfigureRequest(null, system))).RevId;
            var watch = Stopwatch.StartNew();
            while (reader.GetCommonConfig().RevId != saved && watch.Elapsed < TimeSpan.FromSeconds(20))
            {
                Thread.Sleep(100);
            }
        }

        private object Ask(Request request)
        {
            request.ServerUrls = new ServerUrls(Url);
            using (var connection = new ArchiveConnection(request))
            {
                return connection.ReceiveObject();
            }
        }

        public TestServer Start()
        {
            Host.Start();
            return this;
        }

        public void Dispose()
        {
            Host.Shutdown("test end");
        }

        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
