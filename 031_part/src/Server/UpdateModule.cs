/// <summary>
/// The server's module for the server update: the watchdog session an update closes. The server's parts
/// bring no registrations of their own here; their services and request processors are found by
/// ServerCoreModule and ProtocolModule.
/// </summary>
public class UpdateModule : ModuleBase
{
    public override void RegisterTypeMappings(ITypeMapRegistry registry, IRegistrationContext context)
    {
        registry.Map<Gardalor.IWatchdogService, Gardalor.WatchdogService>();
    }
}
