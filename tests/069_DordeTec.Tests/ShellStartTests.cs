using System;
using System.Collections.Generic;
using Gardalor;
using Gardalor.Config;
using Gardalor.Server;
using Xunit;

namespace DordeTec.Tests
{
    /// <summary>The shell's start as App.xaml's Application_Startup makes it, with a program that takes what ApplicationHost takes.</summary>
    public class ShellStartTests
    {
        private class Probe : IApplicationBase
        {
            public readonly List<object> Services = new List<object>();
            public AppTerminator RunWith;

            public void Construct(IServiceLocator serviceLocator)
            {
                Services.Add(serviceLocator.Resolve<ServerContext>());
                Services.Add(serviceLocator.Resolve<IAuthorizator>());
                Services.Add(serviceLocator.Resolve<ServerReservation>());
                Services.Add(serviceLocator.Resolve<ISingleServerConfigReader>());
                Services.Add(serviceLocator.Resolve<ServerRegistry>());
                Services.Add(serviceLocator.Resolve<ChannelsProvider>());
                Services.Add(serviceLocator.Resolve<AppTerminator>());
                Services.Add(serviceLocator.Resolve<IChannelsConfigReader>());
                Services.Add(serviceLocator.Resolve<ServerLoader>());
                Services.Add(serviceLocator.Resolve<IServerReserving>());
                Services.Add(serviceLocator.Resolve<ServerMessage>());
                Services.Add(serviceLocator.Resolve<IInstallationConfig>());
            }

            public void Run(AppTerminator appTerminator)
            {
                RunWith = appTerminator;
            }

            public void Release()
            {
            }
        }

        [Fact]
        public void TheStartBuildsTheShellsServicesRunsItAndHandsTheCommandLineOn()
        {
            RecordingClient.Install();
            var probe = new Probe();
            PluginDispatcher dispatcher = PluginDispatcher.Create<ServerSetupHandler>(probe, new StartupOptions(new[] { "-run_client", "\"root\"" }, true));
            dispatcher.CreateMainWindow();
            CommandDispatcher.RegisterHandler(new CommandLineHandler());
            dispatcher.RunAfterUiCreated(code => { });
            Assert.DoesNotContain(null, probe.Services);
            Assert.Same(probe.Services[6], probe.RunWith);
            Assert.Same(probe.Services[2], probe.Services[9]);
            Assert.Equal(Gardalor.Server.InstallationTypes.ClientOnly, ((InstallationTypeOption)probe.Services[11]).InstallationType);
            Assert.False(((IChannelsConfigReader)probe.Services[7]).ConfigExists);
            Assert.Same(dispatcher, PluginDispatcher.GetInstance());
            Assert.Equal(new[] { "-server", "127.0.0.1", "-port", "8080", "-user", "root", "-usertype", "program" }, RecordingClient.WaitForArguments());
            dispatcher.Shutdown(0, "test end");
        }
    }
}
