/*
 * Turns license parameters and the enabled channel lists into rows of LicParamsItemVm for a
 * license viewer. Text rows pass a caption, a value and two empty strings. Counted rows pass a
 * caption, the licensed limit, the count of channels on the network key, and the count of all
 * matching channels. Each public method builds and returns a new list, so the methods can be
 * called in any order. The analytics method first collects rows in a dictionary keyed by analytic
 * Guid. It then drops rows for analytics the platform reports as disabled for the stored server.
 */
using Gardalor.Config;
using Localization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Configurator.TabServers.OneServerInfo
{
    class LicParamsItemsFactory
    {
        /// <summary>
        /// Only read in GetVideoAnaystLicElementsItems, where it is passed to
        /// PlatformDisabledFeatureChecker to decide which analytics rows are hidden.
        /// </summary>
        private readonly SecServer _server;
        /// <summary>
        /// This Guid is the key under which the face recognition database size row is stored, and
        /// also the key that the analytics list filters out, so both uses must keep the same value.
        /// </summary>
        private readonly Guid _faceRecognitionDatabaseSizeLicParamId = Guid.Parse("D5449234-0200-4761-B242-1E8FE7229618");

        public LicParamsItemsFactory(SecServer server)
        {
            _server = server;
        }

        /// <summary>
        /// Builds the text-only rows, each with empty strings in its two count columns: product
        /// type, an optional time limit, language and an optional client limit.
        /// </summary>
        public List<LicParamsItemVm> GetUncountedLicElementsItems(LicParams licParams)
        {
            var statItems = new List<LicParamsItemVm>();

            var systemEditionString = LicenseCheckHelper.GetSystemEditionString(LicenseCheckHelper.DetermineSystemEdition(licParams));
            var productEditionString = LicenseCheckHelper.GetProductEditionString(licParams.ProductEdition);
            // An edition string of "Ultra" or "Ultra 2019" is shown alone; any other product
            // edition gets the system edition string and a space in front of it, so a system
            // string A and a product string B read "A B".
            var resultString = productEditionString == "Ultra" || productEditionString == "Ultra 2019"
                   ? productEditionString
                   : systemEditionString + " " + productEditionString;
            var productTypeItem = new LicParamsItemVm(Strings.Configurator.LicParamsViewer.ProductType, resultString, string.Empty, string.Empty);
            statItems.Add(productTypeItem);

            // The time limit row is only added for time-limited licenses, so an unlimited license
            // shows no row rather than an empty one.
            if (licParams.IsTimeLimited)
            {
                var timeLimitValue = licParams.TimeLimitStringValue;
                var timeLimitItem = new LicParamsItemVm(Strings.Configurator.LicParamsViewer.TimeLimit, timeLimitValue, string.Empty, string.Empty);
                statItems.Add(timeLimitItem);
            }

            var productLanguage = Gardalor.Config.LicLanguageHelper.CultureToString(licParams.Language);
            var productLanguageItem = new LicParamsItemVm(Strings.Configurator.LicParamsViewer.Language, productLanguage, string.Empty, string.Empty);
            statItems.Add(productLanguageItem);

            // The client limit row is likewise added only when the license limits clients;
            // MaxClients is turned into text so it fits the four-string constructor.
            if (licParams.IsMaxClientsLimited)
            {
                var maxClients = licParams.MaxClients.ToString();
                var maxClientsItem = new LicParamsItemVm(Strings.Configurator.LicParamsViewer.MaxClients, maxClients, string.Empty, string.Empty);
                statItems.Add(maxClientsItem);
            }

            return statItems;
        }

        /// <summary>
        /// Builds Yes/No rows for optional modules. Every module except network licensing passes
        /// its Disabled flag straight through, so true gives No.
        /// </summary>
        public List<LicParamsItemVm> GetAdditionalModulesItems(LicParams licParams)
        {
            var statItems = new List<LicParamsItemVm>();

            // With the video analytics server license set, the list holds only this row and
            // returns at once, so no other module rows are shown. The flag is true here, so its
            // negation is false and the row reads Yes.
            if (licParams.VideoAnalystServerLicense == true)
            {
                var videoAnalyticsModuleItem = CreateAdditionalModuleItem(!licParams.VideoAnalystServerLicense, Strings.Configurator.LicParamsViewer.VideoAnalystServerLicense);
                statItems.Add(videoAnalyticsModuleItem);
                return statItems;
            }
            // Stays null unless the condition below sets it, and a null help text means the
            // network row carries no hint.
            string networkLicensingHintItem = null;

            // The hint is attached only when network licensing is off and the system edition is
            // neither Ultra nor Ultra2; with either edition the No row appears without a hint.
            if (licParams.NetworkLicense != true && (licParams.SystemEdition != SystemEditions.Ultra &&
                                    licParams.SystemEdition != SystemEditions.Ultra2))
            {
                networkLicensingHintItem = Strings.Configurator.LicParamsViewer.NetworkLicensingHint;
            }
            // NetworkLicense is a positive flag, unlike the Disabled flags below, so it is
            // negated: a licensed network feature gives false and reads Yes.
            var networkLicensingModuleItem = CreateAdditionalModuleItem(!licParams.NetworkLicense, Strings.Configurator.LicParamsViewer.NetworkLicensing, networkLicensingHintItem);
            statItems.Add(networkLicensingModuleItem);


            var restModuleItem = CreateAdditionalModuleItem(licParams.IsRestConfigurationDisabled, Strings.Configurator.LicParamsViewer.RestConfiguration);
            statItems.Add(restModuleItem);


            var activeDirectoryItem = CreateAdditionalModuleItem(licParams.IsActiveDirectoryAuthDisabled, Strings.Configurator.LicParamsViewer.ActiveDirectory);
            statItems.Add(activeDirectoryItem);

            var juniorAdminItem = CreateAdditionalModuleItem(licParams.IsJuniorAdminDisabled, Strings.Configurator.LicParamsViewer.JuniorAdmin);
            statItems.Add(juniorAdminItem);

            var messengerItem = CreateAdditionalModuleItem(licParams.IsMessengerDisabled, Strings.Configurator.LicParamsViewer.Messenger);
            statItems.Add(messengerItem);

            var videowallItem = CreateAdditionalModuleItem(licParams.IsVideoWallDisabled, Strings.Configurator.LicParamsViewer.Videowall);
            statItems.Add(videowallItem);

            var duplicateArchiveItem =
                CreateAdditionalModuleItem(licParams.IsDuplicateArchiveDisabled, Strings.Configurator.LicParamsViewer.DuplicateArchive);
            statItems.Add(duplicateArchiveItem);

            var archiveThinningItem =
                 CreateAdditionalModuleItem(licParams.IsArchiveThinningDisabled, Strings.Configurator.LicParamsViewer.ArchiveThinning);
            statItems.Add(archiveThinningItem);

            var monitoringItem = CreateAdditionalModuleItem(licParams.IsMonitoringDisabled, Strings.Configurator.LicParamsViewer.Monitoring);
            statItems.Add(monitoringItem);

            var priority = CreateAdditionalModuleItem(licParams.IsPriorityPtzDisabled, Strings.Configurator.LicParamsViewer.PriorityPtz);
            statItems.Add(priority);

            var alarmOnPlanItem = CreateAdditionalModuleItem(licParams.IsAlarmOnPlansDisabled, Strings.Configurator.LicParamsViewer.AlarmOnPlans);
            statItems.Add(alarmOnPlanItem);

            // The caption for this row comes from the ArchiveEpisodes string group rather than
            // LicParamsViewer, but the row is built the same way as the others.
            var achiveEpisodes = CreateAdditionalModuleItem(licParams.IsArchiveEpisodesFeatureDisabled, Localization.Strings.Configurator.ArchiveEpisodes.ArchiveEpisodesTitle);
            statItems.Add(achiveEpisodes);

            // The DORTEVIK row appears only when that integration is licensed, so it always reads Yes;
            // when not licensed no row is added rather than a No row.
            if (licParams.DortevikIntegration == true)
            {
                var dortevikIntegrationItem =
                CreateAdditionalModuleItem(!licParams.DortevikIntegration, Strings.Configurator.LicParamsViewer.DortevikIntegration, null);
                statItems.Add(dortevikIntegrationItem);
            }

            return statItems;
        }

        /// <summary>
        /// Builds the counted rows for cameras, reserved channels, registrator channels, sound, PTZ
        /// and POS terminals. Each row is filled from the license limit and from counts over the
        /// local list and the network-key list.
        /// </summary>
        public List<LicParamsItemVm> GetCountedLicElementsItems(List<SecChannel> enabledChannels, List<SecChannel> enabledChannelsForReservedServer, LicParams licParams, List<SecChannel> enabledChannelsOnNetworkKey, List<SecChannel> enabledChannelsForReservedServerOnNetworkKey)
        {
            List<LicParamsItemVm> licDecorators = new List<LicParamsItemVm>();

            // Every enabled channel counts toward the IP camera row, whatever its features, and
            // the network figure is just the size of the network-key list.
            var allChannels = enabledChannels.Count;
            var networkChannels = enabledChannelsOnNetworkKey.Count;
            var ipCameraItem = new LicParamsItemVm(Strings.Configurator.LicParamsViewer.IPCameraLicenceCount, licParams.MaxCameras, networkChannels, allChannels);
            licDecorators.Add(ipCameraItem);

            var allReservedChannels = enabledChannelsForReservedServer.Count;
            var networkReservedChannels = enabledChannelsForReservedServerOnNetworkKey.Count;
            // Reserved channels come from their own pair of lists, so they are counted separately
            // from the ordinary channels above.
            var reservedChannelsItem = new LicParamsItemVm(Strings.Configurator.LicParamsViewer.ReservedChannels, licParams.MaxReservedChannels, networkReservedChannels, allReservedChannels);
            licDecorators.Add(reservedChannelsItem);

            var allRegistratorChannels = enabledChannels.Count(a => a.IsOnlyRegistratorChannel);
            var networkRegistratorChannels = enabledChannelsOnNetworkKey.Count(a => a.IsOnlyRegistratorChannel);
            // The total shown for registrator channels is capped at the licensed amount. With a
            // limit of 4 and 6 registrator-only channels the row shows 4. With a limit of 8 and 6
            // channels it shows 6. The network count is not capped.
            var chanelForMaxRegistartor = licParams.RegistratorChannels >= allRegistratorChannels
                ? allRegistratorChannels
                : licParams.RegistratorChannels;

            var channelsWithRegistr = new LicParamsItemVm(Strings.Configurator.LicParamsViewer.RegistratorChannels, licParams.RegistratorChannels, networkRegistratorChannels,
                chanelForMaxRegistartor);
            licDecorators.Add(channelsWithRegistr);

            var allSoundChannels = enabledChannels.Count(a => a.IsSoundOn);
            var networkSoundChannels = enabledChannelsOnNetworkKey.Count(a => a.IsSoundOn);
            var soundChannelItem = new LicParamsItemVm(Strings.Configurator.LicParamsViewer.AudioUnitsCount, licParams.MaxSoundChannels, networkSoundChannels, allSoundChannels);
            licDecorators.Add(soundChannelItem);

            var allPtzChannels = enabledChannels.Count(a => a.IsPTZ);
            var networkPtzChannels = enabledChannelsOnNetworkKey.Count(a => a.IsPTZ);
            var ptzChannelItem = new LicParamsItemVm(Strings.Configurator.LicParamsViewer.PTZUnitsCount, licParams.MaxPTZChannels, networkPtzChannels, allPtzChannels);
            licDecorators.Add(ptzChannelItem);

            // A channel counts as a POS terminal channel when the event processor with this
            // identifier is attached. The same identifier string is used for both the local and
            // the network-key counts.
            var localPosCountendChannels = enabledChannels.Count(secChannel => secChannel.IsEventProcessorAttached("87054AD1-6EC0-4CD0-8DBC-FDF8D9D29B8C"));
            var networkPosCountendChannels = enabledChannelsOnNetworkKey.Count(secChannel => secChannel.IsEventProcessorAttached("87054AD1-6EC0-4CD0-8DBC-FDF8D9D29B8C"));
            licDecorators.Add(new LicParamsItemVm(Strings.Configurator.LicParamsViewer.PosTerminalChannelsCount, licParams.MaxPosTerminalChannels, networkPosCountendChannels, localPosCountendChannels));

            return licDecorators;
        }

        /// <summary>
        /// Returns the analytics rows that remain after filtering, followed by one extra row for
        /// built-in camera analytics.
        /// </summary>
        public List<LicParamsItemVm> GetVideoAnaystLicElementsItems(List<SecChannel> enabledChannels, LicParams licParams, List<SecChannel> enabledChannelsOnNetworkKey)
        {
            List<LicParamsItemVm> licDecorators = new List<LicParamsItemVm>();

            var licItems = GetAnalyticsLicenseParametrsItems(enabledChannels, licParams, enabledChannelsOnNetworkKey);

            // The Where clause keeps a row only if the platform does not report that analytic as
            // disabled for _server. The face recognition database size row is always removed here,
            // even when the license limit added it.
            var analystsItems = licItems
                .Where(licParamsItemVm =>
                {
                    var isFeatureDisabled = PlatformDisabledFeatureChecker.IsAnalyticDisabled(licParamsItemVm.Key, _server);
                    return !isFeatureDisabled && licParamsItemVm.Key != _faceRecognitionDatabaseSizeLicParamId;
                })
                .Select(licParamsItemVm => licParamsItemVm.Value);

            licDecorators.AddRange(analystsItems);

            // A channel counts toward built-in camera analytics when at least one entry in its
            // built-in analyst settings is enabled. A channel whose settings list is empty does
            // not count.
            var builInAnaliticChannels = enabledChannels.Count(secChannel =>
                ChannelDescriptionExtensions.GetCameraBuiltInAnalystsConfig(secChannel).CameraBuiltInAnalystsSettings.Any(x => x.IsAnalystEnabled));
            var builInAnaliticChannelsWithNetKey = enabledChannelsOnNetworkKey.Count(secChannel =>
                    ChannelDescriptionExtensions.GetCameraBuiltInAnalystsConfig(secChannel).CameraBuiltInAnalystsSettings.Any(x => x.IsAnalystEnabled));

            // This row is added after the filtered rows and is not checked by the disabled-feature
            // filter.
            licDecorators.Add(new LicParamsItemVm(Strings.Configurator.CameraBuiltInAnalystsTab.TabName,
                licParams.MaxCameraBuiltInAnalystChannels,
                builInAnaliticChannelsWithNetKey,
                builInAnaliticChannels));
            return licDecorators;
        }

        /// <summary>
        /// Builds one row per analytic, keyed by that analytic's Guid so the caller can filter by
        /// key. The values are set through the indexer, so a repeated key would replace the earlier
        /// row rather than throw.
        /// </summary>
        private Dictionary<Guid, LicParamsItemVm> GetAnalyticsLicenseParametrsItems(List<SecChannel> enabledChannels, LicParams licParams, List<SecChannel> enabledChannelsOnNetworkKey)
        {
            var analitycsValues = new Dictionary<Guid, LicParamsItemVm>();

            // For plugin analytics, the text passed to CreateAnalyticsLicenseItem is the same
            // identifier as the dictionary key. It is used to find channels with that analyst
            // attached.
            analitycsValues[Guid.Parse("A20F7DEA-F95E-4259-854D-85A2CC3D63D2")] = CreateAnalyticsLicenseItem("A20F7DEA-F95E-4259-854D-85A2CC3D63D2", enabledChannels, enabledChannelsOnNetworkKey, Strings.Plugins.FishEye.FishEyePluginName, licParams.MaxFishEyeChannels);

            // Interactive search, the face detector and the sound detector are counted from
            // channel flags rather than from an attached analyst identifier, so their rows are
            // built inline.
            var allInterActiveChannels = enabledChannels.Count(a => a.IsInteractiveSearchEnabled);
            var networkInterActiveSearchChannels = enabledChannelsOnNetworkKey.Count(a => a.IsInteractiveSearchEnabled);
            analitycsValues[Guid.Parse("11EA4B56-559B-4AB7-B8A7-80EB116BF56D")] = new LicParamsItemVm(Strings.Configurator.ChannelTab.InteractiveSearch, licParams.MaxInteractiveSearchChannels,
                networkInterActiveSearchChannels, allInterActiveChannels);

            var allFaceDetectoChannels = enabledChannels.Count(a => a.IsFaceDetectorEnabled);
            var networkFaceDetectoChannels = enabledChannelsOnNetworkKey.Count(a => a.IsFaceDetectorEnabled);
            analitycsValues[Guid.Parse("57EA4B56-559B-4AB7-B8A7-80EB116BF56D")] = new LicParamsItemVm(Strings.Configurator.ChannelTab.FaceDetector, licParams.MaxFaceDetectorChannels,
                networkFaceDetectoChannels, allFaceDetectoChannels);
            

            // The database size row is a text row holding the limit as a string. It is added only
            // when the license limits the database.
            if (licParams.IsFaceRecognDatabaseLimited)
            {
                analitycsValues[_faceRecognitionDatabaseSizeLicParamId] = new LicParamsItemVm(Strings.Configurator.LicParamsViewer.FaceRecognLicenses, licParams.MaxFaceRecognDatabaseSize.ToString(), string.Empty, string.Empty);
            }

            analitycsValues[Guid.Parse("74C3C7B3-21CC-440D-9AE4-8A041EADC240")] = CreateAnalyticsLicenseItem("74C3C7B3-21CC-440D-9AE4-8A041EADC240", enabledChannels, enabledChannelsOnNetworkKey, Strings.Plugins.FaceRecognitionLight.PluginName, licParams.MaxLightFaceRecognitionChannels);

            analitycsValues[Guid.Parse("F5F3730A-715B-402D-A660-EAAE2832A613")] = CreateAnalyticsLicenseItem("F5F3730A-715B-402D-A660-EAAE2832A613", enabledChannels, enabledChannelsOnNetworkKey, Strings.Plugins.FaceRecognitionComplete.PluginName, licParams.MaxCompleteFaceRecognitionChannels);

            analitycsValues[Guid.Parse("BB3B38A2-22D4-41B1-A577-32F2CF109F2B")] = CreateAnalyticsLicenseItem("BB3B38A2-22D4-41B1-A577-32F2CF109F2B", enabledChannels, enabledChannelsOnNetworkKey, Strings.Plugins.FaceRecognitionVisitorStatistics.PluginName, licParams.MaxVisitorStatisticsFaceRecognitionChannels);

            analitycsValues[Guid.Parse("B102C212-4E53-3BA0-83A3-E761274BCBA9")] = CreateAnalyticsLicenseItem("B102C212-4E53-3BA0-83A3-E761274BCBA9", enabledChannels, enabledChannelsOnNetworkKey, Strings.AutoVPRSPlugin.PluginNames.VitFullPluginName, licParams.MaxPlateRecognChannels);

            analitycsValues[Guid.Parse("5E779E1C-6AC9-4561-A004-1F4B11760B31")] = CreateAnalyticsLicenseItem("5E779E1C-6AC9-4561-A004-1F4B11760B31", enabledChannels, enabledChannelsOnNetworkKey, Strings.AutoVPRSPlugin.PluginNames.AutomarshalFullPluginName, licParams.MaxAutoMarshalChannels);

            analitycsValues[Guid.Parse("3FD6A594-8795-44F9-B1E1-8D53112E518C")] = CreateAnalyticsLicenseItem("3FD6A594-8795-44F9-B1E1-8D53112E518C", enabledChannels, enabledChannelsOnNetworkKey, Strings.Tracker.Plugins.PCCountingPluginName, licParams.MaxPeopleCntChannels);

            analitycsValues[Guid.Parse("19E81851-F745-4F71-AE70-1D4B7BC3900B")] = CreateAnalyticsLicenseItem("19E81851-F745-4F71-AE70-1D4B7BC3900B", enabledChannels, enabledChannelsOnNetworkKey, Strings.Plugins.PeopleCounting3D.Pc3DPerseePluginName, licParams.MaxPeopleCnt3DChannels);

            analitycsValues[Guid.Parse("86C4DA90-11F3-4EF6-9420-8EAEB1D565A0")] = CreateAnalyticsLicenseItem("86C4DA90-11F3-4EF6-9420-8EAEB1D565A0", enabledChannels, enabledChannelsOnNetworkKey, Strings.Tracker.Plugins.TrackerPluginName, licParams.MaxTrackingChannels);

            analitycsValues[Guid.Parse("65051ABD-6493-4078-A187-628A1E04FCEF")] = CreateAnalyticsLicenseItem("65051ABD-6493-4078-A187-628A1E04FCEF", enabledChannels, enabledChannelsOnNetworkKey, Strings.Plugins.CrowdCounter.CrowdCounterPluginName, licParams.MaxCrowdCountingChannels);

            analitycsValues[Guid.Parse("EDF48EE0-78B0-45C0-93A0-98E739996124")] = CreateAnalyticsLicenseItem("EDF48EE0-78B0-45C0-93A0-98E739996124", enabledChannels, enabledChannelsOnNetworkKey, Strings.Plugins.HeatMaps.HeatMapPluginName, licParams.MaxHeatMapChannels);

            analitycsValues[Guid.Parse("35FC4843-AE5F-4954-8C38-B899224ED576")] = CreateAnalyticsLicenseItem("35FC4843-AE5F-4954-8C38-B899224ED576", enabledChannels, enabledChannelsOnNetworkKey, Strings.Plugins.QueueCounter.QueueCounterPluginName, licParams.MaxQueueCounterChannels);

            analitycsValues[Guid.Parse("EDF48EE0-55B0-75C0-93A0-98E739AA6124")] = CreateAnalyticsLicenseItem("EDF48EE0-55B0-75C0-93A0-98E739AA6124", enabledChannels, enabledChannelsOnNetworkKey, Strings.Plugins.AbandonedObject.PluginName, licParams.MaxAbandonedObjectChannels);

            analitycsValues[Guid.Parse("F41B3543-2738-4D8B-9FCE-E2399A7E9220")] = CreateAnalyticsLicenseItem("F41B3543-2738-4D8B-9FCE-E2399A7E9220", enabledChannels, enabledChannelsOnNetworkKey, Strings.Plugins.SmokeFireDetector.PluginName, licParams.MaxFireAndSmokeChannels);

            analitycsValues[Guid.Parse("C1E048A3-362B-4902-B588-51EA50A4B497")] = CreateAnalyticsLicenseItem("C1E048A3-362B-4902-B588-51EA50A4B497", enabledChannels, enabledChannelsOnNetworkKey, Strings.Plugins.ActivityMonitoring.PluginName, licParams.MaxPersonalControlChannels);

            // Sound detection counts channels whose SoundDetectorEnable flag is set, checked in
            // both the local and the network-key lists.
            var soundDetectionChannels = enabledChannels.Count(a => a.SoundDetectorEnable);
            var netKeySoundDetectionChannels = enabledChannelsOnNetworkKey.Count(a => a.SoundDetectorEnable);
            analitycsValues[Guid.Parse("07EA4B56-559B-4AB7-B8A7-80EB116BF56D")] = new LicParamsItemVm(Strings.Configurator.ChannelTab.SoundDetector, licParams.MaxLoudSoundChannels, 
                netKeySoundDetectionChannels, soundDetectionChannels);

            analitycsValues[Guid.Parse("AC4507D5-3F91-43B2-BD43-7832E7A984AD")] = CreateAnalyticsLicenseItem("AC4507D5-3F91-43B2-BD43-7832E7A984AD", enabledChannels, enabledChannelsOnNetworkKey, Strings.Plugins.HardHatDetection.DetectorTitle, licParams.MaxHardHatDetectionChannels);

            analitycsValues[Guid.Parse("4DB4D1D7-1F67-440F-9ED2-182C78184105")] = CreateAnalyticsLicenseItem("4DB4D1D7-1F67-440F-9ED2-182C78184105", enabledChannels, enabledChannelsOnNetworkKey, Strings.Plugins.ShelfFullness.PluginName, licParams.MaxShelfFullnessDetectors);

            return analitycsValues;
        }

        /// <summary>
        /// Turns a disabled flag into the localized No or Yes text and passes the optional help
        /// text as the fifth argument. The two count columns stay empty.
        /// </summary>
        private LicParamsItemVm CreateAdditionalModuleItem(bool isFeaturesDisabled, string featureName, string helpText = null)
        {
            var featureValue = isFeaturesDisabled ? Strings.GUI.Videowall.No : Strings.GUI.Videowall.Yes;
            return new LicParamsItemVm(featureName, featureValue, string.Empty, string.Empty, helpText);
        }

        /// <summary>
        /// Counts enabled channels with the given analyst attached, once in the full list and once
        /// in the network-key list. It returns a row of the license limit, the network count and
        /// the total count, in that order.
        /// </summary>
        private LicParamsItemVm CreateAnalyticsLicenseItem(string analystId, List<SecChannel> enabledChannels, List<SecChannel> enabledChannelsOnNetworkKey, string analyticName, int optionValue)
        {
            var allAnalytics = enabledChannels.Count(a => a.IsAttachedAnalyst(analystId));
            var networkAnalytics = enabledChannelsOnNetworkKey.Count(a => a.IsAttachedAnalyst(analystId));
            return new LicParamsItemVm(analyticName, optionValue, networkAnalytics, allAnalytics);
        }

    }
}
