/*
 * View model for the plans editor. It holds the configuration, server info and video and channel
 * services handed to Initialize, and exposes two injected services read-only. Save and apply
 * requests are relayed as events: SaveConfigSettings raises NeedSavePlan and ApplyConfigSettings
 * raises ConfigApplying, which the wrapper view subscribes to. Dispose clears both events, so no
 * subscriber stays reachable through this object.
 */
using System;
using Gardalor;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using GUISDK;
using Configurator.Common;

namespace Configurator.TabPlans
{
    class PlansEditorVm : ConfigEditorVm, IDisposable
    {
        /// <summary>
        /// Nothing here assigns these readonly fields; they carry the InjectableField marker
        /// instead.
        /// </summary>
        [InjectableField] private readonly IUserInteractiveService _userInteractiveService;
        [InjectableField] private readonly ITimeZoneSettingsProvider _timeZoneSettingsProvider;

        #region Properties

        public ConfiguratorServerInfo ConfiguratorServerInfo { get; private set; }
        public CommonConfig CommonConfig { get; private set; }
        public IDecodedVideoProviderCreator DecodedVideoProviderCreator { get; private set; }
        public IChannelsConfigReader ChannelsConfigReader { get; private set; }
        public IRtChannelsProvider RtChannelsProvider { get; private set; }
        public IPluginClientToolSet PluginClientToolSet { get; private set; }

        public IUserInteractiveService UserInteractiveService
        {
            get { return _userInteractiveService; }
        }

        public ITimeZoneSettingsProvider TimeZoneSettingsProvider
        {
            get { return _timeZoneSettingsProvider; }
        }

        #endregion

        public event Action NeedSavePlan;
        public event Action ConfigApplying;

        /// <summary>
        /// Kept as a property so the wrapper can invoke the same callback after the editor has been
        /// set up.
        /// </summary>
        public Action FinishLoading { get; private set; }

        public void Initialize(ConfiguratorServerInfo configuratorServerInfo,
            CommonConfig commonConfig,
            IDecodedVideoProviderCreator decodedVideoProviderCreator,

            IChannelsConfigReader channelsConfigReader,
            IRtChannelsProvider rtChannelsProvider,
            IPluginClientToolSet pluginClientTool,
            Action finishLoading)
        {
            FinishLoading = finishLoading;
            ConfiguratorServerInfo = configuratorServerInfo;
            CommonConfig = commonConfig;
            DecodedVideoProviderCreator = decodedVideoProviderCreator;

            ChannelsConfigReader = channelsConfigReader;
            PluginClientToolSet = pluginClientTool;
            RtChannelsProvider = rtChannelsProvider;

            // The callback runs here right after the properties are set, and the wrapper's
            // Initialize runs it again. It can therefore be called twice per load.
            if (FinishLoading != null) FinishLoading();
        }

        public void Dispose()
        {
            // Setting the event fields to null drops every subscriber at once.
            NeedSavePlan = null;
            ConfigApplying = null;
        }

        public override void SaveConfigSettings()
        {
            // Nothing is raised while no handler is attached, for example before the wrapper has
            // initialized the editor.
            if (NeedSavePlan != null)
            {
                NeedSavePlan();
            }
        }

        public override void ApplyConfigSettings()
        {
            if (ConfigApplying != null)
            {
                ConfigApplying();
            }
        }
    }
}
