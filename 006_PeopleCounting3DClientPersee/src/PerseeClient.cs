/*
 * Provides the client side of a video-analysis plugin. It opens a modal settings window for a
 * channel and returns the edited settings, or the original ones if the dialog is not confirmed.
 * The window works on new settings objects built from the incoming ones, or on defaults when they
 * are missing. The client asks for no frame decoding and reports no zones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using Gardalor;
using Gardalor.Analysis;
using PeopleCounting3D.Client.GUI;
using PeopleCounting3D.Common;

namespace PeopleCounting3D.Client.Persee
{
    [Guid("19E81851-F745-4F71-AE70-1D4B7BC3900B")]
    [PluginHasSettings]
    [PluginGUILocalizedName("Plugins.PeopleCounting3D.Pc3DPerseePluginName")]
    internal sealed class PerseeClient : IVideoAnalystClient
    {
        public PluginSettings SetSettings(Guid channel, ISettingsHost settingsHost, PluginSettings settings,
            object decodingService, IPluginClientToolSet pluginClientToolSet)
        {
            var channelSettings = settings.channelSpecificSettings as ChannelSpecificSettings;
            // A null value after the cast, whether the settings are absent or of another type,
            // falls back to defaults; otherwise the window gets a new object built from the
            // existing one.
            channelSettings = channelSettings == null
                ? ChannelSpecificSettings.GetDefaultSettings()
                : new ChannelSpecificSettings(channelSettings, false);

            var generalSettings = settings.generalSettings as GeneralSettings;
            generalSettings = generalSettings == null ? GeneralSettings.GetDefaultSettings() : new GeneralSettings(generalSettings);

            // The owner is the active window of the current application, or null when there is no
            // Application or no active window.
            var settingsWindow = new SettingsWindow(channel, channelSettings, generalSettings)
            {
                Owner =
                    Application.Current?.Windows.OfType<Window>()
                        .SingleOrDefault(x => x.IsActive)
            };
            var dialogResult = settingsWindow.ShowDialog();
            // ShowDialog returns true only on confirmation; null or false keeps the incoming
            // settings.
            if (dialogResult.HasValue && dialogResult.Value)
            {
                var result = new PluginSettings
                {
                    generalSettings = settingsWindow.GetGeneralSettings(),
                    channelSpecificSettings = settingsWindow.GetSettings()
                };
                return result;
            }
            return settings;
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
            // The cast requires a ChannelSpecificSettings instance.
            return new ChannelSpecificSettings((ChannelSpecificSettings)channelSpecificSettings, true);
        }
    }
}
