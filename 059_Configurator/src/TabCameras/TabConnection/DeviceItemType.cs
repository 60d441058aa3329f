/*
 * Kind of device item, with None as the explicit zero default.
 */
namespace Configurator.TabCameras.TabConnection
{
    public enum DeviceItemType
    {
        None = 0,
        Camera,
        VideoServer,
        Recorder,
        Doorphone
    }
}
