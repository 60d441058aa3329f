using System;

namespace Gardalor.ClientServer.RemoteClientControl
{
    /// <summary>The grid a desktop client is to put on a monitor; the client reads it.</summary>
    [Serializable, GardalorSerializable]
    public class GridInfo
    {
    }
}
