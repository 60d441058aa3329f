using System;

namespace Gardalor.ClientServer.RemoteClientControl
{
    /// <summary>The view a desktop client is to show on a monitor; the client reads it.</summary>
    [Serializable, GardalorSerializable]
    public class ViewInfo
    {
    }
}
