using System;

namespace Gardalor.ClientServer.WebSockets
{
    /// <summary>
    /// Sent now and then to keep a web socket connection open.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class KeepAliveCommand : BaseClientCommand
    {
    }
}
