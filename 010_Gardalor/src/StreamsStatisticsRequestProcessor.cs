using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ClientServer.Dto;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using Gardalor.RealTimeFrameProviding.Statistics;

/// <summary>
/// The video server's statistics endpoint (POST /streamsstatistics, a MultiServerStreamsStatisticsRequest as
/// JSON): for each camera asked about (every channel of this server when none is named) the frame size of
/// each stream it receives, Ready once a frame size of the camera is known, Waiting before that or when the
/// camera does not run here. The answer is a CamerasStreamsStatisticsResponse as JSON.
/// </summary>
[RawRequestProcessorRegInfo(NeedAuth = true, RequestName = "streamsstatistics", RequestProcessorType = typeof(StreamsStatisticsRequestProcessor), NeedLicense = false)]
internal class StreamsStatisticsRequestProcessor : RawRequestProcessor
{
    private static readonly ChannelStreamTypes[] CameraStreams = { ChannelStreamTypes.Main, ChannelStreamTypes.Alternative };

    private readonly IChannelsConfigReader _channelsConfigReader;

    public StreamsStatisticsRequestProcessor(IChannelsConfigReader channelsConfigReader)
    {
        _channelsConfigReader = channelsConfigReader;
    }

    public override void Execute()
    {
        var request = JsonDeserializer.Deserialize<MultiServerStreamsStatisticsRequest>(GetRequest().GetRawContent());
        IEnumerable<Guid> camerasIds = request?.CamerasIds
            ?? _channelsConfigReader.SecChannels.Where(channel => !channel.IsDisabled && GlobalSettings.IsChannelAvailable(channel.Id)).Select(channel => channel.Id);
        var response = new CamerasStreamsStatisticsResponse(camerasIds.Select(GetCameraStatistics).ToList());
        byte[] data = Encoding.UTF8.GetBytes(JsonDeserializer.Serialize(response));
        GetResponse().ContentType = "application/json";
        GetResponse().ContentLength64 = data.Length;
        GetResponse().GetOutputStream().Write(data, 0, data.Length);
    }

    private static CameraStatisticsDto GetCameraStatistics(Guid cameraId)
    {
        RealTimeCameraChannel channel = GlobalSettings.GetServerRealTimeCameraChannel(cameraId);
        var streams = new List<StreamStatisticsDto>();
        if (channel != null)
        {
            StreamsStatistics statistics = channel.GetStreamsStatistics();
            foreach (ChannelStreamTypes streamType in CameraStreams)
            {
                StreamStatistics streamStatistics;
                StreamSizeStatistic size;
                if (statistics.TryGetStreamStatistics(streamType, out streamStatistics) && streamStatistics.TryGetStreamSize(out size))
                {
                    streams.Add(new StreamStatisticsDto(streamType.ToStreamType(), StreamsStatisticsStatus.Ready, new Resolution(size.Size.Width, size.Size.Height)));
                }
            }
        }
        return streams.Any()
            ? new CameraStatisticsDto(cameraId, StreamsStatisticsStatus.Ready, streams)
            : new CameraStatisticsDto(cameraId, StreamsStatisticsStatus.Waiting, null);
    }
}
