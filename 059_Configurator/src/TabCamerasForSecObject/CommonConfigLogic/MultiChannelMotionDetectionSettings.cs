/*
 * Applies one batch of motion detection choices to every SecChannel in a shared list at once. Each
 * tri-state option is kept in a nullable field, where null means no common value is chosen and the
 * channels keep what they have. Setting an option stores it and then runs an Apply pass. The pass
 * asks the per-channel features object whether each channel can take the change and writes the
 * answer into that channel. The count methods read the channels themselves, so a caller sees what
 * was actually applied rather than what was asked for. Zone and minimum-object-size members throw
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Config;
using Configurator.TabCameras.CommonConfigLogic;

namespace Configurator.TabCamerasForSecObject.CommonConfigLogic
{
    internal class MultiChannelMotionDetectionSettings : IChannelMotionDetectionSettings
    {
        /// <summary>
        /// These all start null; every Apply pass returns at once while its field is still null.
        /// </summary>
        private bool? _isGeneratingMotionStartEndEventsActive;
        private bool? _isUsingOnlyIFrameActive;
        private bool? _isUsingOptimizedAnalyzeTempActive;
        private bool? _isAnalyzeTempActive;
        private bool? _isDeviceMotionDetectorActive;
        private readonly List<SecChannel> _secChannels;
        private readonly IOneChannelMotionDetectorFeatures _channelMotionDetectorFeatures;
        /// <summary>
        /// Setting this changes no channel; the value reaches the channels only through an explicit
        /// ApplyAnalyzeTemp call.
        /// </summary>
        private int? _analyzeTemp;

        public MultiChannelMotionDetectionSettings(List<SecChannel> secChannels,
            IOneChannelMotionDetectorFeatures channelMotionDetectorFeatures)
        {
            _secChannels = secChannels;
            _channelMotionDetectorFeatures = channelMotionDetectorFeatures;
            // General settings wrap the same list instance, so edits made through either object
            // land on the same channels.
            ChannelGeneralSettings = new MultiChannelGeneralSettings(secChannels);
            _analyzeTemp = null;
            _isAnalyzeTempActive = null;
            _isGeneratingMotionStartEndEventsActive = null;
            _isUsingOnlyIFrameActive = null;
            _isUsingOptimizedAnalyzeTempActive = null;
            _isDeviceMotionDetectorActive = null;
        }

        public IChannelGeneralSettings ChannelGeneralSettings { get; }

        /// <summary>
        /// Per-object size and zone data have no multi-channel form here, so reading any of them
        /// throws.
        /// </summary>
        public float MinObjHeight => throw new NotSupportedException();

        public float MinObjWidth => throw new NotSupportedException();

        public IEnumerable<MDZoneDef> Zones => throw new NotSupportedException();

        public int? AnalyzeTemp
        {
            get => _analyzeTemp;
            // Plain store only; the caller must call ApplyAnalyzeTemp afterwards to push it to the
            // channels.
            set => _analyzeTemp = value;
        }

        public bool? IsGeneratingMotionStartEndEventsActive
        {
            get => _isGeneratingMotionStartEndEventsActive;

            set
            {
                _isGeneratingMotionStartEndEventsActive = value;
                // Assigning null stores null and leaves every channel's MotionStartEndEventEnabled
                // unchanged.
                ApplyMotionStartEndEventEnabledSettings();
            }
        }

        public bool? IsUsingOnlyIFrameActive
        {
            get => _isUsingOnlyIFrameActive;

            set
            {
                _isUsingOnlyIFrameActive = value;
                // Any of the analyse-type flags reruns all three passes, so each channel's
                // I-frame, optimized and analyze-temp flags are recomputed together from the
                // stored values.
                ApplyAnalyseType();
            }
        }

        public bool? IsUsingOptimizedAnalyzeTempActive
        {
            get => _isUsingOptimizedAnalyzeTempActive;

            set
            {
                _isUsingOptimizedAnalyzeTempActive = value;
                ApplyAnalyseType();
            }
        }

        public bool? IsAnalyzeTempActive
        {
            get => _isAnalyzeTempActive;

            set
            {
                _isAnalyzeTempActive = value;
                // This pass runs once here and again at the end of ApplyAnalyseType, after the
                // I-frame and optimized passes have run.
                ApplyIsUseAnalyzeTempSettings();
                ApplyAnalyseType();
            }
        }

        public bool? IsDeviceMotionDetectorActive
        {
            get => _isDeviceMotionDetectorActive;
            set
            {
                _isDeviceMotionDetectorActive = value;
                // Only IsCamMDEnabled is rewritten here; the analyse-type passes are not rerun.
                ApplyIsDeviceMotionDetectorEnabledSettings();
            }
        }

        public MdConfigModes MdConfigMode { get; set; }

        public bool CanChangeAnalyseStreamTypeToAlternative()
        {
            // Fixed answers for a multi-channel selection, independent of the channels in the
            // list.
            return false;
        }

        public bool IsUsingOnlyIFrameEnabled()
        {
            return true;
        }

        public void AddZone(MDZoneDef zone)
        {
            throw new NotSupportedException();
        }

        public void RemoveZone(MDZoneDef zone)
        {
            throw new NotSupportedException();
        }

        public void ClearZones()
        {
            throw new NotSupportedException();
        }

        public int GetCountOfChannelsWithDeviceMotionDetectorActive()
        {
            // For example, with three channels of which two have IsCamMDEnabled set, this returns
            // 2.
            return _secChannels.Count(secChannel => secChannel.IsCamMDEnabled);
        }

        public int GetCountOfChannelsWithUsingOptimizedAnalyzeTemp()
        {
            // Channels with IsCamMDEnabled set are left out, as are channels whose motion detector
            // is off.
            return _secChannels.Count(secChannel => secChannel.IsMotionDetectorEnabled
                                            && secChannel.IsUseOprimizedAnalyzeTemp
                                            && !secChannel.IsCamMDEnabled);
        }

        public int GetCountOfChannelsWithUsingAnalyzeTempIsActive()
        {
            return _secChannels.Count(secChannel => secChannel.IsMotionDetectorEnabled
                                            && secChannel.IsUseAnalyzeTemp
                                            && !secChannel.IsCamMDEnabled);
        }

        public int GetCountOfChannelsWithGeneratingMotionStartEndEventsIsActive()
        {
            // Unlike the analyse-type counts, this count does not exclude channels with
            // IsCamMDEnabled set.
            return _secChannels.Count(secChannel => secChannel.IsMotionDetectorEnabled
                                            && secChannel.MotionStartEndEventEnabled);
        }

        public int GetCountOfChannelsWithSelectedStreamForAnalyse(StreamTypes streamType)
        {
            return _secChannels.Count(secChannel => secChannel.AnalyseStreamType == streamType);
        }

        public int GetCountOfChannelsWithAnalyseTempIsActive()
        {
            // Uses the same predicate as GetCountOfChannelsWithUsingAnalyzeTempIsActive.
            return _secChannels.Count(channel => channel.IsMotionDetectorEnabled
                                        && channel.IsUseAnalyzeTemp
                                        && !channel.IsCamMDEnabled);
        }

        public int GetCountOfChannelsWithMotionDetectorIsActive()
        {
            return _secChannels.Count(secChannel => secChannel.IsMotionDetectorEnabled);
        }

        public int GetCountOfChannelsWithUsingOnlyIFrameIsActive()
        {
            return _secChannels.Count(secChannel => secChannel.IsMotionDetectorEnabled
                                            && secChannel.UseOnlyIFrame
                                            && !secChannel.IsCamMDEnabled);
        }

        /// <summary>
        /// Null does nothing, including the follow-up passes. True sets each channel to the result
        /// of CanTurnOnMotionDetector, so a channel that cannot turn on ends up off. False leaves a
        /// channel on only when CanTurnOffMotionDetector returns false for it.
        /// </summary>
        public void ApplyIsMotionDetectorEnabledSettings(bool? isMotionDetectorActive)
        {
            if (!isMotionDetectorActive.HasValue)
                return;

            foreach (var channel in _secChannels)
            {
                if (isMotionDetectorActive.Value)
                {
                    var canTurnOnMotionDetector = _channelMotionDetectorFeatures.CanTurnOnMotionDetector(channel);
                    channel.IsMotionDetectorEnabled = canTurnOnMotionDetector;
                }
                else
                {
                    var canTurnOffMotionDetector = _channelMotionDetectorFeatures.CanTurnOffMotionDetector(channel);
                    channel.IsMotionDetectorEnabled = !canTurnOffMotionDetector;
                }
            }

            // After the detector state changes, the stored device, start/end event and
            // analyse-type choices are applied again. Each of these passes does nothing when its
            // field is null.
            ApplyIsDeviceMotionDetectorEnabledSettings();
            ApplyMotionStartEndEventEnabledSettings();
            ApplyAnalyseType();
        }

        public void ApplyAnalyzeTemp()
        {
            if (!_analyzeTemp.HasValue)
                return;

            // Only channels that already have IsUseAnalyzeTemp set get the value, so the
            // analyze-temp pass has to run before this one.
            foreach (var channel in _secChannels)
                if (channel.IsUseAnalyzeTemp)
                    channel.AnalyzeTemp = _analyzeTemp.Value;
        }

        private void ApplyIsUseAnalyzeTempSettings()
        {
            if (!_isAnalyzeTempActive.HasValue)
                return;

            foreach (var channel in _secChannels)
            {
                // Off clears the flag on every channel without asking the features object. On asks
                // CanUseAnalyzeTemp for each channel.
                if (!_isAnalyzeTempActive.Value)
                {
                    channel.IsUseAnalyzeTemp = false;
                    continue;
                }

                var canUseAnalyzeTemp = _channelMotionDetectorFeatures.CanUseAnalyzeTemp(channel);
                channel.IsUseAnalyzeTemp = canUseAnalyzeTemp;
            }
        }

        private void ApplyIsUseOprimizedAnalyzeTempSettings()
        {
            if (!_isUsingOptimizedAnalyzeTempActive.HasValue)
                return;

            // Copied as is, with no per-channel features check.
            foreach (var channel in _secChannels)
                channel.IsUseOprimizedAnalyzeTemp = _isUsingOptimizedAnalyzeTempActive.Value;
        }

        private void ApplyUseOnlyIFrameSettings()
        {
            if (!_isUsingOnlyIFrameActive.HasValue)
                return;

            foreach (var channel in _secChannels)
            {
                if (!_isUsingOnlyIFrameActive.Value)
                {
                    channel.UseOnlyIFrame = false;
                    continue;
                }

                var canUseOnlyIFrame = _channelMotionDetectorFeatures.CanUseOnlyIFrame(channel);
                channel.UseOnlyIFrame = canUseOnlyIFrame;
            }
        }

        /// <summary>
        /// Order is I-frame first, then optimized analyze temp, then analyze temp.
        /// </summary>
        private void ApplyAnalyseType()
        {
            ApplyUseOnlyIFrameSettings();
            ApplyIsUseOprimizedAnalyzeTempSettings();
            ApplyIsUseAnalyzeTempSettings();
        }

        private void ApplyMotionStartEndEventEnabledSettings()
        {
            if (!_isGeneratingMotionStartEndEventsActive.HasValue)
                return;

            foreach (var channel in _secChannels)
            {
                // Off clears every channel. On takes the features object's answer for each
                // channel.
                if (!_isGeneratingMotionStartEndEventsActive.Value)
                {
                    channel.MotionStartEndEventEnabled = false;
                    continue;
                }

                var isMotionStartEndEventEnabled = _channelMotionDetectorFeatures.IsMotionStartEndEventEnabled(channel);
                channel.MotionStartEndEventEnabled = isMotionStartEndEventEnabled;
            }
        }

        private void ApplyIsDeviceMotionDetectorEnabledSettings()
        {
            if (!_isDeviceMotionDetectorActive.HasValue)
                return;

            foreach (var channel in _secChannels)
            {
                // True sets IsCamMDEnabled to CanUseDeviceMotionDetector. False keeps
                // IsCamMDEnabled set only where CanUseInternalMotionDetector returns false, for
                // example on a channel that cannot use the internal detector.
                if (_isDeviceMotionDetectorActive.Value)
                {
                    var canUseDeviceMotionDetector = _channelMotionDetectorFeatures.CanUseDeviceMotionDetector(channel);
                    channel.IsCamMDEnabled = canUseDeviceMotionDetector;
                }
                else
                {
                    var canUseInternalMotionDetector = _channelMotionDetectorFeatures.CanUseInternalMotionDetector(channel);
                    channel.IsCamMDEnabled = !canUseInternalMotionDetector;
                }
            }
        }
    }
}
