using System.Collections.Generic;
using System.Linq;
using Gardalor.CameraAnalytics.Settings;
using Gardalor.Config.ConfigProviding;
using Gardalor.IpDevices.Registration;
using Configurator.TabCameras.CommonConfigLogic;
using GUISDK.Helpers;

namespace Configurator.TabCameras.TabCameraBuiltInAnalysts
{
    /// <summary>
    /// The analysts built into the channel's camera model, each switched on or off for the channel
    /// (the channel's camera analyst settings hold one entry per analyst, in the model's order).
    /// </summary>
    internal class CameraBuiltInAnalystsSettingsVm : BaseViewModel
    {
        public CameraBuiltInAnalystsSettingsVm(IDeviceInfoProvider deviceInfoProvider, BasicCameraSettingsVm basicCameraSettingsVm,
            IServerForChannelResolver serverForChannelResolver, IChannelSettings channelSettings)
        {
            var descriptions = deviceInfoProvider.GetCameraBuiltInAnalystDescriptions(basicCameraSettingsVm.DevTypeId);
            var holder = channelSettings.ChannelConnectionSettings.CameraFeaturesSettings.CameraBuiltInAnalystSettingsHolder;
            var analystsSettings = holder?.Settings?.CameraBuiltInAnalystsSettings ?? new List<CameraBuiltInAnalystSettings>();
            while (analystsSettings.Count < descriptions.Length)
            {
                analystsSettings.Add(new CameraBuiltInAnalystSettings());
            }

            Analysts = descriptions.Select((description, index) => new CameraBuiltInAnalystVm(description, analystsSettings[index])).ToList();
        }

        public List<CameraBuiltInAnalystVm> Analysts { get; }
    }

    /// <summary>One analyst built into the camera and whether the channel uses it.</summary>
    internal class CameraBuiltInAnalystVm : BaseViewModel
    {
        private readonly CameraBuiltInAnalystSettings _settings;

        public CameraBuiltInAnalystVm(CameraBuiltInAnalystDescription description, CameraBuiltInAnalystSettings settings)
        {
            Name = description.Name;
            _settings = settings;
        }

        public string Name { get; }

        public bool IsAnalystEnabled
        {
            get => _settings.IsAnalystEnabled;
            set
            {
                _settings.IsAnalystEnabled = value;
                OnPropertyChanged(nameof(IsAnalystEnabled));
            }
        }
    }
}
