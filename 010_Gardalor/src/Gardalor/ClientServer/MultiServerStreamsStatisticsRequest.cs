/*
 * Request body for the video server's statistics endpoint. CamerasIds stores the given enumerable
 * itself, so it is enumerated only when serialized.
 */
using System;
using System.Collections.Generic;

namespace Gardalor.ClientServer
{
    [Serializable]
    [GardalorSerializable]
    public class MultiServerStreamsStatisticsRequest
    {
        public MultiServerStreamsStatisticsRequest( IEnumerable<Guid> camerasIds )
        {
            CamerasIds = camerasIds;
        }

        public IEnumerable<Guid> CamerasIds { get; set; }
    }
}
