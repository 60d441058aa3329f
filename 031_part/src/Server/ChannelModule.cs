using Gardalor;

/// <summary>
/// The server's channels: the plug-ins' view of the config their analysts and event processors read
/// their settings from. The channels themselves run in RtChannelsHandler.
/// </summary>
public class ChannelModule : ModuleBase
{
    public override void RegisterTypeMappings(ITypeMapRegistry registry, IRegistrationContext context)
    {
        registry.Map<IPluginsConfigReader, PluginsConfigReader>();
        registry.Map<Gardalor.Config.CameraStreams.ICameraStreamSettingsProvider, Gardalor.Config.CameraStreams.CameraStreamSettingsProvider>();
    }
}
