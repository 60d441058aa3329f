using System.Threading.Tasks;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// Sends camera commands to the camera devices. The device drivers are not part of this build: a
    /// command is logged as not delivered.
    /// </summary>
    public static class IpDeviceCommandsService
    {
        public static Task ExecuteCommandAsync(CameraCommand command)
        {
            return Task.Run(() => ErrorLogger.GetLogger("IpDeviceCommands").LogError(
                "No device driver to execute " + command.GetType().Name + " on channel " + command.ChannelId));
        }
    }
}
