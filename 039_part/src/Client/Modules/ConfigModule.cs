using Gardalor;
using Gardalor.Config;

/// <summary>The client's config readers, layouts, data folders and plug-ins.</summary>
internal class ConfigModule : ServiceModule
{
    public override void RegisterServices(ServiceBinder services, BindingContext context)
    {
        services.Bind<IGeneralConfigParamsReader, GeneralConfigParamsReader>();
        services.Bind<IMultiServerConfigReader, MultiServerConfigReader>();
        services.Bind<ISaveLayoutManager, SaveLayoutManager>();
        services.Bind<IOutputsLayoutManager, OutputsLayoutManager>();
        services.Bind<IPluginLoader, PluginLoader>();
        services.Bind<IClientDataFolders, ClientDataFolders>();
    }
}
