using Gardalor.Config;

namespace Gardalor.Server
{
    /// <summary>
    /// The root module of a program that stands beside the server: it brings the services the shell
    /// works with (the local server's config read through CommonConfigModule, its users' authorizator,
    /// the processes and the system's controls) and lets the handler add its defaults and its
    /// installation type.
    /// </summary>
    public abstract class InstallationHandlerBase : ModuleBase
    {
        public override void RegisterModules(IModuleRegistry registry, IRegistrationContext context)
        {
            AppDataPaths.DataFolder = ServerContext.DataFolderSetting;
            registry.Register<CommonConfigModule<LocalServerConfigReader>>();
        }

        public override void RegisterTypeMappings(ITypeMapRegistry registry, IRegistrationContext context)
        {
            registry.Map<ISingleServerConfigReader, LocalServerConfigReader>();
            registry.Map<IServerReserving, ServerReservation>();
            ConfigureDefaults(new ServerConfig(registry), new OperationContext(context));
        }

        public override void RegisterInstances(ITypeMapRegistry registry, IRegistrationContext context)
        {
            ConfigureInstallationType(new InstallationTarget(registry), new OperationContext(context));
        }

        public virtual void ConfigureDefaults(ServerConfig environment, OperationContext logger)
        {
        }

        public virtual void ConfigureInstallationType(InstallationTarget activator, OperationContext logger)
        {
        }
    }
}
