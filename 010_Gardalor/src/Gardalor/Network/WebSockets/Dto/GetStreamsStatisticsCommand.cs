using System;
using Gardalor.ClientServer.WebSockets;

namespace Gardalor.Network.WebSockets.Dto
{
    /// <summary>Asks for the statistics of the cameras' streams.</summary>
    [Serializable, GardalorSerializable]
    public class GetStreamsStatisticsCommand : BaseClientCommand
    {
        public GetStreamsStatisticsParameters Parameters { get; set; }
    }
}
