/*
 * Edits stream-related settings for a list of channels as one group. The constructor builds one
 * per-stream editor and one CameraStreamSettings for every StreamTypes value, all over the same
 * channel list, and starts each group format at Unknown. The analyse and archive stream setters,
 * the constant-receiving setter and SetStreamFormat push the group choice into each channel,
 * skipping channels where the choice does not apply. AdjustStreamsSettings is a separate
 * reconciliation pass. It falls back to the main stream where the chosen stream is disabled. It
 * also settles the main stream's live-view roles from the main stream editor's flags and the roles
 * the other streams carry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Config;
using Configurator.Common;

namespace Configurator.TabCamerasForSecObject.CommonConfigLogic
{
    class MultiCameraStreamsSettingsEditor : ICameraStreamsSettingsEditor
    {
        private readonly IOneChannelConnectionFeatures _channelConnectionFeatures;
        private readonly IOneChannelArchiveFeatures _oneChannelFeatures;

        /// <summary>
        /// The group's chosen format per stream type; Unknown means no group choice has been made.
        /// </summary>
        private readonly Dictionary<StreamTypes, VideoStreamFormats> _streamFormats = new Dictionary<StreamTypes, VideoStreamFormats>();

        private StreamTypes? _analyseStreamType;
        private StreamTypes? _archiveStreamType;
        private bool?        _isConstantReceivingOfStreamsEnabled;


        public MultiCameraStreamsSettingsEditor(List<SecChannel>           secChannels,
                                                IOneChannelConnectionFeatures channelConnectionFeatures,
                                                IOneChannelArchiveFeatures    oneChannelFeatures)
        {
            SecChannels = secChannels;

            _channelConnectionFeatures = channelConnectionFeatures;
            _oneChannelFeatures        = oneChannelFeatures;

            CameraStreamSettings        = new Dictionary<StreamTypes, CameraStreamSettings>();
            CameraStreamSettingsEditors = new Dictionary<StreamTypes, ICameraStreamSettingsEditor>();

            // Every enum value gets an entry in all three dictionaries, so later lookups by any
            // StreamTypes value find a key.
            foreach (StreamTypes streamType in Enum.GetValues(typeof(StreamTypes)))
            {
                // Each per-stream editor works on the same secChannels list as this class, so its
                // role changes and this class's changes affect the same channels.
                var multipleCamerasLogic = new MultiCameraStreamSettingsEditor(secChannels, streamType);
                CameraStreamSettingsEditors[streamType] = multipleCamerasLogic;

                _streamFormats[streamType] = VideoStreamFormats.Unknown;
                CameraStreamSettings[streamType] = new CameraStreamSettings(streamType);
            }

            _analyseStreamType                   = null;
            _archiveStreamType                   = null;
            _isConstantReceivingOfStreamsEnabled = null;
        }

        public event Action AnalyseStreamTypeChanged;

        public event Action ArchiveStreamTypeChanged;

        public List<SecChannel>                               SecChannels                 { get; }

        public StreamTypes? AnalyseStreamType
        {
            get
            {
                return _analyseStreamType;
            }
            set
            {
                // Assigning the current value returns early, so nothing is re-applied and no event
                // is raised.
                if (_analyseStreamType == value)
                {
                    return;
                }

                _analyseStreamType = value;

                // A null is stored, but no channel changes and AnalyseStreamTypeChanged is not
                // raised.
                if (value == null)
                {
                    return;
                }

                ApplyAnalystStreamTypeSettings(value.Value);

                // Raised only after the channels have been updated, so handlers see the new
                // per-channel values.
                AnalyseStreamTypeChanged?.Invoke();
            }
        }

        public StreamTypes? ArchiveStreamType
        {
            get
            {
                return _archiveStreamType;
            }
            set
            {
                if (_archiveStreamType == value)
                {
                    return;
                }

                _archiveStreamType = value;

                if (value == null)
                {
                    return;
                }

                // The field is assigned before this call, and ApplyArchiveStreamTypeSettings reads
                // the field, so that order matters.
                ApplyArchiveStreamTypeSettings(value.Value);

                ArchiveStreamTypeChanged?.Invoke();
            }
        }

        public bool? IsConstantReceivingStreamsEnabled
        {
            get { return _isConstantReceivingOfStreamsEnabled; }
            set
            {
                _isConstantReceivingOfStreamsEnabled = value;

                if (value == null)
                {
                    return;
                }

                // Unlike the stream type setters, this writes to every channel without checking
                // whether any stream is enabled.
                foreach (var secChannel in SecChannels)
                {
                    secChannel.IsConstantReceivingStreamsEnabled = value.Value;
                }
            }
        }

        public Dictionary<StreamTypes, ICameraStreamSettingsEditor> CameraStreamSettingsEditors { get; }

        public Dictionary<StreamTypes, CameraStreamSettings>        CameraStreamSettings        { get; }


        public void SetStreamFormat(VideoStreamFormats videoStreamFormat, StreamTypes streamType)
        {
            _streamFormats[streamType] = videoStreamFormat;

            // Unknown is only recorded as the group choice, and every channel keeps its own
            // format.
            if (videoStreamFormat == VideoStreamFormats.Unknown)
            {
                return;
            }

            foreach (var secChannel in SecChannels)
            {
                // A channel gets the format only if the features service reports it as supported
                // for that stream and the stream is enabled. Any other channel keeps its current
                // format.
                if (_channelConnectionFeatures.IsStreamFormatSupported(secChannel, streamType, videoStreamFormat) &&
                    secChannel.StreamsSettings[streamType].IsEnabled)
                {
                    secChannel.StreamsSettings[streamType].Parameters.StreamFormat = videoStreamFormat;
                }
            }
        }

        public VideoStreamFormats GetStreamFormat(StreamTypes streamType)
        {
            // Returns Unknown for a stream type until SetStreamFormat records a choice for it.
            return _streamFormats[streamType];
        }

        /// <summary>
        /// Reconciles each channel with the group choices. A null group choice leaves that part of
        /// the channel untouched.
        /// </summary>
        public void AdjustStreamsSettings()
        {
            foreach (var secChannel in SecChannels)
            {
                if (_archiveStreamType != null)
                {
                    var streamType = _archiveStreamType.Value;
                    var streamIsEnabled = secChannel.StreamsSettings[streamType].IsEnabled;
                    // For example, if the archive stream is AlternativeStream and a channel has
                    // that stream disabled, the channel archives MainStream instead.
                    secChannel.ArchiveStreamType = streamIsEnabled ? streamType : StreamTypes.MainStream;
                }

                if (_analyseStreamType != null)
                {
                    var streamType = _analyseStreamType.Value;
                    var streamIsEnabled = secChannel.StreamsSettings[streamType].IsEnabled;
                    secChannel.AnalyseStreamType = streamIsEnabled ? streamType : StreamTypes.MainStream;
                }

                // Only the main stream editor's flags are consulted, and only the main stream's
                // roles are changed here.
                if (CameraStreamSettingsEditors[StreamTypes.MainStream].IsStreamAvailableForDesktopClient != null)
                {
                    // The role is removed from the main stream only when another enabled stream
                    // carries it and the group flag is false. In every other case it is added, so
                    // a channel with no other stream offering desktop viewing keeps it on the main
                    // stream even when the flag is false.
                    if (IsAnyOtherStreamAvailableForRole(secChannel, StreamTypes.MainStream, CameraStreamRole.LiveLogNotMobile) &&
                        !CameraStreamSettingsEditors[StreamTypes.MainStream].IsStreamAvailableForDesktopClient.Value)
                    {
                        secChannel.StreamsSettings[StreamTypes.MainStream].StreamRoles.Remove(CameraStreamRole.LiveLogNotMobile);
                    }
                    else
                    {
                        secChannel.StreamsSettings[StreamTypes.MainStream].StreamRoles.Add(CameraStreamRole.LiveLogNotMobile);
                    }
                }

                if (CameraStreamSettingsEditors[StreamTypes.MainStream].IsStreamAvailableForMobileClients != null)
                {
                    if (IsAnyOtherStreamAvailableForRole(secChannel, StreamTypes.MainStream, CameraStreamRole.LiveLogMobile) &&
                        !CameraStreamSettingsEditors[StreamTypes.MainStream].IsStreamAvailableForMobileClients.Value)
                    {
                        secChannel.StreamsSettings[StreamTypes.MainStream].StreamRoles.Remove(CameraStreamRole.LiveLogMobile);
                    }
                    else
                    {
                        secChannel.StreamsSettings[StreamTypes.MainStream].StreamRoles.Add(CameraStreamRole.LiveLogMobile);
                    }
                }
            }
        }

        /// <summary>
        /// Counts each channel whose constant-receiving flag is set, whatever the group value of
        /// IsConstantReceivingStreamsEnabled is.
        /// </summary>
        public int GetCountOfCamerasWithConstantReceivingStreamsIsActive()
        {
            return SecChannels.Count(camera => camera.IsConstantReceivingStreamsEnabled);
        }

        /// <summary>
        /// Choosing MainStream sets every channel. Any other stream is set only on channels that
        /// have archiving enabled and that stream enabled; the rest keep their current archive
        /// stream.
        /// </summary>
        private void ApplyArchiveStreamTypeSettings(StreamTypes streamType)
        {
            foreach (var secChannel in SecChannels)
            {
                // Reads the field, which the setter has just set equal to streamType.
                if (_archiveStreamType == StreamTypes.MainStream)
                {
                    secChannel.ArchiveStreamType = StreamTypes.MainStream;
                    continue;
                }

                if (!_oneChannelFeatures.IsArchiveEnabled(secChannel) ||
                    !secChannel.StreamsSettings[streamType].IsEnabled)
                {
                    continue;
                }

                secChannel.ArchiveStreamType = streamType;
            }
        }

        /// <summary>
        /// Unlike the archive variant, there is no archive check here, and MainStream gets no
        /// special case; only an enabled stream is required.
        /// </summary>
        private void ApplyAnalystStreamTypeSettings(StreamTypes streamType)
        {
            foreach (var secChannel in SecChannels)
            {
                if (!secChannel.StreamsSettings[streamType].IsEnabled)
                {
                    continue;
                }

                secChannel.AnalyseStreamType = streamType;
            }
        }

        /// <summary>
        /// True only when some stream other than currentStreamType is enabled and carries the role.
        /// A role on a disabled stream does not count.
        /// </summary>
        private static bool IsAnyOtherStreamAvailableForRole(IChannelDescription camera,
                                                             StreamTypes currentStreamType,
                                                             CameraStreamRole cameraStreamRole)
        {
            foreach (StreamTypes streamType in Enum.GetValues(typeof(StreamTypes)))
            {
                if (streamType == currentStreamType)
                {
                    continue;
                }

                var cameraStreamsSettings = camera.StreamsSettings[streamType];
                var currentStreamRoleIsEnabled = cameraStreamsSettings.IsEnabled &&
                                                 cameraStreamsSettings.StreamRoles.Contains(cameraStreamRole);
                if (currentStreamRoleIsEnabled)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
