using Gardalor.IPDevice;

namespace Configurator
{
    /// <summary>
    /// What the device models of the loader can do, for the editor's tabs (the cameras tab's device info over the loader's models).
    /// </summary>
    internal class LicenseControllerProvider : ChannelMediaDeviceInfoProvider
    {
        public LicenseControllerProvider(DevTypesManager loader)
            : base(loader)
        {
        }
    }
}
