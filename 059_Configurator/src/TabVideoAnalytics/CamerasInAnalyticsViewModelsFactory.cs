/*
 * Factory for CameraVm. It keeps the config and services that every camera view model shares, so a
 * caller gives only the camera, its device info provider and the analytic id. Each call returns a
 * new CameraVm built with the same shared objects.
 */
using System;
using Gardalor;
using Gardalor.Config;
using Configurator.Common;
using Configurator.TabCameras;
using Configurator.TabCameras.TabAnalyze;

namespace Configurator.TabVideoAnalytics
{
    internal class CamerasInAnalyticsViewModelsFactory : ICamerasInAnalyticsViewModelsFactory
    {
        /// <summary>
        /// Stores the shared services. None of them is checked for null here; they are passed as
        /// they are to each CameraVm.
        /// </summary>
        public CamerasInAnalyticsViewModelsFactory(CommonConfig commonConfig, ICommonConfigReader commonConfigReader, IPluginSettings pluginSettings, IChannelServerProvider channelServerProvider, ConfiguratorServerInfo configuratorServerInfo, IPluginClientToolSet pluginClientToolSet)
        {
            _commonConfig = commonConfig;
            _commonConfigReader = commonConfigReader;
            _pluginSettings = pluginSettings;
            _channelServerProvider = channelServerProvider;
            _configuratorServerInfo = configuratorServerInfo;
            _pluginClientToolSet = pluginClientToolSet;
        }

        /// <summary>
        /// Hands the stored config, plugin settings, server providers and tool set to every camera.
        /// Only the three arguments vary between calls.
        /// </summary>
        public CameraVm CreateCameraVm(SecChannel camera, IDeviceInfoProvider deviceInfoProvider, Guid analyticId)
        {
            return new CameraVm(camera, _commonConfig, deviceInfoProvider, _pluginSettings, _channelServerProvider, _commonConfigReader, analyticId
                , _configuratorServerInfo, _pluginClientToolSet);
        }

        private readonly ICommonConfigReader _commonConfigReader;
        private readonly IPluginSettings _pluginSettings;
        private readonly IChannelServerProvider _channelServerProvider;
        private readonly CommonConfig _commonConfig;
        private readonly ConfiguratorServerInfo _configuratorServerInfo;
        private readonly IPluginClientToolSet _pluginClientToolSet;
    }
}
