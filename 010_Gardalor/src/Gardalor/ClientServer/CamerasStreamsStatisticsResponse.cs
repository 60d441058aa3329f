/*
 * Carries the per-camera statistics list returned by the video server. The list is set once
 * through the constructor and exposed read-only.
 */
using System;
using System.Collections.Generic;
using Gardalor.ClientServer.Dto;

namespace Gardalor.ClientServer
{
    [Serializable]
    [GardalorSerializable]
    public class CamerasStreamsStatisticsResponse
    {
        public CamerasStreamsStatisticsResponse( List<CameraStatisticsDto> camerasStatistics )
        {
            CamerasStatistics = camerasStatistics;
        }

        public List<CameraStatisticsDto> CamerasStatistics { get; }
    }
}
