/*
 * Edits several connection features across a list of channels at once through tri-state
 * properties. Each setter writes to every channel immediately. Null only stores the value, false
 * switches the feature off, and true sets each channel to whatever the injected connection-feature
 * object reports it supports. Switching sound, transmit sound or I/O processing off leaves
 * doorphone channels untouched, while secure connection and PTZ are cleared on every channel.
 * Members with no multi-channel meaning return fixed defaults and ignore writes, and the count
 * methods read the channels' current flags.
 */
using System.Collections.Generic;
using System.Linq;
using Gardalor.CameraAnalytics.Settings;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Tour;

namespace Configurator.TabCamerasForSecObject.CommonConfigLogic
{
    internal class MultiChannelCameraFeaturesSettings : ICameraFeaturesSettings
    {
        /// <summary>
        /// Answers, for each channel, whether a feature is supported; it is consulted only when a
        /// property is set to true.
        /// </summary>
        private readonly IOneChannelConnectionFeatures _channelConnectionFeatures;
        /// <summary>
        /// Holds the last value assigned through each property. The getters return this rather than
        /// the channels' state, so after setting true the getter reports true even though
        /// unsupported channels still have the flag off.
        /// </summary>
        private bool? _isSecureConnectionEnabled;
        private bool? _isSoundActive;
        private bool? _isTransmitSoundActive;
        private bool? _isPtzActive;
        private bool? _isIoProcessingActive;

        public MultiChannelCameraFeaturesSettings(
            List<SecChannel> secChannels,
            IOneChannelConnectionFeatures channelConnectionFeatures
        )
        {
            SecChannels = secChannels;
            _isIoProcessingActive = null;
            _isPtzActive = null;
            _isSoundActive = null;
            _isTransmitSoundActive = null;
            _channelConnectionFeatures = channelConnectionFeatures;
        }

        public List<SecChannel> SecChannels { get; }

        /// <summary>
        /// Single-channel values with no common form here: the getter returns a fixed default and
        /// the setter discards its input.
        /// </summary>
        public int SoundVolume
        {
            get => 0;
            set { }
        }

        public PanoramicMode PanoramicMode
        {
            get => default(PanoramicMode);
            set { }
        }

        public WasherParameters WasherParameters
        {
            get => default(WasherParameters);
            set { }
        }

        /// <summary>
        /// Returns null, not an empty list, and discards any tours assigned to it.
        /// </summary>
        public List<PtzTour> PtzTours
        {
            get => null;
            set { }
        }

        /// <summary>
        /// Example with two channels, one supporting secure connection: setting true turns it on
        /// for that channel and off for the other, and setting false turns it off on both.
        /// </summary>
        public bool? IsSecureConnectionEnabled
        {
            get => _isSecureConnectionEnabled;
            set
            {
                _isSecureConnectionEnabled = value;
                if (!_isSecureConnectionEnabled.HasValue)
                {
                    return;
                }

                foreach (var secChannel in SecChannels)
                {
                    if (!_isSecureConnectionEnabled.Value)
                    {
                        secChannel.IsSecureConnectionEnabled = false;
                        continue;
                    }
                    var active = _channelConnectionFeatures.IsSecureConnectionSupported(secChannel);
                    secChannel.IsSecureConnectionEnabled = active;
                }
            }
        }

        public bool? IsSoundActive
        {
            get => _isSoundActive;
            set
            {
                _isSoundActive = value;
                if (!_isSoundActive.HasValue)
                {
                    return;
                }

                foreach (var secChannel in SecChannels)
                {
                    // Doorphone channels keep their sound state when sound is switched off for the
                    // group; when it is switched on, they follow support like the other channels.
                    if (!_isSoundActive.Value)
                    {
                        if  (!secChannel.IsDoorphone) { 
                            secChannel.IsSoundOn = false; 
                        }
                        continue;
                    }
                    var active = _channelConnectionFeatures.IsSoundSupported(secChannel);
                    secChannel.IsSoundOn = active;
                }
            }
        }

        public bool? IsTransmitSoundActive
        {
            get => _isTransmitSoundActive;
            set
            {
                _isTransmitSoundActive = value;
                if (!_isTransmitSoundActive.HasValue)
                {
                    return;
                }

                foreach (var secChannel in SecChannels)
                {
                    if (!_isTransmitSoundActive.Value)
                    {
                        if (!secChannel.IsDoorphone)
                        {
                            secChannel.IsTransmitSoundOn = false;
                        }
                        continue;
                    }
                    // Transmit sound is checked with IsOutputSoundSupported, a separate capability
                    // from the one used for sound.
                    var active = _channelConnectionFeatures.IsOutputSoundSupported(secChannel);
                    secChannel.IsTransmitSoundOn = active;
                }
            }
        }

        public bool? IsPtzActive
        {
            get => _isPtzActive;
            set
            {
                _isPtzActive = value;
                if (!_isPtzActive.HasValue)
                {
                    return;
                }

                foreach (var secChannel in SecChannels)
                {
                    // PTZ has no doorphone exception, so false clears it on every channel.
                    if (!_isPtzActive.Value)
                    {
                        secChannel.IsPTZ = false;
                        continue;
                    }
                    var active = _channelConnectionFeatures.IsPtzSupported(secChannel);
                    secChannel.IsPTZ = active;
                }
            }
        }

        public bool? IsIoProcessingActive
        {
            get => _isIoProcessingActive;
            set
            {
                _isIoProcessingActive = value;
                if (!_isIoProcessingActive.HasValue)
                {
                    return;
                }

                foreach (var secChannel in SecChannels)
                {
                    // As with sound, doorphone channels keep their I/O flag when the group value
                    // is false.
                    if (!_isIoProcessingActive.Value)
                    {
                        if (!secChannel.IsDoorphone)
                        {
                            secChannel.IsIOProcessingOn = false;
                        }
                        continue;
                    }
                    var active = _channelConnectionFeatures.IsIoSupported(secChannel);
                    secChannel.IsIOProcessingOn = active;
                }
            }
        }

        /// <summary>
        /// Each count reads the current channel flags, so it reflects the outcome of the support
        /// checks rather than the stored tri-state value.
        /// </summary>
        public int GetCountOfChannelsWithTransmitSoundActive()
        {
            return SecChannels.Count(channel => channel.IsTransmitSoundOn);
        }

        public int GetCountOfChannelsWithPtzActive()
        {
            return SecChannels.Count(channel => channel.IsPTZ);
        }

        public int GetCountOfChannelsWithIoActive()
        {
            return SecChannels.Count(channel => channel.IsIOProcessingOn);
        }

        /// <summary>
        /// A plain auto-property that none of the methods in this class read or write.
        /// </summary>
        public CameraBuiltInAnalystSettingsHolder CameraBuiltInAnalystSettingsHolder { get; set; }

        public int GetCountOfChannelsWithSecureConnectionEnabled()
        {
            return SecChannels.Count(channel => channel.IsSecureConnectionEnabled);
        }

        /// <summary>
        /// Total number of channels in the list, including doorphones and channels that support
        /// none of the features.
        /// </summary>
        public int GetAllChannelsCount()
        {
            return SecChannels.Count;
        }

        public int GetCountOfChannelsWithSoundActive()
        {
            return SecChannels.Count(channel => channel.IsSoundOn);
        }
    }
}
