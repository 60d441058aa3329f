/*
 * Redistributes channels across servers so that each server stays within its camera limit and its
 * per-feature licence counts, and returns messages for the features that still do not fit. Balance
 * first moves surplus channels off servers that are over LicParams.MaxCameras, walking servers in
 * the order ServerNextFrom gives. FillCounters then builds per-server and system-wide counts from
 * the licence parameters and the current channels, and DoBalanceFoRule enforces each BalancingRule
 * in turn. For a server over a feature's allowance, channels using that feature are first swapped
 * one-for-one with channels on other servers, then simply moved, and every swap or move updates
 * the counts of all rules. The caller's channel lists are changed in place, and a second Balance
 * call on the same instance would throw from Dictionary.Add in InitializeCounters.
 */
using System.Collections.Generic;
using System.Linq;
using Gardalor.CameraAnalytics.Settings;
using Gardalor.Config;
using Gardalor.PlatformDependent;
using Localization;

namespace Configurator.TabApplying
{
    /// <summary>
    /// Holds the channel map and all counting state for one balancing run; each rule built in the
    /// constructor pairs a feature's channel test with its per-server count, server availability
    /// check, message and system-wide counter.
    /// </summary>
    internal class ChannelBalancer
    {
        /// <summary>
        /// Server-to-channel map from the caller, stored by reference, so every move and swap below
        /// changes the caller's lists. Every server that ServerNextFrom can return must be a key
        /// here, or the indexer throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<SecServer, List<SecChannel>> _distrib;
        /// <summary>
        /// Per-server counts, one dictionary per feature: InitializeCounters seeds each server with
        /// the matching licence parameter and IncrementNeedLicenseCount adds one per channel using
        /// the feature. The same dictionary object is handed to the matching BalancingRule, so
        /// changes made here and through the rule share one store.
        /// </summary>
        private readonly Dictionary<SecServer, int> _srvSndModules = new Dictionary<SecServer, int>();
        private readonly Dictionary<SecServer, int> _srvPtzModules = new Dictionary<SecServer, int>();
        private readonly Dictionary<SecServer, int> _srvFdModules = new Dictionary<SecServer, int>();
        private readonly Dictionary<SecServer, int> _srvIsModules = new Dictionary<SecServer, int>();
        private readonly Dictionary<SecServer, int> _srvLightFaceModules = new Dictionary<SecServer, int>();
        private readonly Dictionary<SecServer, int> _srvCompleteFaceModules = new Dictionary<SecServer, int>();
        private readonly Dictionary<SecServer, int> _srvVisitorStatisticsFaceModules = new Dictionary<SecServer, int>();
        private readonly Dictionary<SecServer, int> _srvPlateModules = new Dictionary<SecServer, int>();
        private readonly Dictionary<SecServer, int> _srvPeopleCntModules = new Dictionary<SecServer, int>();
        private readonly Dictionary<SecServer, int> _srvPeopleCnt3DModules = new Dictionary<SecServer, int>();
        private readonly Dictionary<SecServer, int> _srvHardHatDetectionModules = new Dictionary<SecServer, int>();
        private readonly Dictionary<SecServer, int> _srvShelfFullnessModules = new Dictionary<SecServer, int>();
        private readonly Dictionary<SecServer, int> _srvTrackerModules = new Dictionary<SecServer, int>();
        private readonly Dictionary<SecServer, int> _srvCrowdCountingModules = new Dictionary<SecServer, int>();
        private readonly Dictionary<SecServer, int> _srvHeatMapModules = new Dictionary<SecServer, int>();
        private readonly Dictionary<SecServer, int> _srvQueueCounterModules = new Dictionary<SecServer, int>();
        private readonly Dictionary<SecServer, int> _srvAbandondentObjectModules = new Dictionary<SecServer, int>();
        private readonly Dictionary<SecServer, int> _srvFishEyeModules = new Dictionary<SecServer, int>();
        private readonly Dictionary<SecServer, int> _srvAutomarshalModules = new Dictionary<SecServer, int>();
        private readonly Dictionary<SecServer, int> _srvActivityMonitoringModules = new Dictionary<SecServer, int>();
        private readonly Dictionary<SecServer, int> _srvSmokeFireDetectorModules = new Dictionary<SecServer, int>();
        private readonly Dictionary<SecServer, int> _srvLoudSoundModules = new Dictionary<SecServer, int>();
        private readonly Dictionary<SecServer, int> _srvCameraBuiltInAnalystModules = new Dictionary<SecServer, int>();
        private readonly Dictionary<SecServer, int> _srvPosTerminalModules = new Dictionary<SecServer, int>();
        /// <summary>
        /// Supplies the server ring order through ServerNextFrom and the licence parameters read
        /// per server in InitializeCounters.
        /// </summary>
        private readonly CommonConfig _commonConfig;
        /// <summary>
        /// System-wide counters, one per feature: MaxLicenseCount gathers every server's allowance
        /// through SumUpMaxLicenseCount, UsedLicenseCount gets one per channel using the feature,
        /// and both numbers are formatted into the rule's error message.
        /// </summary>
        private readonly LicenseCounter _soundModuleLicenseCounter = new LicenseCounter();
        private readonly LicenseCounter _ptzModuleLicenseCounter = new LicenseCounter();
        private readonly LicenseCounter _faceDetectionModuleLicenseCounter = new LicenseCounter();
        private readonly LicenseCounter _interactiveSearchModuleLicenseCounter = new LicenseCounter();
        private readonly LicenseCounter _lightFaceRecognitionModuleLicenseCounter = new LicenseCounter();
        private readonly LicenseCounter _completeFaceRecognitionModuleLicenseCounter = new LicenseCounter();
        private readonly LicenseCounter _visitorStatisticsFaceRecognitionModuleLicenseCounter = new LicenseCounter();
        private readonly LicenseCounter _plateRecognitionVitModuleLicenseCounter = new LicenseCounter();
        private readonly LicenseCounter _peopleCountingModuleLicenseCounter = new LicenseCounter();
        private readonly LicenseCounter _peopleCounting3DModuleLicenseCounter = new LicenseCounter();
        private readonly LicenseCounter _hardHatDetectionModuleLicenseCounter = new LicenseCounter();
        private readonly LicenseCounter _shelfFullnessModuleLicenseCounter = new LicenseCounter();
        private readonly LicenseCounter _trackerModuleLicenseCounter = new LicenseCounter();
        private readonly LicenseCounter _crowdCountingModuleLicenseCounter = new LicenseCounter();
        private readonly LicenseCounter _heatMapModuleLicenseCounter = new LicenseCounter();
        private readonly LicenseCounter _queueCounterModuleLicenseCounter = new LicenseCounter();
        private readonly LicenseCounter _abandonedObjectModuleLicenseCounter = new LicenseCounter();
        private readonly LicenseCounter _fishEyeModuleLicenseCounter = new LicenseCounter();
        private readonly LicenseCounter _plateRecognitionAutomarshalModuleLicenseCounter = new LicenseCounter();
        private readonly LicenseCounter _activityMonitoringModuleLicenseCounter = new LicenseCounter();
        private readonly LicenseCounter _smokeFireDetectionModuleLicenseCounter = new LicenseCounter();
        private readonly LicenseCounter _loudSoundModuleLicenseCounter = new LicenseCounter();
        private readonly LicenseCounter _cameraBuiltInAnalystModuleLicenseCounter = new LicenseCounter();
        private readonly LicenseCounter _posTerminalModuleLicenseCounter = new LicenseCounter();
        /// <summary>
        /// Rules in the order Balance enforces them; swaps and moves made for one rule change the
        /// map that the next rule sees, so reordering the list can change the outcome.
        /// </summary>
        private readonly List<BalancingRule> _rules;

        /// <summary>
        /// Only stores its arguments and builds the rules; no counting happens until Balance runs.
        /// </summary>
        public ChannelBalancer(Dictionary<SecServer, List<SecChannel>> distrib, CommonConfig commonConfig)
        {
            _distrib = distrib;
            _commonConfig = commonConfig;
            // Each rule receives, in order: which channels use the feature, which licence field
            // limits it, the per-server count dictionary, whether the feature is available on a
            // given server (PlatformDisabledFeatureChecker, or always true for PTZ and camera
            // built-in analysts), the message format and the system-wide counter. The IsSoundOn
            // and IsTransmitSoundOn rules share one dictionary and one counter. The identifier
            // strings given to IsAttachedAnalyst here must match those in
            // IncrementNeedLicenseCount.
            _rules = new List<BalancingRule>
            {
                new BalancingRule(
                    ch => ch.IsSoundOn,
                    lic => lic.MaxSoundChannels,
                    _srvSndModules,
                    secServer => !PlatformDisabledFeatureChecker.IsFeatureDisabled(
                        PlatformInfo.PlatformDisabledFeatures.DisableSounds, secServer),
                    Strings.Configurator.ChannelBalancer.SoundModuleLicenceExceeded, _soundModuleLicenseCounter),

                new BalancingRule(
                    ch => ch.IsTransmitSoundOn,
                    lic => lic.MaxSoundChannels,
                    _srvSndModules,
                    secServer => !PlatformDisabledFeatureChecker.IsFeatureDisabled(
                        PlatformInfo.PlatformDisabledFeatures.DisableSounds, secServer),
                    Strings.Configurator.ChannelBalancer.SoundModuleLicenceExceeded, _soundModuleLicenseCounter),

                new BalancingRule(
                    ch => ch.IsPTZ,
                    lic => lic.MaxPTZChannels,
                    _srvPtzModules,
                    secServer => true,
                    Strings.Configurator.ChannelBalancer.PtzModuleLicenceExceeded, _ptzModuleLicenseCounter),

                new BalancingRule(
                    ch => ch.IsFaceDetectorEnabled,
                    lic => lic.MaxFaceDetectorChannels,
                    _srvFdModules,
                    secServer => !PlatformDisabledFeatureChecker.IsFeatureDisabled(
                        PlatformInfo.PlatformDisabledFeatures.DisableFaceDetector, secServer),
                    Strings.Configurator.ChannelBalancer.FaceDetectionModuleLicenceExceeded, _faceDetectionModuleLicenseCounter),

                new BalancingRule(
                    ch => ch.IsInteractiveSearchEnabled,
                    lic => lic.MaxInteractiveSearchChannels,
                    _srvIsModules,
                    secServer => !PlatformDisabledFeatureChecker.IsFeatureDisabled(
                        PlatformInfo.PlatformDisabledFeatures.DisableInteractiveSearch, secServer),
                    Strings.Configurator.ChannelBalancer.InteractiveSearchModuleLicenceExceeded, _interactiveSearchModuleLicenseCounter),

                new BalancingRule(
                    ch => ch.IsAttachedAnalyst("B102C212-4E53-3BA0-83A3-E761274BCBA9"),
                    lic => lic.MaxPlateRecognChannels,
                    _srvPlateModules,
                    secServer => !PlatformDisabledFeatureChecker.IsFeatureDisabled(
                        PlatformInfo.PlatformDisabledFeatures.DisablePlateRecognitionVit, secServer),
                    Strings.Configurator.ChannelBalancer.PlateRecognitionVitModuleLicenceExceeded, _plateRecognitionVitModuleLicenseCounter),

                new BalancingRule(
                    ch => ch.IsAttachedAnalyst("86C4DA90-11F3-4EF6-9420-8EAEB1D565A0"),
                    lic => lic.MaxTrackingChannels,
                    _srvTrackerModules,
                    secServer => !PlatformDisabledFeatureChecker.IsFeatureDisabled(
                        PlatformInfo.PlatformDisabledFeatures.DisableTracker, secServer),
                    Strings.Configurator.ChannelBalancer.TrackingModuleLicenceExceeded, _trackerModuleLicenseCounter),

                new BalancingRule(
                    ch => ch.IsAttachedAnalyst("3FD6A594-8795-44F9-B1E1-8D53112E518C"),
                    lic => lic.MaxPeopleCntChannels,
                    _srvPeopleCntModules,
                    secServer => !PlatformDisabledFeatureChecker.IsFeatureDisabled(
                        PlatformInfo.PlatformDisabledFeatures.DisablePeopleCounting, secServer),
                    Strings.Configurator.ChannelBalancer.PeopleCounterModuleLicenceExceeded, _peopleCountingModuleLicenseCounter),

                new BalancingRule(
                    ch => ch.IsAttachedAnalyst("65051ABD-6493-4078-A187-628A1E04FCEF"),
                    lic => lic.MaxCrowdCountingChannels,
                    _srvCrowdCountingModules,
                    secServer => !PlatformDisabledFeatureChecker.IsFeatureDisabled(
                        PlatformInfo.PlatformDisabledFeatures.DisableCrowdCounting, secServer),
                    Strings.Configurator.ChannelBalancer.CrowdCounterModuleLicenceExceeded, _crowdCountingModuleLicenseCounter),

                new BalancingRule(
                    ch => ch.IsAttachedAnalyst("EDF48EE0-78B0-45C0-93A0-98E739996124"),
                    lic => lic.MaxHeatMapChannels,
                    _srvHeatMapModules,
                    secServer => !PlatformDisabledFeatureChecker.IsFeatureDisabled(
                        PlatformInfo.PlatformDisabledFeatures.DisableHeatMap, secServer),
                    Strings.Configurator.ChannelBalancer.HeatMapModuleLicenceExceeded, _heatMapModuleLicenseCounter),

                new BalancingRule(
                    ch => ch.IsAttachedAnalyst("35FC4843-AE5F-4954-8C38-B899224ED576"),
                    lic => lic.MaxQueueCounterChannels,
                    _srvQueueCounterModules,
                    secServer => !PlatformDisabledFeatureChecker.IsFeatureDisabled(
                        PlatformInfo.PlatformDisabledFeatures.DisableQueueCounter, secServer),
                    Strings.Configurator.ChannelBalancer.QueueCounterModuleLicenceExceeded, _queueCounterModuleLicenseCounter),

                new BalancingRule(
                    ch => ch.IsAttachedAnalyst("EDF48EE0-55B0-75C0-93A0-98E739AA6124"),
                    lic => lic.MaxAbandonedObjectChannels,
                    _srvAbandondentObjectModules,
                    secServer => !PlatformDisabledFeatureChecker.IsFeatureDisabled(
                        PlatformInfo.PlatformDisabledFeatures.DisableAbandonedObjects, secServer),
                    Strings.Configurator.ChannelBalancer.AbandonedObjectModuleLicenceExceeded, _abandonedObjectModuleLicenseCounter),

                new BalancingRule(
                    ch => ch.IsAttachedAnalyst("A20F7DEA-F95E-4259-854D-85A2CC3D63D2"),
                    lic => lic.MaxFishEyeChannels,
                    _srvFishEyeModules,
                    secServer => !PlatformDisabledFeatureChecker.IsFeatureDisabled(
                        PlatformInfo.PlatformDisabledFeatures.DisableFishEyeLens, secServer),
                    Strings.Configurator.ChannelBalancer.FishEyeModuleLicenceExceeded, _fishEyeModuleLicenseCounter),

                new BalancingRule(
                    ch => ch.IsAttachedAnalyst("5E779E1C-6AC9-4561-A004-1F4B11760B31"),
                    lic => lic.MaxAutoMarshalChannels,
                    _srvAutomarshalModules,
                    secServer => !PlatformDisabledFeatureChecker.IsFeatureDisabled(
                        PlatformInfo.PlatformDisabledFeatures.DisablePlateRecognitionAutoMarshal, secServer),
                    Strings.Configurator.ChannelBalancer.PlateRecognitionAutoMarshalModuleLicenceExceeded, _plateRecognitionAutomarshalModuleLicenseCounter),
                
                new BalancingRule(
                    ch => ch.IsAttachedAnalyst("C1E048A3-362B-4902-B588-51EA50A4B497"),
                    lic => lic.MaxPersonalControlChannels,
                    _srvActivityMonitoringModules,
                    secServer => !PlatformDisabledFeatureChecker.IsFeatureDisabled(
                        PlatformInfo.PlatformDisabledFeatures.DisableActivityMonitoring, secServer),
                    Strings.Configurator.ChannelBalancer.ActivityMonitoringModuleLicenceExceeded, _activityMonitoringModuleLicenseCounter),

                new BalancingRule(
                    ch => ch.IsAttachedAnalyst("F41B3543-2738-4D8B-9FCE-E2399A7E9220"),
                    lic => lic.MaxFireAndSmokeChannels,
                    _srvSmokeFireDetectorModules,
                    secServer => !PlatformDisabledFeatureChecker.IsFeatureDisabled(
                        PlatformInfo.PlatformDisabledFeatures.DisableSmokeFireDetector, secServer),
                    Strings.Configurator.ChannelBalancer.SmokeFireDetectionModuleLicenceExceeded, _smokeFireDetectionModuleLicenseCounter),

                 new BalancingRule(
                   ch => ch.SoundDetectorEnable,
                    lic => lic.MaxLoudSoundChannels,
                    _srvLoudSoundModules,
                    secServer => !PlatformDisabledFeatureChecker.IsFeatureDisabled(
                        PlatformInfo.PlatformDisabledFeatures.DisableSounds, secServer),
                    Strings.Configurator.ChannelBalancer.SoundDetectionModuleLicenceExceeded, _loudSoundModuleLicenseCounter),

                new BalancingRule(
                    ch => ch.IsAttachedAnalyst("19E81851-F745-4F71-AE70-1D4B7BC3900B"),
                    lic => lic.MaxPeopleCnt3DChannels,
                    _srvPeopleCnt3DModules,
                    secServer => !PlatformDisabledFeatureChecker.IsFeatureDisabled(
                        PlatformInfo.PlatformDisabledFeatures.DisablePeopleCounter3D, secServer),
                    Strings.Configurator.ChannelBalancer.PeopleCounter3DModuleLicenceExceeded, _peopleCounting3DModuleLicenseCounter),
                
                new BalancingRule(
                    ch => ch.IsAttachedAnalyst("AC4507D5-3F91-43B2-BD43-7832E7A984AD"),
                    lic => lic.MaxHardHatDetectionChannels,
                    _srvHardHatDetectionModules,
                    secServer => !PlatformDisabledFeatureChecker.IsFeatureDisabled(
                        PlatformInfo.PlatformDisabledFeatures.DisableHardHatDetection, secServer),
                    Strings.Configurator.ChannelBalancer.HardHatDetectionModuleLicenceExceeded, _hardHatDetectionModuleLicenseCounter),

                new BalancingRule(
                    ch => ch.IsAttachedAnalyst("4DB4D1D7-1F67-440F-9ED2-182C78184105"),
                    lic => lic.MaxShelfFullnessDetectors,
                    _srvShelfFullnessModules,
                    secServer => !PlatformDisabledFeatureChecker.IsFeatureDisabled(
                        PlatformInfo.PlatformDisabledFeatures.DisableShelfFullness, secServer),
                    Strings.Configurator.ChannelBalancer.ShelfFullnessModuleLicenceExceeded, _shelfFullnessModuleLicenseCounter),

                new BalancingRule(
                    ch => ch.IsAttachedAnalyst("74C3C7B3-21CC-440D-9AE4-8A041EADC240"),
                    lic => lic.MaxLightFaceRecognitionChannels,
                    _srvLightFaceModules,
                    secServer => !PlatformDisabledFeatureChecker.IsFeatureDisabled(
                        PlatformInfo.PlatformDisabledFeatures.DisableLightFaceRecognition, secServer),
                    Strings.Configurator.ChannelBalancer.LightFaceRecognitionModuleLicenceExceeded, _lightFaceRecognitionModuleLicenseCounter),

                new BalancingRule(
                    ch => ch.IsAttachedAnalyst("F5F3730A-715B-402D-A660-EAAE2832A613"),
                    lic => lic.MaxCompleteFaceRecognitionChannels,
                    _srvCompleteFaceModules,
                    secServer => !PlatformDisabledFeatureChecker.IsFeatureDisabled(
                        PlatformInfo.PlatformDisabledFeatures.DisableCompleteFaceRecognition, secServer),
                    Strings.Configurator.ChannelBalancer.CompleteFaceRecognitionModuleLicenceExceeded, _completeFaceRecognitionModuleLicenseCounter),

                new BalancingRule(
                    ch => ch.IsAttachedAnalyst("BB3B38A2-22D4-41B1-A577-32F2CF109F2B"),
                    lic => lic.MaxVisitorStatisticsFaceRecognitionChannels,
                    _srvVisitorStatisticsFaceModules,
                    secServer => !PlatformDisabledFeatureChecker.IsFeatureDisabled(
                        PlatformInfo.PlatformDisabledFeatures.DisableVisitorStatisticsFaceRecognition, secServer),
                    Strings.Configurator.ChannelBalancer.VisitorStatisticsFaceRecognitionModuleLicenceExceeded, _visitorStatisticsFaceRecognitionModuleLicenseCounter),

                new BalancingRule(
                    ch => ch.GetChannelCameraAnalystSettings().CameraBuiltInAnalystsSettings.Any(analyst => analyst.IsAnalystEnabled),
                    lic => lic.MaxCameraBuiltInAnalystChannels,
                    _srvCameraBuiltInAnalystModules,
                    secServer => true,
                    Strings.Configurator.ChannelBalancer.CameraBuiltInAnalystModuleLicenceExceeded, _cameraBuiltInAnalystModuleLicenseCounter),

                new BalancingRule(
                    ch => ch.IsEventProcessorAttached("87054AD1-6EC0-4CD0-8DBC-FDF8D9D29B8C"),
                    lic => lic.MaxPosTerminalChannels,
                    _srvPosTerminalModules,
                    secServer => !PlatformDisabledFeatureChecker.IsFeatureDisabled(
                        PlatformInfo.PlatformDisabledFeatures.DisablePosTerminal, secServer),
                    Strings.Configurator.ChannelBalancer.PosTerminalModuleLicenceExceeded, _posTerminalModuleLicenseCounter)
            };
        }

        /// <summary>
        /// Runs the whole balancing and returns at most one message per rule; an empty list means
        /// every rule fitted. The camera-count pass must come before FillCounters, because the
        /// counts are taken from the map as it stands after that pass.
        /// </summary>
        public List<string> Balance()
        {
            // First pass: bring each server's channel count down to its MaxCameras by handing its
            // last channels to other servers that still have room.
            foreach (SecServer srv in _distrib.Keys)
            {
                // curSrv keeps its value across iterations, so consecutive surplus channels go
                // round-robin to the following servers instead of all landing on the first one
                // with room.
                SecServer curSrv = srv;
                // Records whether any channel left srv during the current lap of the ring; a full
                // lap without a move ends the loop and leaves srv over its limit rather than
                // spinning forever.
                bool isMovedInRound = false;
                // Example: srv allows 2 and holds 4, and the ring is srv, A (max 3, holds 3), B
                // (max 5, holds 1). A is full, so the last channel goes to B; the lap back to srv
                // resets the flag, A is skipped again and the next last channel goes to B, leaving
                // srv at 2 and B at 3.
                while (_distrib[srv].Count > srv.LicParams.MaxCameras)
                {
                    // Always the current last channel; if it could not be placed on curSrv, the
                    // same channel is offered to the next server.
                    SecChannel ch = _distrib[srv][_distrib[srv].Count - 1];
                    curSrv = _commonConfig.ServerNextFrom(curSrv);
                    // Reaching the starting server again means one lap of the ring is complete.
                    if (curSrv == srv)
                    {
                        if (!isMovedInRound)
                            break;
                        isMovedInRound = false;
                        continue;
                    }
                    // Target is already at or over its own MaxCameras; try the next server with
                    // the same channel.
                    if (_distrib[curSrv].Count >= curSrv.LicParams.MaxCameras) 
                        continue;
                    // Remove before Add keeps the channel in exactly one server's list.
                    _distrib[srv].Remove(ch);
                    _distrib[curSrv].Add(ch);
                    isMovedInRound = true;
                }
            }

            // Counts must be gathered after the camera-count pass and before any rule runs, since
            // DoBalanceFoRule starts from them.
            FillCounters();

            var errors = new List<string>();

            foreach (BalancingRule rule in _rules)
            {
                // Null means the rule fitted on every server.
                string error = DoBalanceFoRule(rule);
                if (error != null)
                    errors.Add(error);
            }

            return errors;
        }

        /// <summary>
        /// Builds all counting state from the current map, server by server: the per-server
        /// dictionaries are seeded, the system-wide allowances summed, then each channel on the
        /// server is counted.
        /// </summary>
        private void FillCounters()
        {
            foreach (SecServer srv in _distrib.Keys)
            {
                // Must run before IncrementNeedLicenseCount for the same server, because that
                // method increments entries that only exist after these Add calls.
                InitializeCounters(srv);

                SumUpMaxLicenseCount(srv);

                foreach (SecChannel chDef in _distrib[srv])
                    IncrementNeedLicenseCount(chDef, srv);
            }
        }
        
        /// <summary>
        /// Adds this server's allowance for each rule to the rule's system-wide maximum, so after
        /// FillCounters that maximum is a sum over all servers; the two sound rules hold the same
        /// counter, so each of them adds to it.
        /// </summary>
        private void SumUpMaxLicenseCount(SecServer server)
        {
            foreach (var rule in _rules)
                rule.TotalSystemLicenseCounter.MaxLicenseCount += rule.GetAllowedFeatureCount(server);
        }
        
        /// <summary>
        /// For each feature the channel uses, adds one to the server's dictionary entry and one to
        /// the system-wide used count; a channel with several features is counted once for each.
        /// These tests repeat the rule predicates from the constructor and must stay in step with
        /// them.
        /// </summary>
        private void IncrementNeedLicenseCount(SecChannel chDef, SecServer server)
        {
            // Either sound flag counts the channel once toward the shared sound counts, even when
            // both are set.
            if (chDef.IsSoundOn || chDef.IsTransmitSoundOn)
            {
                _srvSndModules[server]++;
                _soundModuleLicenseCounter.UsedLicenseCount++;
            }

            if (chDef.IsPTZ)
            {
                _srvPtzModules[server]++;
                _ptzModuleLicenseCounter.UsedLicenseCount++;
            }

            if (chDef.IsFaceDetectorEnabled)
            {
                _srvFdModules[server]++;
                _faceDetectionModuleLicenseCounter.UsedLicenseCount++;
            }

            if (chDef.IsInteractiveSearchEnabled)
            {
                _srvIsModules[server]++;
                _interactiveSearchModuleLicenseCounter.UsedLicenseCount++;
            }

            if (chDef.IsAttachedAnalyst("74C3C7B3-21CC-440D-9AE4-8A041EADC240"))
            {
                _srvLightFaceModules[server]++;
                _lightFaceRecognitionModuleLicenseCounter.UsedLicenseCount++;
            }

            if (chDef.IsAttachedAnalyst("F5F3730A-715B-402D-A660-EAAE2832A613"))
            {
                _srvCompleteFaceModules[server]++;
                _completeFaceRecognitionModuleLicenseCounter.UsedLicenseCount++;
            }

            if (chDef.IsAttachedAnalyst("BB3B38A2-22D4-41B1-A577-32F2CF109F2B"))
            {
                _srvVisitorStatisticsFaceModules[server]++;
                _visitorStatisticsFaceRecognitionModuleLicenseCounter.UsedLicenseCount++;
            }

            if (chDef.IsAttachedAnalyst("B102C212-4E53-3BA0-83A3-E761274BCBA9"))
            {
                _srvPlateModules[server]++;
                _plateRecognitionVitModuleLicenseCounter.UsedLicenseCount++;
            }

            if (chDef.IsAttachedAnalyst("86C4DA90-11F3-4EF6-9420-8EAEB1D565A0"))
            {
                _srvTrackerModules[server]++;
                _trackerModuleLicenseCounter.UsedLicenseCount++;
            }

            if (chDef.IsAttachedAnalyst("3FD6A594-8795-44F9-B1E1-8D53112E518C"))
            {
                _srvPeopleCntModules[server]++;
                _peopleCountingModuleLicenseCounter.UsedLicenseCount++;
            }

            if (chDef.IsAttachedAnalyst("65051ABD-6493-4078-A187-628A1E04FCEF"))
            {
                _srvCrowdCountingModules[server]++;
                _crowdCountingModuleLicenseCounter.UsedLicenseCount++;
            }

            if (chDef.IsAttachedAnalyst("EDF48EE0-78B0-45C0-93A0-98E739996124"))
            {
                _srvHeatMapModules[server]++;
                _heatMapModuleLicenseCounter.UsedLicenseCount++;
            }

            if (chDef.IsAttachedAnalyst("35FC4843-AE5F-4954-8C38-B899224ED576"))
            {
                _srvQueueCounterModules[server]++;
                _queueCounterModuleLicenseCounter.UsedLicenseCount++;
            }

            if (chDef.IsAttachedAnalyst("EDF48EE0-55B0-75C0-93A0-98E739AA6124"))
            {
                _srvAbandondentObjectModules[server]++;
                _abandonedObjectModuleLicenseCounter.UsedLicenseCount++;
            }

            if (chDef.IsAttachedAnalyst("A20F7DEA-F95E-4259-854D-85A2CC3D63D2"))
            {
                _srvFishEyeModules[server]++;
                _fishEyeModuleLicenseCounter.UsedLicenseCount++;
            }
            
            if (chDef.IsAttachedAnalyst("5E779E1C-6AC9-4561-A004-1F4B11760B31"))
            {
                _srvAutomarshalModules[server]++;
                _plateRecognitionAutomarshalModuleLicenseCounter.UsedLicenseCount++;
            }

            if (chDef.IsAttachedAnalyst("C1E048A3-362B-4902-B588-51EA50A4B497"))
            {
                _srvActivityMonitoringModules[server]++;
                _activityMonitoringModuleLicenseCounter.UsedLicenseCount++;
            }
            
            if (chDef.IsAttachedAnalyst("F41B3543-2738-4D8B-9FCE-E2399A7E9220"))
            {
                _srvSmokeFireDetectorModules[server]++;
                _smokeFireDetectionModuleLicenseCounter.UsedLicenseCount++;
            }
            
            // Loud-sound use comes from a channel property rather than an attached analyst.
            if (chDef.SoundDetectorEnable)
            {
                _srvLoudSoundModules[server]++;
                _loudSoundModuleLicenseCounter.UsedLicenseCount++;
            }

            if (chDef.IsAttachedAnalyst("19E81851-F745-4F71-AE70-1D4B7BC3900B"))
            {
                _srvPeopleCnt3DModules[server]++;
                _peopleCounting3DModuleLicenseCounter.UsedLicenseCount++;
            }

            if (chDef.IsAttachedAnalyst("AC4507D5-3F91-43B2-BD43-7832E7A984AD"))
            {
                _srvHardHatDetectionModules[server]++;
                _hardHatDetectionModuleLicenseCounter.UsedLicenseCount++;
            }

            if (chDef.IsAttachedAnalyst("4DB4D1D7-1F67-440F-9ED2-182C78184105"))
            {
                _srvShelfFullnessModules[server]++;
                _shelfFullnessModuleLicenseCounter.UsedLicenseCount++;
            }

            // Counts the channel once if at least one camera built-in analyst is enabled, however
            // many are.
            if (chDef.GetChannelCameraAnalystSettings().CameraBuiltInAnalystsSettings.Any(analyst => analyst.IsAnalystEnabled))
            {
                _srvCameraBuiltInAnalystModules[server]++;
                _cameraBuiltInAnalystModuleLicenseCounter.UsedLicenseCount++;
            }

            // This feature is detected through an attached event processor rather than an attached
            // analyst.
            if (chDef.IsEventProcessorAttached("87054AD1-6EC0-4CD0-8DBC-FDF8D9D29B8C"))
            {
                _srvPosTerminalModules[server]++;
                _posTerminalModuleLicenseCounter.UsedLicenseCount++;
            }
                
        }
        
        /// <summary>
        /// Seeds every per-server dictionary with the server's value for that feature, taken from
        /// LicenseCheckHelper.GetUsedLicParams for the server's Id.
        /// </summary>
        private void InitializeCounters(SecServer server)
        {
            LicParams licParams = LicenseCheckHelper.GetUsedLicParams(_commonConfig, server.Id);
    
            // Dictionary.Add throws ArgumentException if the server is already present, so these
            // calls only succeed on the first FillCounters of an instance.
            _srvSndModules.Add(server, licParams.MaxSoundChannels);
            _srvPtzModules.Add(server, licParams.MaxPTZChannels);
            _srvFdModules.Add(server, licParams.MaxFaceDetectorChannels);
            _srvIsModules.Add(server, licParams.MaxInteractiveSearchChannels);
            _srvPlateModules.Add(server, licParams.MaxPlateRecognChannels);
            _srvPeopleCntModules.Add(server, licParams.MaxPeopleCntChannels);
            _srvTrackerModules.Add(server, licParams.MaxTrackingChannels);
            _srvCrowdCountingModules.Add(server, licParams.MaxCrowdCountingChannels);
            _srvHeatMapModules.Add(server, licParams.MaxHeatMapChannels);
            _srvQueueCounterModules.Add(server, licParams.MaxQueueCounterChannels);
            _srvAbandondentObjectModules.Add(server, licParams.MaxAbandonedObjectChannels);
            _srvFishEyeModules.Add(server, licParams.MaxFishEyeChannels);
            _srvAutomarshalModules.Add(server, licParams.MaxAutoMarshalChannels);
            _srvActivityMonitoringModules.Add(server, licParams.MaxPersonalControlChannels);
            _srvSmokeFireDetectorModules.Add(server, licParams.MaxFireAndSmokeChannels);
            _srvLoudSoundModules.Add(server, licParams.MaxLoudSoundChannels);
            _srvPeopleCnt3DModules.Add(server, licParams.MaxPeopleCnt3DChannels);
            _srvHardHatDetectionModules.Add(server, licParams.MaxHardHatDetectionChannels);
            _srvShelfFullnessModules.Add(server, licParams.MaxShelfFullnessDetectors);
            _srvLightFaceModules.Add(server, licParams.MaxLightFaceRecognitionChannels);
            _srvCompleteFaceModules.Add(server, licParams.MaxCompleteFaceRecognitionChannels);
            _srvVisitorStatisticsFaceModules.Add(server, licParams.MaxVisitorStatisticsFaceRecognitionChannels);
            _srvCameraBuiltInAnalystModules.Add(server, licParams.MaxCameraBuiltInAnalystChannels);
            _srvPosTerminalModules.Add(server, licParams.MaxPosTerminalChannels);
        }

        /// <summary>
        /// Enforces one rule on every server and returns the formatted message at the first server
        /// whose surplus cannot be cleared, or null when all servers fit; once a message is
        /// returned, later servers are not processed for this rule.
        /// </summary>
        private string DoBalanceFoRule(BalancingRule rule)
        {
            foreach (SecServer srv in _distrib.Keys)
            {
                // Surplus on this server. Example: a count of 5 with 3 allowed gives 2 channels to
                // swap or move away; zero or less needs nothing.
                int toChangeCount = rule.UsedLicenseCount[srv] - rule.GetAllowedFeatureCount(srv);
                if (toChangeCount <= 0) continue;

                // Snapshot of the channels using the feature; the swap and move helpers remove
                // from _distrib[srv], which would break a foreach running over that list directly.
                List<SecChannel> channels = new List<SecChannel>();
                foreach (SecChannel ch in _distrib[srv])
                {
                    if (rule.IsFunctionOnChannelEnabled(ch))
                        channels.Add(ch);
                }

                // Collects channels that a swap has already sent to another server, so the move
                // phase does not try them again.
                List<SecChannel> unchangeableChannels = new List<SecChannel>();
                foreach (SecChannel ch in channels)
                {
                    // Swaps are tried first because they leave both servers' channel counts
                    // unchanged.
                    if (TryExchangeChannel(ch, srv))
                    {
                        toChangeCount--;
                        // Once the surplus is cleared, stop; the last swapped channel need not be
                        // recorded because no move phase follows.
                        if (toChangeCount == 0)
                            break;
                        unchangeableChannels.Add(ch);
                        continue;
                    }
                }

                // Example: surplus 2 and channels X, Y, Z; X swaps (surplus 1), Y and Z find no
                // partner, so the move phase tries Y and then Z and stops once one of them moves.
                if (toChangeCount > 0)
                {
                    foreach (SecChannel ch in unchangeableChannels)
                        channels.Remove(ch);
                    // Moves are tried only for channels still on srv, in their original order.
                    foreach (SecChannel ch in channels)
                    {
                        if (TryMoveChannel(ch, srv))
                        {
                            toChangeCount--;
                            if (toChangeCount == 0)
                                break;
                        }
                    }
                }

                if (toChangeCount > 0)
                {
                    // Formatted with the system-wide totals (all servers' allowances, then all
                    // channels using the feature), not with the figures for srv.
                    return string.Format(rule.ErrorMessage, rule.TotalSystemLicenseCounter.MaxLicenseCount,
                        rule.TotalSystemLicenseCounter.UsedLicenseCount);
                }
            }

            return null;
        }

        /// <summary>
        /// Looks on every other server, in ring order starting after srv, for a channel that can
        /// trade places with ch1 without any rule forbidding it and with at least one rule finding
        /// the trade useful. It performs the first such swap and returns true, or returns false
        /// after a full lap.
        /// </summary>
        private bool TryExchangeChannel(SecChannel ch1, SecServer srv)
        {
            SecServer curSrv = _commonConfig.ServerNextFrom(srv);

            // Relies on the ServerNextFrom ring leading back to srv; otherwise this loop would not
            // end.
            while (curSrv != srv)
            {
                foreach (SecChannel ch2 in _distrib[curSrv])
                {
                    bool isSuccess = true;
                    bool isShouldChange = false;
                    // Every rule must allow ch1 on curSrv and ch2 on srv; a single forbidding rule
                    // rejects the pair and stops checking the remaining rules.
                    foreach (BalancingRule rule in _rules)
                    {
                        if (rule.IsChangeForbidden(ch1, ch2, curSrv) || rule.IsChangeForbidden(ch2, ch1, srv))
                        {
                            isSuccess = false;
                            break;
                        }

                        // One rule reporting the swap as useful for srv is enough.
                        if (rule.ShouldChange(ch1, ch2, srv))
                            isShouldChange = true;
                    }

                    if (isSuccess && isShouldChange)
                    {
                        // Each channel is removed from its old list and appended to the new one,
                        // so both servers keep their channel counts.
                        _distrib[srv].Remove(ch1);
                        _distrib[srv].Add(ch2);
                        _distrib[curSrv].Remove(ch2);
                        _distrib[curSrv].Add(ch1);

                        // Every rule updates its counts, not only the one being enforced, because
                        // either channel may use other features too.
                        foreach (BalancingRule rule in _rules)
                            rule.ChangeCounters(ch1, ch2, srv, curSrv);

                        // Returning at once matters: the inner foreach enumerates
                        // _distrib[curSrv], which was just changed, and continuing that
                        // enumeration would throw.
                        return true;
                    }
                }

                curSrv = _commonConfig.ServerNextFrom(curSrv);
            }

            return false;
        }

        /// <summary>
        /// Moves ch to the first other server in ring order that no rule forbids, taking nothing
        /// back, provided at least one rule reports the move as useful for srv; returns false after
        /// a full lap. This loop compares no channel count with MaxCameras itself.
        /// </summary>
        private bool TryMoveChannel(SecChannel ch, SecServer srv)
        {
            SecServer curSrv = _commonConfig.ServerNextFrom(srv);

            while (curSrv != srv)
            {
                bool isSuccess = true;
                bool isShouldMove = false;
                // Every rule must allow ch on curSrv; the first forbidding rule rejects this
                // server and the lap continues.
                foreach (BalancingRule rule in _rules)
                {
                    if (rule.IsMoveForbidden(ch, curSrv))
                    {
                        isSuccess = false;
                        break;
                    }

                    // ShouldMove depends only on ch and srv, not on curSrv, so its answer is the
                    // same for every server in the lap.
                    if (rule.ShouldMove(ch, srv))
                        isShouldMove = true;
                }

                if (isSuccess && isShouldMove)
                {
                    // After this, srv holds one channel fewer and curSrv one more.
                    _distrib[srv].Remove(ch);
                    _distrib[curSrv].Add(ch);

                    // As with swaps, every rule's counts are updated for the moved channel.
                    foreach (BalancingRule rule in _rules)
                        rule.MoveCounters(ch, srv, curSrv);

                    return true;
                }

                curSrv = _commonConfig.ServerNextFrom(curSrv);
            }

            return false;
        }
    }
}
