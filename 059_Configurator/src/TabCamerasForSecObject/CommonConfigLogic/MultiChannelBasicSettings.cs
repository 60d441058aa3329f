/*
 * Pushes basic camera settings to a whole list of SecChannel objects at once, keeping one nullable
 * value per setting. The doorphone and stream setters store the value and, if it is not null, copy
 * it to each channel; stream flags are also masked by whether each channel supports that stream.
 * The motion-detector setter hands its value, null included, to a new
 * MultiChannelMotionDetectionSettings. Getters return only the stored value and do not read the
 * channels back.
 */
using System;
using System.Collections.Generic;
using Gardalor.Config;
using Configurator.TabCameras.CommonConfigLogic;
using Gardalor;

namespace Configurator.TabCamerasForSecObject.CommonConfigLogic
{
    class MultiChannelBasicSettings : IChannelBasicSettings
    {
        private readonly IOneChannelConnectionFeatures _channelConnectionFeatures;
        private readonly IDeviceInfoProvider _deviceInfoProvider;
        /// <summary>
        /// Starts null and holds the last value given to IsDoorphone.
        /// </summary>
        private bool? _isDoorphone;
        private bool? _isMotionDetectorActive;

        /// <summary>
        /// Holds one entry per stream type, null until SetIsStreamActive stores a value for it.
        /// </summary>
        private readonly Dictionary<StreamTypes, bool?> _streamActiveMap =
            new Dictionary<StreamTypes, bool?>();

        public MultiChannelBasicSettings(List<SecChannel> secChannels, IOneChannelConnectionFeatures channelConnectionFeatures, IDeviceInfoProvider deviceInfoProvider)
        {
            SecChannels = secChannels;
            _channelConnectionFeatures = channelConnectionFeatures;
            _deviceInfoProvider = deviceInfoProvider;

            // The four stream types are seeded, so IsStreamActive finds a key for each of them.
            _streamActiveMap[StreamTypes.MainStream] = null;
            _streamActiveMap[StreamTypes.AdditionalStream1] = null;
            _streamActiveMap[StreamTypes.AdditionalStream2] = null;
            _streamActiveMap[StreamTypes.ThirdAlternativeStream] = null;

            _isMotionDetectorActive = null;
        }

        public List<SecChannel> SecChannels { get; }
        public bool IsSpecialRecorderLicenseActive
        {
            get => false;
            set => throw new NotImplementedException();
        }


        public bool? IsDoorphone
        {
            get => _isDoorphone;
            set
            {
                _isDoorphone = value;
                // Null is stored but not applied, so each channel keeps its own IsDoorphone.
                if (!_isDoorphone.HasValue) return;
                foreach (var secChannel in SecChannels)
                    secChannel.IsDoorphone = _isDoorphone.Value;
            }
        }
        

        public bool? IsStreamActive(StreamTypes streamType)
        {
            // The indexer throws KeyNotFoundException for any stream type that the constructor did
            // not seed.
            return _streamActiveMap[streamType];
        }

        public void SetIsStreamActive(StreamTypes streamType, bool? isStreamActive)
        {
            // As with IsDoorphone, null is stored but not applied, so channels keep their own
            // stream states.
            _streamActiveMap[streamType] = isStreamActive;
            if (!isStreamActive.HasValue) return;
            foreach (var secChannel in SecChannels)
            {
                // Support is checked per channel, so one call can enable a stream on some channels
                // and not on others.
                var streamSupported =_channelConnectionFeatures.IsStreamSupported(secChannel, streamType);
                // Example: with true, a channel that supports the stream is enabled and one that
                // does not is disabled; with false, every channel is disabled.
                secChannel.StreamsSettings[streamType].IsEnabled = isStreamActive.GetValueOrDefault() && streamSupported;
            }
        }

        public bool? IsMotionDetectorActive
        {
            get => _isMotionDetectorActive;
            set
            {
                _isMotionDetectorActive = value;
                // A new helper is built on each set, and null is passed on to it rather than
                // skipped as in the other setters.
                var motionDetectionSettings = new MultiChannelMotionDetectionSettings(SecChannels, new OneChannelMotionDetectorFeatures(_deviceInfoProvider));
                motionDetectionSettings.ApplyIsMotionDetectorEnabledSettings(_isMotionDetectorActive);
            }
        }
    }
}
