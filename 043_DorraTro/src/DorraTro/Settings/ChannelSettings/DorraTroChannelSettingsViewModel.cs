/*
 * Channel settings editor that hands the base class a ChannelEventReceivingSettingsVm and builds a
 * new DorraTroChannelSettings from it on request.
 */
namespace DorraTro.Settings.ChannelSettings
{
    internal class DorraTroChannelSettingsViewModel : ExternalSystems.GuiCommon.ChannelSettings.ChannelSettingsViewModel<DorraTroChannelSettings>
    {
        public DorraTroChannelSettingsViewModel(DorraTroChannelSettings channelSettings) : base(channelSettings, new global::ChannelEventReceivingSettingsVm(channelSettings.EventReceivingSettings))
        {
        }

        public override DorraTroChannelSettings GetChannelSettings()
        {
            // Without a connection, the settings passed in are returned unchanged and the event
            // receiving view model is not read.
            if (!IsConnected)
                return InitialChannelSettings;

            var eventReceivingSettings = EventReceivingSettigsVm.GetEventReceivingSettings();
            var channelSettings = new DorraTroChannelSettings() { EventReceivingSettings = (DorraTroEventReceivingSettings)eventReceivingSettings };
            return channelSettings;
        }
    }
}
