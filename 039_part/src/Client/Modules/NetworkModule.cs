using System;
using System.IO;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.CloudIntegration;
using Gardalor.CloudIntegration.Common;
using Gardalor.Config;

/// <summary>The client's links to the servers and to the cloud sign-in.</summary>
internal class NetworkModule : ServiceModule
{
    public override void RegisterServices(ServiceBinder services, BindingContext context)
    {
        string dataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Gardalor", "Client");
        services.Bind<IMultiServerManager, ArchiveInfoService>();
        services.Bind<IUcmManager, UcmManager>();
        services.Bind<IServerUrlsSet, ServerUrlsSet>();
        services.Bind<IServiceFactory, ServiceFactory>();
        services.Bind<ConfigProviderFactory, ServiceFactory>();
        services.Bind<ConfigMerger, CloudConfigMerger>();
        services.Bind<SystemInfoCollector, SystemInfoProvider>();
        services.Bind<ISystemInfoProvider, SystemInfoProvider>();
        services.Bind<ISystemIdMapping, SystemInfoProvider>();
        services.Bind<ICloudConfigClient, CloudConfigClient>();
        services.BindInstance(new ConnectionInfoStore(Path.Combine(dataFolder, "cloudconnection.json")));
        services.BindInstance(new PlanImageLoader(Path.Combine(dataFolder, "Plans")));
    }
}
