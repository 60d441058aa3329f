/// <summary>
/// The server's own settings: the start settings of its settings file, and the server settings in force;
/// the readers of the servers' settings and time zones.
/// </summary>
public class ServerConfigModule : ModuleBase
{
    public override void RegisterInstances(ITypeMapRegistry registry, IRegistrationContext context)
    {
        registry.RegisterInstance(ServerStartSettings.Current);
    }

    public override void RegisterTypeMappings(ITypeMapRegistry registry, IRegistrationContext context)
    {
        registry.Map<Gardalor.Config.ConfigProviding.IServerSettingsCache, Gardalor.Config.ConfigProviding.ServerSettingsCache>();
        registry.Map<Gardalor.Config.IMultiServerConfigReader, Gardalor.Config.MultiServerConfigReader>();
        registry.Map<Gardalor.ITimeZoneSettingsProvider, Gardalor.TimeZoneSettingsProvider>();
        registry.Map<Gardalor.ConfigProviding.IServersConfigReader, Gardalor.ConfigProviding.ServersConfigReader>();
    }
}
