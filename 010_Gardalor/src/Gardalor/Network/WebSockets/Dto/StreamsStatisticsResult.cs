using System;
using System.Collections.Generic;
using Gardalor.ClientServer.Dto;

namespace Gardalor.Network.WebSockets.Dto
{
    /// <summary>The answer to GetStreamsStatistics.</summary>
    [Serializable, GardalorSerializable]
    public class StreamsStatisticsResult
    {
        public StreamsStatisticsResult(List<CameraStatisticsDto> camerasStatistics)
        {
            CamerasStatistics = camerasStatistics;
        }

        public List<CameraStatisticsDto> CamerasStatistics { get; }
    }
}
