/*
 * Registers the light face-recognition analyst as a plugin client with a localized name, a fixed
 * GUID and a settings flag. SetSettings shows LightSettingsWindow modally over a LightSettingsVm
 * and returns that view model's rebuilt settings only when the dialog is confirmed. It reports no
 * frame decoding and no analysis zones. It copies channel settings by a serialization round trip.
 * For scheduled reports it builds the same kind of control as the complete client, keyed by the
 * light analyst id.
 */
using System;
using Gardalor;
using GUISDK.Controls;
using System.Runtime.InteropServices;
using Gardalor.GUI;
using Gardalor.Analysis;
using Gardalor.ScheduledReports;
using GUISDK.Helpers;
using FaceRecognition.Client.Common;
using FaceRecognition.Client.ScheduledReports;
using FaceRecognition.Settings;
using Localization;
using UserControl = System.Windows.Controls.UserControl;

namespace FaceRecognition.Client.Configurator.Light
{
    [PluginGUILocalizedName("Plugins.FaceRecognitionLight.PluginName")]
    [Guid("74C3C7B3-21CC-440d-9AE4-8A041EADC240")]
    [PluginHasSettings]
    sealed class LightClient : IVideoAnalystClient, IScheduledReportClient
    {
        
        /// <summary>
        /// The window's OK handler sets DialogResult to true only when a zone is drawn, so a true
        /// result here means the zone check passed.
        /// </summary>
        public PluginSettings SetSettings(Guid channel, ISettingsHost settingsHost, PluginSettings settings, object decodingService, IPluginClientToolSet pluginClientToolSet)
        {
            var viewModel = new LightSettingsVm(settings, settingsHost, channel);
            var settingsWindow = new LightSettingsWindow(channel) {DataContext = viewModel};
            var dialogResult = settingsWindow.ShowDialog();
            // Both false and null from ShowDialog count as cancel and give back the caller's own
            // settings object.
            if (dialogResult != true)
                return settings;

            return viewModel.GetSettings();
        }

        public bool NeedFrameDecodingService() => false;

        public System.Collections.Generic.List<VideoAnalystZone> GetZones(object channelSpecificSettings)
        {
            return new System.Collections.Generic.List<VideoAnalystZone>();
        }

        /// <summary>
        /// The copy is a serialized round trip, not the same reference, so changes to it never
        /// reach the original.
        /// </summary>
        public object GetChannelSpecificSettingsCopy(object channelSpecificSettings) => channelSpecificSettings.SerializeAndDeserialize<object>();

        public UserControl CreateReportSettingsControl(IScheduledReportSettings reportSettings, IPluginClientToolSet pluginClientToolSet)
        {
            // A null or foreign report settings object falls back to the face report defaults.
            var fr = (reportSettings as FaceRecognitionScheduledReportSettings) ?? FaceRecognitionScheduledReportSettings.GetDefaultSettings();
            // The light analyst id tells the shared face context which analyst's data to use.
            var faceContext = FaceContext.Create(ClientFaceUtils.LightAnalystId, pluginClientToolSet, Guid.Empty);
            var capability = new FaceScheduledReportCapability();
            return new ScheduledReportSettingsControl(faceContext, fr, capability);
        }
    }
}
