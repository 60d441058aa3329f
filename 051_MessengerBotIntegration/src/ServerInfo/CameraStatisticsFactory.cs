using Gardalor.Config;
using Gardalor.Monitoring;
using Gardalor.RealTimeFrameProviding;
using Gardalor.VGC.VideoServer;
using CameraStatistic = Gardalor.Monitoring.CameraStatistic;

/// <summary>A channel's statistic: connected while the server runs the channel, else disconnected.</summary>
internal static class CameraStatisticsFactory
{
    public static CameraStatistic GetCameraStatistic(SecChannel channel, VideoServer videoServer, IRtChannelsProvider rtChannelsProvider)
    {
        bool running = rtChannelsProvider.GetRealTimeCameraChannel(channel.Id) != null;
        return new CameraStatistic { Name = channel.Name, ConnectionStatus = running ? CameraStatus.Connected : CameraStatus.Disconnected };
    }
}
