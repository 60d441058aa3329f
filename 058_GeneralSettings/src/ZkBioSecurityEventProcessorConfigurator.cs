using Gardalor;
using GUISDK.Helpers;
using Gardalor.RealTimeFrameProviding;
using ZkBioSecurity.Settings.ChannelSettings;
using ZkBioSecurity.Settings.GeneralSettings;

/// <summary>
/// The ZKBio Security settings dialog of the configurator: the connection with its test, whose device,
/// door and reader lists fill the object tree of the channel's event filter. Settings are kept as JSON,
/// as the server's event processor reads them (ModelResolver).
/// </summary>
[EventProcessorConfigurator(ZkBioSecurityPlugin.PluginGuid)]
[PluginGUILocalizedName("Plugins.Integration.ZkBioSecurity.PluginName")]
[PluginHasSettings]
internal class ZkBioSecurityEventProcessorConfigurator : IEventProcessorConfigurator
{
    public PluginSettings SetSettings(PluginSettings settings)
    {
        var connectionTestVm = new ConnectionTestViewModel(ModelResolver.ToModel<ZkBioSecurityGeneralSettings>(settings.generalSettings));
        var eventFilterVm = new EventFilterViewModel(ModelResolver.ToModel<ZkBioSecurityChannelSettings>(settings.channelSpecificSettings));
        connectionTestVm.MessageReceived += eventFilterVm.HandleEvent;
        var window = new ZkBioSecuritySettingsWindow(connectionTestVm, eventFilterVm) { Owner = AncestorHelper.FindActiveWindow() };
        if (window.ShowDialog() == true)
        {
            settings.generalSettings = ZkBioSecurityPlugin.JsonConverter.SerializeObj(connectionTestVm.CurrentSettings());
            settings.channelSpecificSettings = ZkBioSecurityPlugin.JsonConverter.SerializeObj(eventFilterVm.BuildChannelSettings());
        }

        return settings;
    }
}
