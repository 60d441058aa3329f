/*
 * View model for the GIS tab, used as the data context of GisEditorWrapper. It carries the config,
 * real-time channels provider, time zone provider and a callback for when loading is done.
 * SaveConfigSettings only raises GisConfigSaved; the wrapper subscribes the editor's SaveGisConfig
 * to it.
 */
using System;
using Gardalor;
using Gardalor.Config;
using Configurator.Common;

namespace Configurator.TabGis
{
    class GisEditorVm : ConfigEditorVm, IDisposable
    {
        /// <summary>
        /// Never assigned in this class's code; TimeZoneSettingsProvider returns whatever this
        /// field holds.
        /// </summary>
        [InjectableField]
        private readonly ITimeZoneSettingsProvider _timeZoneSettingsProvider;

        public GisEditorVm(Action finishLoading, CommonConfig commonConfig,
            Gardalor.RealTimeFrameProviding.IRtChannelsProvider rtChannelsProvider)
        {
            FinishLoading = finishLoading;
            CommonConfig = commonConfig;
            RtChannelsProvider = rtChannelsProvider;
        }

        public event Action GisConfigSaved;

    #region Props
        public CommonConfig CommonConfig { get; }

        public ITimeZoneSettingsProvider TimeZoneSettingsProvider => _timeZoneSettingsProvider;

        public Gardalor.RealTimeFrameProviding.IRtChannelsProvider RtChannelsProvider { get; }

        public Action FinishLoading { get; }

    #endregion


        /// <summary>
        /// Dropping every subscriber means a later save reaches no editor.
        /// </summary>
        public void Dispose()
        {
            GisConfigSaved = null;
        }

        /// <summary>
        /// With no subscriber nothing is written to the config.
        /// </summary>
        public override void SaveConfigSettings()
        {
            GisConfigSaved?.Invoke();
        }
    }
}
