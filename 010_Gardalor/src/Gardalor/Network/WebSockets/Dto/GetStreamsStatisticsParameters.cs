using System;
using System.Collections.Generic;

namespace Gardalor.Network.WebSockets.Dto
{
    [Serializable, GardalorSerializable]
    public class GetStreamsStatisticsParameters
    {
        /// <summary>The cameras asked about; null for every enabled camera.</summary>
        public List<Guid> CamerasIds { get; set; }
    }
}
