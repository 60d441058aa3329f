using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using Gardalor;
using Gardalor.Analysis;
using Tracking.Common;

namespace Tracking.Client
{
    /// <summary>
    /// Settings of the tracking analyst for a channel: its alert zones, object sizes and detection zone,
    /// edited in <see cref="TrackingSettingsWindow"/>. Old tracker settings are upgraded when read.
    /// </summary>
    [Guid("86C4DA90-11F3-4EF6-9420-8EAEB1D565A0")]
    [PluginHasSettings]
    [PluginGUILocalizedName("Tracker.Plugins.TrackerPluginName")]
    [TrackerSettingsCompatibility]
    internal sealed class TrackingAnalystClient : IVideoAnalystClient
    {
        public PluginSettings SetSettings(Guid channel, ISettingsHost settingsHost, PluginSettings settings, object decodingService,
            IPluginClientToolSet pluginClientToolSet)
        {
            var channelSettings = settings.channelSpecificSettings as TrackingChannelSettings ?? TrackingChannelSettings.GetDefaultSettings();
            var viewModel = new TrackingChannelViewModel(channel, (TrackingChannelSettings)GetChannelSpecificSettingsCopy(channelSettings));
            FieldInjector.Inject(viewModel);
            var window = new TrackingSettingsWindow(viewModel)
            {
                Owner = Application.Current?.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive)
            };

            if (window.ShowDialog() != true)
                return settings;

            viewModel.SaveSettingsCommand.Execute(null);
            return new PluginSettings
            {
                generalSettings = settings.generalSettings,
                channelSpecificSettings = viewModel.ToChannelSettings()
            };
        }

        public bool NeedFrameDecodingService()
        {
            return false;
        }

        public List<VideoAnalystZone> GetZones(object channelSpecificSettings)
        {
            var zones = new List<VideoAnalystZone>();
            var settings = channelSpecificSettings as TrackingChannelSettings;
            if (settings == null)
                return zones;

            foreach (var alert in settings.Alerts)
                zones.Add(new VideoAnalystZone(alert.ZoneId, alert.Name));
            return zones;
        }

        /// <summary>
        /// A deep copy, made as the config stores settings.
        /// </summary>
        public object GetChannelSpecificSettingsCopy(object channelSpecificSettings)
        {
            using (var stream = new MemoryStream())
            {
                SettingsSerializer.SerializeWithBerFormattingLegacy(stream, channelSpecificSettings);
                stream.Position = 0;
                return SettingsSerializer.DeserializeWithBerFormattingAndLegacyCheck<object>(stream);
            }
        }
    }
}
