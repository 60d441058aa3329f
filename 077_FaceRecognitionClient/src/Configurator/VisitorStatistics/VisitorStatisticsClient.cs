/*
 * Registers a visitor-statistics plugin client that reuses the complete analyst's settings view
 * model and window, with that view model's flag set to true. Confirming the dialog returns the
 * rebuilt settings, and cancelling returns the original ones. The client asks for no frame
 * decoding, reports no zones and copies channel settings by a serialization round trip. It does
 * not implement scheduled report settings.
 */
using System;
using System.Collections.Generic;
using Gardalor;
using System.Runtime.InteropServices;
using Gardalor.Analysis;
using FaceRecognition.Client.Configurator.Complete;

namespace FaceRecognition.Client.Configurator.VisitorStatistics
{
    [PluginGUILocalizedName("Plugins.FaceRecognitionVisitorStatistics.PluginName")]
    [Guid("BB3B38A2-22D4-41B1-A577-32F2CF109F2B")]
    [PluginHasSettings]
    sealed class VisitorStatisticsClient : IVideoAnalystClient
    {
        public PluginSettings SetSettings(Guid channel, ISettingsHost settingsHost, PluginSettings settings, object decodingService,
            IPluginClientToolSet pluginClientToolSet)
        {
            // True is the flag that CompleteClient passes as false; it is the only difference
            // between the two settings dialogs.
            var viewModel = new CompleteSettingsVm(settings, settingsHost, true, channel);
            var settingsWindow = new CompleteSettingsWindow(channel) {DataContext = viewModel};
            var dialogResult = settingsWindow.ShowDialog();
            // False or null from ShowDialog counts as cancel and returns the caller's settings
            // unchanged.
            if (dialogResult != true)
                return settings;

            return viewModel.GetSettings();
        }

        public bool NeedFrameDecodingService()
        {
            return false;
        }

        public object GetChannelSpecificSettingsCopy(object channelSpecificSettings)
        {
            return channelSpecificSettings.SerializeAndDeserialize<object>();
        }

        public List<VideoAnalystZone> GetZones(object channelSpecificSettings)
        {
            return new List<VideoAnalystZone>();
        }
    }
}
