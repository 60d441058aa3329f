using System;
using System.Runtime.InteropServices;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>The device refused the channel's login and password.</summary>
    [Serializable, GardalorSerializable]
    [Guid("6B0F3A52-1C7E-4D89-A2F4-5E9D8C1B7A36")]
    public class DeviceUnauthorizedErrorEvent : RawEvent
    {
    }
}
