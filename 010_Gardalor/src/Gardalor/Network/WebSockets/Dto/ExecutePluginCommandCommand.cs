using System;
using Gardalor.ClientServer.WebSockets;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Network.WebSockets.Dto
{
    /// <summary>Hands an analyst's command to the server that runs the analyst.</summary>
    [Serializable, GardalorSerializable]
    public class ExecutePluginCommandCommand : BaseClientCommand
    {
        public PluginChannelCommand PluginCommand { get; set; }
    }
}
