using System;
using System.Collections.Generic;

namespace Gardalor.ClientServer.Dto
{
    /// <summary>The answer to GetStreamsStatistics: the statistics of each camera asked about.</summary>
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
