/*
 * Static helpers run when a device type is picked for a channel. ResetOnvifSettings drops
 * per-stream overrides and ONVIF settings for any non-ONVIF type. TryBuildDeviceParametersMap
 * copies the chosen type's parameter map into a new dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Config;
using Gardalor.IpDevices.Registration;
using Gardalor.RealTimeFrameProviding;
using Configurator.Common;

namespace Configurator.TabCameras.TabConnection
{
    /// <summary>
    /// Действия при выборе типа устройства
    /// </summary>
    static class BrandAndModelActions
    {
        /// <summary>
        /// Сброс настроек потоков, для типов устройств отличных от ONVIF
        /// </summary>
        public static void ResetOnvifSettings(System.Guid devTypeId, IChannelConnectionSettings channelConnectionSettings, ICameraStreamsSettingsEditor cameraStreamsSettingsEditor)
        {
            // ONVIF devices keep both their per-stream flags and OnvifSettings untouched.
            if (devTypeId == DeviceHelper.OnvifDeviceGuid)
                return;

            foreach (var cameraStreamSettings in cameraStreamsSettingsEditor.CameraStreamSettings.Values)
            {
                SubStreamParameters subStreamParameters = cameraStreamSettings.Parameters;
                // All three flags are set on every stream, so none of a stream's overrides survive
                // a switch to another type.
                subStreamParameters.IsUsingCamCompressionSetting = true;
                subStreamParameters.IsUsingCamFrameRateSetting = true;
                subStreamParameters.IsUsingCamResolutionSetting = true;
            }

            // Cleared only after the stream loop.
            channelConnectionSettings.OnvifSettings = null;
        }

        public static Dictionary<StreamTypes, Dictionary<VideoStreamFormats, DeviceParameters>> TryBuildDeviceParametersMap(System.Guid devTypeId, 
            DeviceInfoProvider deviceInfoProvider)
        {
            // ToDictionary builds a new outer dictionary, but the inner format maps are the same
            // references the provider returned.
            return deviceInfoProvider.GetDeviceParametersMap(devTypeId)
                .ToDictionary(deviceParams => deviceParams.Key, deviceParams => deviceParams.Value);
        }

    }
}
