using System;
using System.Linq;
using System.Threading;
using Gardalor.ClientServer;
using Gardalor.Config;
using Server.Tests;
using Xunit;

namespace DordeTec.Tests
{
    /// <summary>The status window's polling: ServerStatusUpdater asks the server program on 127.0.0.1 for its info.</summary>
    public class StatusPollingTests
    {
        private static IInfo PollOnce(int port)
        {
            var context = new ServerContext { ServerPort = port };
            var reserving = new ServerReservation();
            var source = new ServerInfoSource(new LocalServerConfigReader(), null, null, context, reserving);
            var updater = new ServerStatusUpdater(new PoolTimerFactory(), new ServerInfoGetterHolder(new ServerInfoGetterAdapter(source)));
            var received = new ManualResetEventSlim();
            IInfo info = null;
            updater.InfoChanged += i =>
            {
                info = i;
                received.Set();
            };
            Assert.False(updater.GetInfo().IsRetriveInformationCompelte);
            updater.StartUpdates();
            try
            {
                Assert.True(received.Wait(20000), "no info came");
            }
            finally
            {
                updater.StopUpdates();
            }
            Assert.Same(info, updater.GetInfo());
            return info;
        }

        [Fact]
        public void ARunningServerWithoutLicenceIsRunningAndTheConfiguratorButtonInstallsTheLicence()
        {
            using (var server = new TestServer(new[] { typeof(ServerRegistry).Assembly, typeof(LicenseKeyReader).Assembly }).Start())
            {
                IInfo info = PollOnce(server.Settings.Port);
                Assert.True(info.IsRetriveInformationCompelte);
                Assert.True(info.IsServerRunning);
                Assert.Equal(server.Settings.Port, info.ServerPort);
                Assert.False(info.IsLicenceInstalled);
            }
        }

        [Fact]
        public void ALicensedServerOpensTheConfigurator()
        {
            using (var server = new TestServer(new[] { typeof(ServerRegistry).Assembly, typeof(TestLicence).Assembly }).Start())
            {
                IInfo info = PollOnce(server.Settings.Port);
                Assert.True(info.IsServerRunning);
                Assert.True(info.IsLicenceInstalled);
            }
        }

        [Fact]
        public void AServerThatDoesNotAnswerIsOfflineAndNotRunning()
        {
            int port = TestServer.FreePort();
            IInfo info = PollOnce(port);
            Assert.True(info.IsRetriveInformationCompelte);
            Assert.False(info.IsServerRunning);
            Assert.False(info.IsLicenceInstalled);
            Assert.False(info.NewServerMode);
            Assert.True(info.RequiresAuthentication);
            Assert.Equal(port, info.ServerPort);
        }

        [Fact]
        public void StateRulesOfTheServersInfo()
        {
            var warning = new ServerInfoView(new ServerInfo { ServerState = ServerStates.ReadyOk, ServerProblem = ServerProblems.ArchiveError });
            Assert.True(warning.HasWarning());
            Assert.True(warning.IsServerRunning);
            Assert.Contains("ArchiveError", warning.ErrorCodeDescription.Replace(" ", string.Empty), StringComparison.OrdinalIgnoreCase);
            var stopped = new ServerInfoView(new ServerInfo { ServerState = ServerStates.Stopped });
            Assert.True(stopped.IsOnline());
            Assert.False(stopped.IsServerRunning);
            var noConfig = new ServerInfoView(new ServerInfo { ServerState = ServerStates.ReadyOk, LicenseParameters = new LicParams() });
            Assert.True(noConfig.NewServerMode);
            Assert.True(noConfig.IsLicenceInstalled);
            var expired = new ServerInfoView(new ServerInfo { ServerState = ServerStates.LicenceExpired, LicenseParameters = new LicParams(), ConfigName = "site" });
            Assert.False(expired.IsLicenceInstalled);
            Assert.True(expired.RequiresAuthentication);
            var before = new NullServerInfo();
            Assert.Equal(8080, before.ServerPort);
            Assert.False(before.IsServerRunning);
        }

        [Fact]
        public void AViewWithoutASnapshotHasNoStateText()
        {
            var none = new ServerInfoView(null);
            Assert.Equal(string.Empty, none.StatusMessage);
            Assert.Equal(string.Empty, none.GetStatusDescription());
        }

        [Fact]
        public void AfterTheShellClosesTheServerIsNoLongerAsked()
        {
            int asked = 0;
            var updater = new ServerStatusUpdater(new PoolTimerFactory(), new CountingGetter(() => asked++));
            try
            {
                ServerVisibilityChecker.Stop();
                updater.StartUpdates();
                Thread.Sleep(500);
                Assert.Equal(0, asked);
            }
            finally
            {
                updater.StopUpdates();
                typeof(ServerVisibilityChecker).GetField("_stopped", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
            }
        }

        private class CountingGetter : IServerInfoGetter
        {
            private readonly Action _asked;

            public CountingGetter(Action asked)
            {
                _asked = asked;
            }

            public ServerInfo GetServerInfo()
            {
                _asked();
                return new ServerInfo();
            }
        }
    }
}
