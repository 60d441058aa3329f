/*
 * Answers connection capability questions for a channel by passing its device type id to the
 * device info provider. Every result depends only on the device type and never on the channel's
 * own settings.
 */
using System.Linq;
using Gardalor;
using Gardalor.Config;

namespace Configurator.TabCamerasForSecObject.CommonConfigLogic
{
    internal class OneChannelConnectionFeatures : IOneChannelConnectionFeatures
    {
        private readonly DeviceInfoProvider _deviceInfoProvider;

        public OneChannelConnectionFeatures(DeviceInfoProvider deviceInfoProvider)
        {
            _deviceInfoProvider = deviceInfoProvider;
        }

        public bool IsSoundSupported(SecChannel secChannel)
        {
            return _deviceInfoProvider.SoundIsSupported(secChannel.DevTypeId);
        }

        public bool IsSecureConnectionSupported(SecChannel secChannel)
        {
            return _deviceInfoProvider.IsSecureConnectionSupported(secChannel.DevTypeId);
        }

        public bool IsOutputSoundSupported(SecChannel secChannel)
        {
            return _deviceInfoProvider.OutputSoundIsSupported(secChannel.DevTypeId);
        }

        public bool IsPtzSupported(SecChannel secChannel)
        {
            return _deviceInfoProvider.PtzIsSupported(secChannel.DevTypeId);
        }

        public bool IsStreamFormatSupported(SecChannel secChannel, StreamTypes streamType, VideoStreamFormats streamFormat)
        {
            // Format support is tested by membership in the provider's format list for that device
            // type and stream type, using LINQ Contains.
            return _deviceInfoProvider.GetVideoStreamFormats(secChannel.DevTypeId, streamType).Contains(streamFormat);
        }

        public bool IsStreamSupported(SecChannel secChannel, StreamTypes streamType)
        {
            // Stream support is asked of the provider directly rather than derived from the format
            // list.
            return _deviceInfoProvider.IsStreamSupported(secChannel.DevTypeId, streamType);
        }

        public bool IsIoSupported(SecChannel secChannel)
        {
            return _deviceInfoProvider.IoIsSupported(secChannel.DevTypeId);
        }
    }
}
