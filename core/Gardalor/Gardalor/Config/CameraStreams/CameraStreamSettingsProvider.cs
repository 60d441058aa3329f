namespace Gardalor.Config.CameraStreams
{
    /// <summary>
    /// The cameras' stream settings from the channels' configuration. Multicast streams go to one
    /// port per stream kind, two apart (the packet port and the control port after it).
    /// </summary>
    public class CameraStreamSettingsProvider : ICameraStreamSettingsProvider
    {
        private const int FirstMulticastPort = 20000;

        private readonly IChannelsConfigReader _channelsConfigReader;

        public CameraStreamSettingsProvider(IChannelsConfigReader channelsConfigReader)
        {
            _channelsConfigReader = channelsConfigReader;
        }

        public int GetMulticastPort(StreamTypes streamType)
        {
            return FirstMulticastPort + 2 * (int)streamType;
        }
    }
}
