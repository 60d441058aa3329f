using System;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// The server's answer that it took a packet and waits for the next one.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class ServerTransferComplete
    {
    }
}
