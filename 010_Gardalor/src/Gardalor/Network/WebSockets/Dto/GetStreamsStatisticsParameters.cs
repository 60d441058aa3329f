using System;
using System.Collections.Generic;

namespace Gardalor.Network.WebSockets.Dto
{
    [Serializable, GardalorSerializable]
    public class GetStreamsStatisticsParameters
    {
        public List<Guid> CamerasIds { get; set; }
    }
}
