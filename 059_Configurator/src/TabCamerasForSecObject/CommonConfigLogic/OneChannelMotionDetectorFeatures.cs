/*
 * Decides which motion detection options a channel may use, building most checks on
 * CanUseInternalMotionDetector. That check needs a channel that is not registrator-only and has
 * detection enabled. Several options are also withheld for the device type whose id equals
 * DeviceHelper.PerseeDeviceGuid. The device-side detector additionally needs provider support for
 * motion detection.
 */
using Gardalor.Config;
using Configurator.Common;

namespace Configurator.TabCamerasForSecObject.CommonConfigLogic
{
    internal class OneChannelMotionDetectorFeatures : IOneChannelMotionDetectorFeatures
    {
        private readonly DeviceInfoProvider _deviceInfoProvider;

        public OneChannelMotionDetectorFeatures(DeviceInfoProvider deviceInfoProvider)
        {
            _deviceInfoProvider = deviceInfoProvider;
        }

        public bool CanTurnOnMotionDetector(SecChannel secChannel)
        {
            return !secChannel.IsOnlyRegistratorChannel;
        }

        public bool CanTurnOffMotionDetector(SecChannel secChannel)
        {
            // Only channels of that one device type are unable to turn the detector off.
            return secChannel.DevTypeId != DeviceHelper.PerseeDeviceGuid;
        }

        public bool CanUseInternalMotionDetector(SecChannel secChannel)
        {
            return CanTurnOnMotionDetector(secChannel)
                   && secChannel.IsMotionDetectorEnabled;
        }

        public bool CanUseDeviceMotionDetector(SecChannel secChannel)
        {
            return _deviceInfoProvider.MotionDetectionIsSupported(secChannel.DevTypeId)
                   && secChannel.DevTypeId != DeviceHelper.PerseeDeviceGuid
                   && CanUseInternalMotionDetector(secChannel);
        }

        public bool IsAltStreamTypeForAnalyseEnabled(SecChannel secChannel)
        {
            // Depends on the alternate-streams flag alone, unlike the other checks here.
            return secChannel.UseAlternativeStreams;
        }

        public bool IsMotionStartEndEventEnabled(SecChannel secChannel)
        {
            return CanUseInternalMotionDetector(secChannel) && secChannel.DevTypeId != DeviceHelper.PerseeDeviceGuid;
        }

        public bool IsInternalMotionDetectorActive(SecChannel secChannel)
        {
            // The internal detector counts as active only while the camera's own detector flag is
            // off.
            return CanUseInternalMotionDetector(secChannel) && !secChannel.IsCamMDEnabled;
        }

        public bool CanUseAnalyzeTemp(SecChannel secChannel)
        {
            // Temperature analysis and I-frame-only mode exclude each other: this check needs
            // UseOnlyIFrame off, and CanUseOnlyIFrame needs IsUseAnalyzeTemp off.
            return CanUseInternalMotionDetector(secChannel)
                   && secChannel.DevTypeId != DeviceHelper.PerseeDeviceGuid
                   && !secChannel.UseOnlyIFrame;
        }

        public bool CanUseOnlyIFrame(SecChannel secChannel)
        {
            // The analysis stream's format is read before the guards, so the lookup runs for every
            // channel; an H261 format rules out I-frame-only analysis.
            VideoStreamFormats format = secChannel.StreamsSettings[secChannel.AnalyseStreamType].Parameters.StreamFormat;
            if (!CanUseInternalMotionDetector(secChannel))
            {
                return false;
            }

            if (secChannel.DevTypeId == DeviceHelper.PerseeDeviceGuid)
            {
                return false;
            }

            return format != VideoStreamFormats.H261 && !secChannel.IsUseAnalyzeTemp;
        }
    }
}
