/*
 * Registers the complete face-recognition analyst as a plugin client with a localized name, a
 * fixed GUID and a settings flag. SetSettings opens a modal settings window over a
 * CompleteSettingsVm built for the channel and returns the edited settings only when the dialog is
 * confirmed. The client declares no frame decoding and no analysis zones. It copies channel
 * settings by a serialize-and-deserialize round trip. For scheduled reports it builds a settings
 * control bound to the complete analyst id.
 */
using System;
using System.Collections.Generic;
using Gardalor;
using Gardalor.GUI;
using FaceRecognition.Client.Common;
using GUISDK.Controls;
using System.Runtime.InteropServices;
using Gardalor.Analysis;
using Gardalor.ScheduledReports;
using FaceRecognition.Client.ScheduledReports;
using FaceRecognition.Settings;
using GUISDK.Helpers;
using Localization;
using UserControl = System.Windows.Controls.UserControl;

namespace FaceRecognition.Client.Configurator.Complete
{
    [PluginGUILocalizedName("Plugins.FaceRecognitionComplete.PluginName")]
    [Guid("F5F3730A-715B-402D-A660-EAAE2832A613")]
    [PluginHasSettings]
    sealed class CompleteClient : IVideoAnalystClient, IScheduledReportClient
    {
        /// <summary>
        /// The host passes in the current settings; the same object comes back unchanged on cancel,
        /// so the caller can tell that nothing was edited.
        /// </summary>
        public PluginSettings SetSettings(Guid channel, ISettingsHost settingsHost, PluginSettings settings, object decodingService, IPluginClientToolSet pluginClientToolSet)
        {
            // False is the flag that VisitorStatisticsClient sets to true; otherwise both clients
            // share the same view model and window.
            var viewModel = new CompleteSettingsVm(settings, settingsHost, false, channel);
            var settingsWindow = new CompleteSettingsWindow(channel) {DataContext = viewModel};
            var dialogResult = settingsWindow.ShowDialog();
            // ShowDialog returns a nullable bool, so both false and null (window closed without a
            // result) count as cancel.
            if (dialogResult != true)
                return settings;

            return viewModel.GetSettings();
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
            // Round-trip serialization gives the caller an object that shares no references with
            // the original, so editing the copy leaves the stored settings untouched.
            return channelSpecificSettings.SerializeAndDeserialize<object>();
        }

        public UserControl CreateReportSettingsControl(IScheduledReportSettings reportSettings, IPluginClientToolSet pluginClientToolSet)
        {
            // Report settings of another type, or null, are replaced by the face report defaults,
            // so the control always gets a usable object.
            var fr = (reportSettings as FaceRecognitionScheduledReportSettings) ?? FaceRecognitionScheduledReportSettings.GetDefaultSettings();
            var faceContext = FaceContext.Create(ClientFaceUtils.CompleteAnalystId, pluginClientToolSet, Guid.Empty);
            var capability = new FaceScheduledReportCapability();
            return new ScheduledReportSettingsControl(faceContext, fr, capability);
        }
    }
}
