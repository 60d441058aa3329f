/// <summary>
/// The server's module for the config storage (062_ConfigStorage, always among the server's parts): the
/// ports the server listens on, with which the storage starts. Its services and request processors are
/// found by ServerCoreModule and ProtocolModule.
/// </summary>
public class ConfigStorageModule : ModuleBase
{
    public override void RegisterInstances(ITypeMapRegistry registry, IRegistrationContext context)
    {
        registry.RegisterInstance(new IServerPorts(ServerStartSettings.Current.Port, INetworkHelper.DefaultScheme));
    }
}
