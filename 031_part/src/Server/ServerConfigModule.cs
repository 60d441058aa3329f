/// <summary>
/// The server's own settings: the start settings of its settings file.
/// </summary>
public class ServerConfigModule : ModuleBase
{
    public override void RegisterInstances(ITypeMapRegistry registry, IRegistrationContext context)
    {
        registry.RegisterInstance(ServerStartSettings.Read());
    }
}
