/*
 * Edits archive settings for many SecChannel objects at once. Each group value sits in a field
 * whose null (or Undefined, for the mode) means "leave channels as they are". Setting a value
 * stores it and pushes it onto the channels that pass a per-channel check in
 * IOneChannelArchiveFeatures. The same channel list and feature object also go to the
 * device-archive and thinning sub-objects, so all three work on the same channels. ArcRecTemp is
 * only stored when set and reaches the channels when ApplyTextSettings runs. The count methods
 * read the channels directly and count only channels with ArchiveEnabled set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Config;
using Configurator.TabCameras;
using Configurator.TabCameras.CommonConfigLogic;

namespace Configurator.TabCamerasForSecObject.CommonConfigLogic
{
    internal class MultiChannelArchiveSettings : IChannelArchiveSettings
    {
        private readonly List<SecChannel> _secChannels;
        /// <summary>
        /// Supplies the per-channel checks that decide which channels receive a group value, for
        /// example whether archiving is enabled or the mode is by schedule.
        /// </summary>
        private readonly IOneChannelArchiveFeatures _oneChannelFeatures;

        private bool? _isArchiveActive = null;
        /// <summary>
        /// Starts at the enum's default. ApplyArchiveModeSettings skips writing to channels when
        /// the value is ChannelArchiveModes.Undefined.
        /// </summary>
        private ChannelArchiveModes _archiveMode;
        private WeekIntervals _archiveSheduleWeekIntervals = null;
        private bool? _isAllowingChangeArchiveStreamActive = null;

        private bool? _isArcRecTempActive = null;
        private int? _arcRecTemp = null;

        private bool? _isSoundRecActive = null;

        /// <summary>
        /// The list reference is kept, not copied, so the counts and apply steps always see the
        /// caller's current channels.
        /// </summary>
        public MultiChannelArchiveSettings(List<SecChannel> secChannels, IOneChannelArchiveFeatures oneChannelArchiveFeatures)
        {
            _secChannels = secChannels;

            ChannelGeneralSettings = new MultiChannelGeneralSettings(secChannels);
            _oneChannelFeatures = oneChannelArchiveFeatures;

            DeviceArchiveSettings = new MultiChannelDeviceArchiveSettings(secChannels, oneChannelArchiveFeatures);
            ThinningSettings = new MultiChannelArchiveThinningSettings(secChannels, oneChannelArchiveFeatures);

        }

        public IChannelGeneralSettings ChannelGeneralSettings { get; }

        public IChannelArchiveThinningSettings ThinningSettings { get; }

        public IChannelDeviceArchiveSettings DeviceArchiveSettings { get; }


        /// <summary>
        /// Fixed at true for the group, whatever the channels hold.
        /// </summary>
        public bool IsSoundRecEnabled
        {
            get { return true; }
        }

        public int ArcPreMotionDetectorRecTime
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public int ArcPostMotionDetectorRecTime
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public List<Double> ArchivePlaybackSpeeds
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public bool? IsArchiveActive
        {
            get { return _isArchiveActive; }
            // Switching archiving on or off changes which channels pass the later per-channel
            // checks. The dependent settings are therefore re-applied in this order, right after
            // ArchiveEnabled has been written to each channel, so those checks run against the new
            // value. Any dependent value that is null, or Undefined for the mode, is skipped by
            // its own apply method.
            set
            {
                _isArchiveActive = value;
                ApplyArchiveEnabledSettings();
                ApplyArchiveModeSettings();
                ApplyAllowChangeArchiveStreamSettings();
                ApplyArchiveSheduleWeekIntervalsSettings();
                ThinningSettings.ApplyTextSettings();
            }
        }

        public ChannelArchiveModes ArchiveMode
        {
            get { return _archiveMode; }
            set
            {
                _archiveMode = value;
                ApplyArchiveModeSettings();
            }
        }

        public WeekIntervals ArchiveSheduleWeekIntervals
        {
            get { return _archiveSheduleWeekIntervals; }
            set
            {
                _archiveSheduleWeekIntervals = value;
                ApplyArchiveSheduleWeekIntervalsSettings();
            }
        }

        public bool? IsAllowingChangeArchiveStreamActive
        {
            get { return _isAllowingChangeArchiveStreamActive; }
            set
            {
                _isAllowingChangeArchiveStreamActive = value;
                ApplyAllowChangeArchiveStreamSettings();
            }
        }

        public bool? IsArcRecTempActive
        {
            get { return _isArcRecTempActive; }
            set
            {
                _isArcRecTempActive = value;
                ApplyArcRecTempEnabledSettings();
            }
        }

        /// <summary>
        /// Setting this does not touch any channel. The value is copied to the channels only by
        /// ApplyTextSettings, which lets text input be committed in one step.
        /// </summary>
        public int? ArcRecTemp
        {
            get { return _arcRecTemp; }
            set { _arcRecTemp = value; }
        }

        public bool? IsSoundRecActive
        {
            get { return _isSoundRecActive; }
            set
            {
                _isSoundRecActive = value;
                ApplyIsSoundRecOnSettings();
            }
        }



        /// <summary>
        /// Fixed at false for the group.
        /// </summary>
        public bool IsArchivingStreamMjpeg()
        {
            return false;
        }

        /// <summary>
        /// Counts channels with archiving on and the record-tempo flag set. For example, a channel
        /// with ArcRecTempEnabled true but ArchiveEnabled false is not counted.
        /// </summary>
        public int GetCountOfChannelsWithArchiveRecTempIsActive()
        {
            return _secChannels.Count(secChannel => secChannel.ArchiveEnabled && secChannel.ArcRecTempEnabled);
        }

        public int GetCountOfChannelsWithArchiveIsActive()
        {
            return _secChannels.Count(secChannel => secChannel.ArchiveEnabled);
        }

        public int GetCountOfChannelsWithAllowChangeArchiveStream()
        {
            return
                _secChannels.Count(
                    secChannel => secChannel.ArchiveEnabled && secChannel.AllowChangeArchiveStream
                    );
        }

        /// <summary>
        /// Counts only archiving channels whose stream type equals the argument. With three
        /// channels, two archiving on the requested type and one disabled on that type, the result
        /// is 2.
        /// </summary>
        public int GetCountOfChannelsWithSelectedStreamForArchive(StreamTypes selectedStreamType)
        {
            return
                _secChannels.Count(
                    secChannel => secChannel.ArchiveEnabled && secChannel.ArchiveStreamType == selectedStreamType
                    );
        }

        /// <summary>
        /// For example, with three channels where two have ArchiveEnabled and one of those has
        /// IsSoundRecOn, the result is 1. A disabled channel with sound recording on is ignored.
        /// </summary>
        public int GetCountOfChannelsWithSoundRecIsActive()
        {
            return
                _secChannels.Count(
                    secChannel => secChannel.ArchiveEnabled && secChannel.IsSoundRecOn
                    );
        }

        public int GetCountOfChannelsWithArchiveTypeBySchedule()
        {
            return
                _secChannels.Count(
                    secChannel =>
                        secChannel.ArchiveEnabled && secChannel.ArchiveMode == ChannelArchiveModes.ArchiveBySchedule
                    );
        }

        public int GetCountOfChannelsWithRecordSpeedIsActive()
        {
            return
                _secChannels.Count(
                    secChannel =>
                        secChannel.ArchiveEnabled && secChannel.ArcRecTempEnabled
                    );
        }

        /// <summary>
        /// Commits the stored text-entered values: first the record tempo onto the channels, then
        /// the thinning settings through their own ApplyTextSettings.
        /// </summary>
        public void ApplyTextSettings()
        {
            ApplyArcRecTempSettings();
            ThinningSettings.ApplyTextSettings();
        }

        /// <summary>
        /// A null value means the field was never set, so the channels are left untouched.
        /// Otherwise only channels that the feature object reports as tempo-active get the number.
        /// </summary>
        private void ApplyArcRecTempSettings()
        {
            if (!_arcRecTemp.HasValue)
                return;

            foreach (SecChannel secChannel in _secChannels)
            {
                if (_oneChannelFeatures.IsArcRecTempActive(secChannel))
                {
                    secChannel.ArcRecTemp = _arcRecTemp.Value;
                }
            }
        }

        /// <summary>
        /// false switches archiving off on every channel unconditionally. true does not force it
        /// on. Each channel gets whatever IsArchiveEnabled reports for it, so some channels may
        /// stay disabled.
        /// </summary>
        private void ApplyArchiveEnabledSettings()
        {
            if (!_isArchiveActive.HasValue)
                return;

            foreach (SecChannel secChannel in _secChannels)
            {
                if (!_isArchiveActive.Value)
                {
                    secChannel.ArchiveEnabled = false;
                }
                else
                {
                    bool archiveEnabled = _oneChannelFeatures.IsArchiveEnabled(secChannel);
                    secChannel.ArchiveEnabled = archiveEnabled;
                }
            }
        }

        /// <summary>
        /// Only channels that pass IsArchiveEnabledAndActive receive the mode. Disabled channels
        /// keep their previous mode.
        /// </summary>
        private void ApplyArchiveModeSettings()
        {
            if (_archiveMode == ChannelArchiveModes.Undefined)
                return;

            foreach (SecChannel secChannel in _secChannels)
            {
                if (_oneChannelFeatures.IsArchiveEnabledAndActive(secChannel))
                {
                    secChannel.ArchiveMode = _archiveMode;
                }
            }
        }

        /// <summary>
        /// Only channels whose mode passes IsArchiveModeBySchedule receive the intervals. Because
        /// of this, calling it after the mode has been applied lets newly switched channels receive
        /// them.
        /// </summary>
        private void ApplyArchiveSheduleWeekIntervalsSettings()
        {
            if (_archiveSheduleWeekIntervals == null)
                return;

            foreach (SecChannel secChannel in _secChannels)
            {
                if (_oneChannelFeatures.IsArchiveModeBySchedule(secChannel))
                {
                    secChannel.ArchiveSheduleWeekIntervals = _archiveSheduleWeekIntervals;
                }
            }
        }

        /// <summary>
        /// Same pattern as archive enabling: false clears the flag on all channels, while true sets
        /// each channel to what IsAllowChangeArchiveStreamEnabled reports for it.
        /// </summary>
        private void ApplyAllowChangeArchiveStreamSettings()
        {
            if (!_isAllowingChangeArchiveStreamActive.HasValue)
                return;

            foreach (SecChannel secChannel in _secChannels)
            {
                if (!_isAllowingChangeArchiveStreamActive.Value)
                {
                    secChannel.AllowChangeArchiveStream = false;
                }
                else
                {
                    bool enabled = _oneChannelFeatures.IsAllowChangeArchiveStreamEnabled(secChannel);
                    secChannel.AllowChangeArchiveStream = enabled;
                }
            }
        }

        /// <summary>
        /// false clears ArcRecTempEnabled everywhere. true enables it only on channels that pass
        /// IsArchiveEnabledAndActive.
        /// </summary>
        private void ApplyArcRecTempEnabledSettings()
        {
            if (!_isArcRecTempActive.HasValue)
                return;

            foreach (SecChannel secChannel in _secChannels)
            {
                if (!_isArcRecTempActive.Value)
                {
                    secChannel.ArcRecTempEnabled = false;
                }
                else
                {
                    bool actind = _oneChannelFeatures.IsArchiveEnabledAndActive(secChannel);
                    secChannel.ArcRecTempEnabled = actind;
                }
            }
        }

        /// <summary>
        /// false turns sound recording off on every channel. true leaves each channel with the
        /// result of IsSoundRecOnEnabled, so channels that fail that check end up off.
        /// </summary>
        private void ApplyIsSoundRecOnSettings()
        {
            if (!_isSoundRecActive.HasValue)
                return;

            foreach (SecChannel secChannel in _secChannels)
            {
                if (!_isSoundRecActive.Value)
                {
                    secChannel.IsSoundRecOn = false;
                }
                else
                {
                    bool active = _oneChannelFeatures.IsSoundRecOnEnabled(secChannel);
                    secChannel.IsSoundRecOn = active;
                }
            }
        }
    }
}
