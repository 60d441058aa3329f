/*
 * Response listing the ids of the streams that were stopped successfully.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Gardalor.ClientServer.Owin.WebSockets.DTO
{
    [Serializable]
    [GardalorSerializable]
    public class StopMediaStreamsResponse
    {
        /// <summary>
        /// The sequence reference is stored as given, so a deferred query is enumerated only when
        /// serialized.
        /// </summary>
        public StopMediaStreamsResponse(IEnumerable<Guid> successfullyStoppedStreams)
        {
            SuccessfullyStoppedStreams = successfullyStoppedStreams;
        }

        /// <summary>
        /// Explicit camel-case JSON key.
        /// </summary>
        [JsonProperty("successfullyStoppedStreams")]
        public IEnumerable<Guid> SuccessfullyStoppedStreams { get; }
    }
}
