using GUISDK.Helpers;

namespace Configurator.TabCameras.TabConnection
{
    /// <summary>The additional connection settings of the connection page.</summary>
    internal class AdditionalSettingsVm : BaseViewModel
    {
        public AdditionalSettingsVm(IChannelConnectionSettings channelConnectionSettings, BasicCameraSettingsVm basicCameraSettingsVm)
        {
            ChannelConnectionSettings = channelConnectionSettings;
            BasicCameraSettingsVm = basicCameraSettingsVm;
        }

        public IChannelConnectionSettings ChannelConnectionSettings { get; }

        public BasicCameraSettingsVm BasicCameraSettingsVm { get; }
    }
}
