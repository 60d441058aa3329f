/*
 * Binds one plugin-provided analyst to a channel's analytics settings in the configuration UI.
 * Activation adds the analyst's GUID to the channel's editing list and seeds empty per-channel and
 * shared settings entries. Deactivation removes the GUID from that list. OpenSettings loads the
 * per-channel blob from the channel and the shared blob through IPluginSettings. It hands both to
 * a new plugin instance along with a settings host and a CPU frame distributor, and writes back
 * only when the plugin returns different objects. When IsVisitorsCounterPlugin holds, a second
 * fixed GUID is read on load, also receives the saved copies, and is cleared together with the
 * analyst's own key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GUISDK;
using Gardalor;
using Gardalor.Analysis;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.RealTimeFrameProviding;
using Configurator.Common;
using Configurator.TabCameras.CommonConfigLogic;
using Configurator.TabCameras.TabAnalyze.PluginLicensing;

namespace Configurator.TabCameras.TabAnalyze
{
    internal class PluginAnalyticItem : AnalyticItem
    {
        private readonly IPluginSettings _pluginSettings;
        private readonly ConfiguratorServerInfo _configuratorServerInfo;
        private readonly ICommonConfigReader _commonConfigReader;
        private readonly IFrameDecodingService _frameDecodingService;
        private readonly IRtChannelsProvider _rtChannelsProvider;
        private readonly IChannelServerProvider _channelServerProvider;
        private readonly IRemoteAnalyticsServerProvider _remoteAnalyticsServerProvider;
        private readonly IUserInteractiveService _userInteractiveService;
        private readonly IPluginClientToolSet _pluginClientToolSet;

        public PluginAnalyticItem(IPluginDefinition pluginDefinition,
            IChannelAnalyticsSettings channelAnalyticsSettings,
            ICameraStreamsSettingsEditor cameraStreamsSettingsEditor,
            IPluginSettings pluginSettings,
            IChannelServerProvider channelServerProvider,
            bool isPerspectiveRequired,
            bool isInternalMotionDetectorRequired,
            bool isSoundRequired,
            ICommonConfigReader commonConfigReader,
            IRtChannelsProvider rtChannelsProvider,
            IFrameDecodingService frameDecodingService,
            BasicCameraSettingsVm basicCameraSettingsVm,
            ConfiguratorServerInfo configuratorServerInfo,
            bool isAnalyticOnPlatformDisabled,
            TrialButtonVm trialButtonVm,
            bool isUnavailableForVideoAnalyticsServer,
            IRemoteAnalyticsServerProvider remoteAnalyticsServerProvider,
            IUserInteractiveService userInteractiveService,
            IPluginClientToolSet pluginClientToolSet)
            : base(pluginDefinition, channelAnalyticsSettings, cameraStreamsSettingsEditor, basicCameraSettingsVm, isPerspectiveRequired, isInternalMotionDetectorRequired, isSoundRequired, isAnalyticOnPlatformDisabled, trialButtonVm, isUnavailableForVideoAnalyticsServer)
        {
			_pluginSettings              = pluginSettings;
            _channelServerProvider       = channelServerProvider;
            _commonConfigReader          = commonConfigReader;
            _rtChannelsProvider          = rtChannelsProvider;
            _frameDecodingService        = frameDecodingService;
            _configuratorServerInfo      = configuratorServerInfo;
            _remoteAnalyticsServerProvider  = remoteAnalyticsServerProvider;
            _userInteractiveService      = userInteractiveService;
            Name                         = pluginDefinition.Name;
            _pluginClientToolSet         = pluginClientToolSet;
            // PluginId is the analyst GUID in the default Guid text form with its hex letters
            // upper-cased.
            PluginId                     = PluginDefinition.AnalystType.GUID.ToString().ToUpperInvariant();

            IsSettingsRequired = pluginDefinition.IsSettingsRequired;
            // The clear command is enabled only while the item is active.
            ClearSettingsCommand =
                new RelayCommand(ClearSettings, o => IsActive);
        }

        public override void OpenSettings(object obj = null)
        {
            // With no channel analytics settings there is nothing to edit, so the dialog is
            // skipped without an error.
            if (ChannelAnalyticsSettings == null)
            {
                return;
            }

            // The concrete ChannelGeneralSettings is needed for SecChannel, which is used both to
            // find the stored blob and to open the real-time channel.
            var generalSettings = ChannelAnalyticsSettings.ChannelGeneralSettings as ChannelGeneralSettings;
            if (generalSettings == null)
            {
                throw new GardalorException("expected ChannelAnalyticsSettings");
            }

            // This starts with both parts null, so if loading fails below the plugin still opens
            // with empty settings instead of the dialog being aborted.
            var curSettings = new Gardalor.PluginSettings();

            try
            {
                var storage = new ChannelSettingsStorage();
                // For the visitors counter, settings are read from the second fixed GUID instead
                // of the analyst's own, so that key decides what the dialog shows.
                var pluginGuid = IsVisitorsCounterPlugin() ? Guid.Parse("F5F3730A-715B-402D-A660-EAAE2832A613") : PluginDefinition.AnalystType.GUID;
                curSettings.channelSpecificSettings = storage.FindAndDeserializeSettingsInChannel(pluginGuid, generalSettings.SecChannel);

                var genSettingsArr = _pluginSettings.GetPluginSettings(pluginGuid);
                // GetPluginSettings returns an empty array for an absent key, and
                // AddEmptyPluginSettings can store null. Both cases leave generalSettings null.
                if (genSettingsArr != null && genSettingsArr.Length > 0)
                {
                    var ms = new MemoryStream(genSettingsArr);
                    curSettings.generalSettings = SettingsSerializer.DeserializeWithBerFormattingAndLegacyCheck<object>(ms);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex,
                   "error while trying DeSerialize plugin settings for " +
                   PluginDefinition.Name);
            }

            // A missing analyse stream type falls back to the enum's default value before it is
            // converted.
            var channelStreamType = StreamTypesExtensions.ToVideoChannelStreamType(CameraStreamsSettingsEditor.AnalyseStreamType.GetValueOrDefault());

            var settingsHost = _pluginSettings.CreateSettingsHost(ChannelAnalyticsSettings, _configuratorServerInfo, _channelServerProvider, PluginDefinition, _commonConfigReader, _remoteAnalyticsServerProvider);
            // The decoder request is tied to the settings host id and asks for CPU-decoded frames.
            var decoderRequestInfo = new FrameDecoderRequestInfo(settingsHost.Id, VideoRequiredTypes.Cpu, 1);
            decoderRequestInfo.DecodingOptions.AdditionalDecodingInfo = ChannelAnalyticsSettings.GetAdditionalDecodingInfo();

            var rtChannel = RealTimeCameraChannelCreator.CreateRtChannel(_rtChannelsProvider, generalSettings.SecChannel);
            // The distributor lives only as long as the settings dialog. The using block disposes
            // it on the early return too.
            using (IFrameDecodingAsyncDistributor distributor = _frameDecodingService.CreateCpuAsyncDistributor(rtChannel, channelStreamType, decoderRequestInfo))
            {
                settingsHost.SetAsyncDistributor(distributor);           

                var resultSettings = curSettings;
                // A type that both derives from VideoAnalyst and implements IVideoAnalystClient
                // runs both branches. The client result wins because it is assigned last. A type
                // that matches neither keeps curSettings and returns without saving.
                if (PluginDefinition.AnalystType.IsSubclassOf(typeof (VideoAnalyst)))
                {
                    resultSettings = ((VideoAnalyst) Activator.CreateInstance(PluginDefinition.AnalystType))
                        .SetSettings(ChannelAnalyticsSettings.ChannelGeneralSettings.Id, settingsHost, curSettings);
                }
                if (PluginDefinition.AnalystType.GetInterfaces().Contains(typeof (IVideoAnalystClient)))
                {
                    var plugin = (IVideoAnalystClient) Activator.CreateInstance(PluginDefinition.AnalystType);

                    // Only the client path marks the settings as opened.
                    IsSettingsWasOpen = true;
                    resultSettings = plugin.SetSettings(ChannelAnalyticsSettings.ChannelGeneralSettings.Id, settingsHost, curSettings, _frameDecodingService, _pluginClientToolSet);
                }
                // This is a reference comparison: a plugin that returns the very objects it was
                // given, e.g. curSettings itself, makes both checks true, and nothing is saved.
                var generalEqual = resultSettings.generalSettings == curSettings.generalSettings;
                if (resultSettings.channelSpecificSettings == curSettings.channelSpecificSettings && generalEqual)
                {
                    return;
                }

                try
                {
                    // The result is saved under the analyst's own GUID. For the visitors counter
                    // it is also copied under the shared GUID, because OpenSettings loads from
                    // that key.
                    SaveSettings(resultSettings, PluginDefinition.AnalystType.GUID);
                    if (IsVisitorsCounterPlugin())
                    {
                        SaveSettings(resultSettings, Guid.Parse("F5F3730A-715B-402D-A660-EAAE2832A613"));
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex,
                        "error while trying serialize plugin settings for " + PluginDefinition.Name);
                }
            }
        }

        /// <summary>
        /// Writes the per-channel part into the channel's AnalystsSettings and the general part
        /// through IPluginSettings. A null part deletes its entry instead of storing a blob. Each
        /// part gets its own MemoryStream so the two byte arrays do not mix.
        /// </summary>
        private void SaveSettings(Gardalor.PluginSettings newSettings, Guid pluginGuid)
        {
            MemoryStream ms;

            if (newSettings.channelSpecificSettings != null)
            {
                ms = new MemoryStream();
                SettingsSerializer.SerializeWithBerFormattingLegacy(ms, newSettings.channelSpecificSettings);
                if (ChannelAnalyticsSettings.AnalystsSettings.ContainsKey(pluginGuid))
                    ChannelAnalyticsSettings.AnalystsSettings[pluginGuid] = ms.ToArray();
                else
                    ChannelAnalyticsSettings.AnalystsSettings.Add(pluginGuid, ms.ToArray());
            }
            else
            {
                ChannelAnalyticsSettings.AnalystsSettings.Remove(pluginGuid);
            }

            if (newSettings.generalSettings != null)
            {
                ms = new MemoryStream();
                SettingsSerializer.SerializeWithBerFormattingLegacy(ms, newSettings.generalSettings);
                _pluginSettings.ReplacePluginSettings(pluginGuid, ms.ToArray());
            }
            else
            {
                _pluginSettings.ClearPluginSettings(pluginGuid);
            }
        }

        private void ClearSettings(object o)
        {
            // Nothing is removed unless the user confirms.
            if (!_userInteractiveService.GetUserConfirmation(Localization.Strings.Configurator.ChannelSettingsEditor.ClearSettingsDialogText))
                return;

            // Only per-channel entries are removed here. The shared settings held by
            // IPluginSettings are left as they are.
            if (IsVisitorsCounterPlugin())
            {
                ChannelAnalyticsSettings.AnalystsSettings.Remove(Guid.Parse("F5F3730A-715B-402D-A660-EAAE2832A613"));
            }
            ChannelAnalyticsSettings.AnalystsSettings.Remove(PluginDefinition.AnalystType.GUID);
            _userInteractiveService.ShowInfo(Localization.Strings.Configurator.ChannelTab.SettingsSuccessCleaned);
        }

        protected override void OnDeactivated()
        {
            // Only the editing list changes. Stored settings stay, and OnActivated never
            // overwrites an existing entry.
            ChannelAnalyticsSettings.AttachedAnalystsForEditing.Remove(PluginDefinition.AnalystType.GUID);
        }

        protected override void OnActivated()
        {
            // Without a shared settings store the item registers nothing, not even in the editing
            // list.
            if (_pluginSettings == null)
                return;
            
            var analysts = ChannelAnalyticsSettings.AttachedAnalystsForEditing;
            // Seeding happens only the first time the GUID enters the list.
            if (analysts.IndexOf(PluginDefinition.AnalystType.GUID) == -1)
            {
                analysts.Add(PluginDefinition.AnalystType.GUID);
                // A null value marks the analyst as attached with no settings yet, and existing
                // blobs are never replaced. For the visitors counter this placeholder is skipped
                // when the shared GUID already has per-channel settings, because loading reads
                // that key.
                if (!ChannelAnalyticsSettings.AnalystsSettings.ContainsKey(PluginDefinition.AnalystType.GUID))
                {
                    if (IsVisitorsCounterPlugin())
                    {
                        if (!ChannelAnalyticsSettings.AnalystsSettings.ContainsKey(Guid.Parse("F5F3730A-715B-402D-A660-EAAE2832A613")))
                        {
                            ChannelAnalyticsSettings.AnalystsSettings.Add(PluginDefinition.AnalystType.GUID, null);
                        }
                    }
                    else
                    {
                        ChannelAnalyticsSettings.AnalystsSettings.Add(PluginDefinition.AnalystType.GUID, null);
                    }
                }
            }
            // This is recomputed on every activation from the list size: one attached analyst
            // gives true, an empty list gives false.
            ChannelAnalyticsSettings.UseAnalysts = analysts.Count > 0;

            if (IsVisitorsCounterPlugin())
            {
                // GetPluginSettings returns an empty array rather than null for a missing key, so
                // both a null value and an empty array count as no entry.
                var sharedSettings = _pluginSettings.GetPluginSettings(Guid.Parse("F5F3730A-715B-402D-A660-EAAE2832A613"));
                if (sharedSettings == null || sharedSettings.Length == 0)
                {
                    _pluginSettings.AddEmptyPluginSettings(Guid.Parse("F5F3730A-715B-402D-A660-EAAE2832A613"));
                }
            }
            else
            {
                // AddEmptyPluginSettings does nothing for an existing key, so repeated activation
                // keeps stored shared settings.
                _pluginSettings.AddEmptyPluginSettings(PluginDefinition.AnalystType.GUID);
            }
        }

        private bool IsVisitorsCounterPlugin()
        {
            return PluginDefinition.AnalystType.GUID == Guid.Parse("BB3B38A2-22D4-41B1-A577-32F2CF109F2B");
        }
    }
}
