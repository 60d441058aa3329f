using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.Config;
using Gardalor.Config.ConfigProviding;
using Gardalor.GUI;
using Gardalor.RealTimeFrameProviding;
using Mono.Cecil;
using Mono.Cecil.Cil;
using Xunit;

public class ClientStartTests
{
    /// <summary>Takes from the locator what ClientApplication2.Construct takes, without the windows.</summary>
    private class Probe : IApplication
    {
        public readonly Dictionary<Type, object> Services = new Dictionary<Type, object>();
        public bool Ran;
        public bool Released;

        public void Construct(IServiceLocator serviceLocator)
        {
            foreach (Type type in new[]
            {
                typeof(IServerForChannelResolver), typeof(IMultiServerManager), typeof(IUcmManager), typeof(ISdkCapabilityService),
                typeof(IRtChannelsController), typeof(ICommonConfigController), typeof(ISdkGuiFabric), typeof(IPluginLoader),
                typeof(IClientGuiFabric), typeof(IVideoGuiFabric), typeof(ICapabilityManager), typeof(ISaveLayoutManager),
                typeof(IArchiveDataSourceProvider), typeof(IOutputsLayoutManager), typeof(IChannelDataSourceProvider),
                typeof(IMouseIdlingService), typeof(IClientDataFolders), typeof(IGlobalRenderService), typeof(IChannelsConfigReader),
                typeof(IMultiServerConfigReader), typeof(IMultiServerEventsProvider), typeof(IIframeFilter), typeof(IAuthorizator),
                typeof(IGeneralConfigParamsReader), typeof(IServerUrlsSet), typeof(ICommonConfigReader), typeof(IRtChannelsProvider),
                typeof(GUISDK.GuiEngine.IWindowPresenter), typeof(GUISDK.IUserInteractiveService)
            })
            {
                Services[type] = serviceLocator.GetService(type);
            }
            Services[typeof(IArchiveEventsReader)] = serviceLocator.GetService<IMultiServerEventsProvider>().GetArchiveEventsReader();
            // The archive frames receivers the archive events reader plays through.
            Services[typeof(ArchiveFramesReceiverFactory)] = serviceLocator.GetService<ArchiveFramesReceiverFactory>();
        }

        public void Run(IAppTerminator appTerminator)
        {
            Ran = true;
        }

        public void Release()
        {
            Released = true;
        }
    }

    [Fact]
    public void TheClientModuleGivesEveryServiceTheClientApplicationTakes()
    {
        var probe = new Probe();
        var host = AppHostFactory.Create<ClientServiceModule>(probe, new CommandLineArgs2(new string[0], true));

        host.Start();
        host.Shutdown("test");

        Assert.All(probe.Services, pair => Assert.True(pair.Value != null, pair.Key.Name));
        Assert.IsType<CommonConfigService>(probe.Services[typeof(ICommonConfigController)]);
        Assert.Same(probe.Services[typeof(ICommonConfigController)], probe.Services[typeof(ICommonConfigReader)]);
        Assert.Same(probe.Services[typeof(IRtChannelsController)], probe.Services[typeof(IRtChannelsProvider)]);
        Assert.IsType<ArchiveFramesReceiverFactoryImpl>(probe.Services[typeof(ArchiveFramesReceiverFactory)]);
        Assert.True(probe.Ran);
        Assert.True(probe.Released);
    }

    /// <summary>
    /// Main's InitializeComponent loads the application's markup by its URI, as WPF's LoadComponent does: the compiled
    /// markup (.baml) of that path among the assembly's resources. ClientApplication can't be loaded under Mono (its
    /// base, WPF's Application, is missing there): its method is read from the built assembly.
    /// </summary>
    [Fact]
    public void TheApplicationMarkupIsFoundWhereInitializeComponentLoadsIt()
    {
        System.Reflection.Assembly client = typeof(ClientServiceModule).Assembly;
        string uri;
        using (ModuleDefinition module = ModuleDefinition.ReadModule(client.Location))
        {
            uri = module.GetType("ClientApplication").Methods.Single(m => m.Name == "InitializeComponent").Body.Instructions
                .Where(i => i.OpCode == OpCodes.Ldstr).Select(i => (string)i.Operand).Single(s => s.Contains(";component/"));
        }

        string[] parts = uri.TrimStart('/').Split(new[] { ";component/" }, StringSplitOptions.None);
        Assert.Equal(client.GetName().Name, parts[0]);
        string key = System.IO.Path.ChangeExtension(parts[1], ".baml").ToLowerInvariant();
        Assert.NotNull(new ResourceManager(parts[0] + ".g", client).GetStream(key));
    }

    [Fact]
    public void AServiceWithoutImplementationIsNamedInTheError()
    {
        var host = AppHostFactory.Create<ClientServiceModule>(new MissingService(), new CommandLineArgs2(new string[0], true));

        var error = Assert.Throws<InvalidOperationException>(() => host.Start());

        Assert.Contains(nameof(IDisposable), error.Message);
    }

    private class MissingService : IApplication
    {
        public void Construct(IServiceLocator serviceLocator)
        {
            serviceLocator.GetService<IDisposable>();
        }

        public void Run(IAppTerminator appTerminator)
        {
        }

        public void Release()
        {
        }
    }
}
