/*
 * Editor for one stream's settings across cameras: two nullable availability flags and counts of
 * cameras matching a stream state, format or role.
 */
using Gardalor.Config;

namespace Configurator.Common
{
    interface ICameraStreamSettingsEditor
    {
        bool? IsStreamAvailableForDesktopClient { get; set; }

        bool? IsStreamAvailableForMobileClients { get; set; }

        int GetCountOfCamerasWithEnabledStream();

        int GetCountOfCamerasWithSelectedStreamFormat(VideoStreamFormats selectedStreamFormat);

        int GetCountOfCamerasWithRoleOnStream(CameraStreamRole cameraStreamRole);
    }
}
