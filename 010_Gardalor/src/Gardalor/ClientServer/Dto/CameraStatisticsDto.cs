/*
 * Statistics for one camera, sent as JSON: the camera id, an overall status and details for each
 * stream.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Gardalor.ClientServer.Dto
{
    [Serializable]
    [GardalorSerializable]
    public class CameraStatisticsDto
    {
        public CameraStatisticsDto(Guid cameraId, StreamsStatisticsStatus status, List<StreamStatisticsDto> streamsStatistics)
        {
            CameraId = cameraId;
            Status = status;
            StreamsStatistics = streamsStatistics;
        }

        public Guid CameraId { get; set; }

        /// <summary>
        /// Written as the enum member name rather than its number; get-only, so set only by the
        /// constructor.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public StreamsStatisticsStatus Status { get; }
        /// <summary>
        /// May be null: the Waiting placeholder result passes null here.
        /// </summary>
        public List<StreamStatisticsDto> StreamsStatistics { get; }
    }
}
