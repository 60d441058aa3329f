/*
 * Statistics for one stream of a camera: its type, its status and its resolution, ready for JSON.
 */
using System;
using Gardalor.Config;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Gardalor.ClientServer.Dto
{
    [Serializable]
    [GardalorSerializable]
    public class StreamStatisticsDto
    {
        public StreamStatisticsDto(StreamTypes streamType, StreamsStatisticsStatus status, Resolution resolution)
        {
            StreamType = streamType;
            Resolution = resolution;
            Status = status;
        }

        /// <summary>
        /// StringEnumConverter writes the member name instead of the numeric value, as it also does
        /// for Status below.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public StreamTypes StreamType { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public StreamsStatisticsStatus Status { get; set; }
        /// <summary>
        /// Serialized with whatever shape Resolution itself defines.
        /// </summary>
        public Resolution Resolution { get; set; }
    }
}
