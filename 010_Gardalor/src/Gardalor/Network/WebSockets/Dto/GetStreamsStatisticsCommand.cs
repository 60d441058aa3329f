using System;
using Gardalor.ClientServer.WebSockets;

namespace Gardalor.Network.WebSockets.Dto
{
    /// <summary>Asks for the streams statistics of cameras (of every enabled camera without ids).</summary>
    [Serializable, GardalorSerializable]
    public class GetStreamsStatisticsCommand : BaseClientCommand
    {
        public GetStreamsStatisticsParameters Parameters { get; set; }
    }
}
