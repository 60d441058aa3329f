using Gardalor.Config;
using Gardalor.Monitoring;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// The state of a channel's camera as the server sees it: connected while the server runs the
    /// channel (it has a real-time channel for it), else disconnected.
    /// </summary>
    public static class CameraStatisticsProvider
    {
        public static CameraStatistic GetCameraStatistic(SecChannel channel, object videoServer, IRtChannelsProvider rtChannelsProvider)
        {
            bool running = rtChannelsProvider != null && rtChannelsProvider.GetRealTimeCameraChannel(channel.Id) != null;
            return new CameraStatistic(channel.Id, running ? CameraStatus.Connected : CameraStatus.Disconnected);
        }
    }
}
