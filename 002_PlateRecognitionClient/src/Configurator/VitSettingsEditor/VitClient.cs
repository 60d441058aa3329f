using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using AutoVPRSPlugin;
using Gardalor;
using Gardalor.Analysis;
using PlateRecognition.Common.Extensions;

namespace PlateRecognition.Client.Configurator.VitSettingsEditor
{
    /// <summary>
    /// The client of the first engine's analyst: its settings dialog (VitSettingsWindow) for a channel.
    /// </summary>
    [PluginGUILocalizedName("AutoVPRSPlugin.VitFullPluginName")]
    [Guid("B102C212-4E53-3BA0-83A3-E761274BCBA9")]
    [PluginHasSettings]
    internal class VitClient : IVideoAnalystClient
    {
        /// <summary>
        /// Missing or foreign settings start from the defaults; Cancel gives back the settings given.
        /// </summary>
        public PluginSettings SetSettings(Guid channelId, ISettingsHost settingsHost, PluginSettings settings, object decodingService,
            IPluginClientToolSet pluginClientToolSet)
        {
            var channelSettings = settings.channelSpecificSettings as ChannelSettings ?? ChannelSettings.GetDefaultSettings();
            var generalSettings = settings.generalSettings as GeneralSettings ?? GeneralSettings.GetDefaultSettings();

            var context = new VitSettingsVm(settingsHost, channelId, pluginClientToolSet, generalSettings, channelSettings);
            _ = context.Initialize();

            var window = new VitSettingsWindow
            {
                Owner = Application.Current?.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive),
                DataContext = context,
                SizeToContent = SizeToContent.WidthAndHeight
            };
            context.SettingsImported += window.OnContextSettingsImported;
            bool? settingsAreOk = window.ShowDialog();
            context.SettingsImported -= window.OnContextSettingsImported;
            if (settingsAreOk != true)
            {
                return settings;
            }

            return new PluginSettings
            {
                generalSettings = context.GetGeneralSettings(),
                channelSpecificSettings = context.GetChannelSettings()
            };
        }

        public bool NeedFrameDecodingService()
        {
            return false;
        }

        public List<VideoAnalystZone> GetZones(object channelSpecificSettings)
        {
            return new List<VideoAnalystZone>();
        }

        public object GetChannelSpecificSettingsCopy(object channelSpecificSettings)
        {
            return channelSpecificSettings.CloneObject();
        }
    }
}
