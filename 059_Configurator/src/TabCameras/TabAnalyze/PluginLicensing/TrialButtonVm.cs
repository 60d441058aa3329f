using Gardalor.ClientServer;
using Configurator.Common;
using Configurator.TabCameras.CommonConfigLogic;
using Configurator.TrialLicensing;
using GUISDK.Helpers;

namespace Configurator.TabCameras.TabAnalyze.PluginLicensing
{
    /// <summary>
    /// The trial licence of an analytic on the channel's server: activated when the server holds a
    /// trial licence, else unavailable (a trial is activated from the licence tools, not here).
    /// </summary>
    internal class TrialButtonVm : BaseViewModel, ITrialButtonStatusController
    {
        private readonly IPlateRecognitionTrialLicenseStorage _trialLicenseStorage;
        private readonly IChannelToServersBinding _channelToServersBinding;

        public TrialButtonVm(IPlateRecognitionTrialLicenseStorage trialLicenseStorage, IChannelToServersBinding channelToServersBinding,
            IChannelServerProvider channelServerProvider, IDisabledFeaturesInfo disabledFeaturesInfo, bool isProcessingSynchronously)
        {
            _trialLicenseStorage = trialLicenseStorage;
            _channelToServersBinding = channelToServersBinding;
            IsProcessingSynchronously = isProcessingSynchronously;
            ForceUpdateStatus();
        }

        public bool IsProcessingSynchronously { get; }

        public TrialStatus Status
        {
            get => NotifyPropertyGet(() => Status);
            private set => NotifyPropertySet(() => Status, value);
        }

        public void ForceUpdateStatus()
        {
            var serverId = _channelToServersBinding.GeneralServerId;
            Status = serverId.HasValue && _trialLicenseStorage != null && _trialLicenseStorage.TryGetTrialLicense(serverId.Value, out PlateRecognitionLicenseInfo _)
                ? TrialStatus.Activated
                : TrialStatus.Unavailable;
        }
    }
}
