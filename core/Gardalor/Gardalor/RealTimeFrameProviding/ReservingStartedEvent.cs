using System;
using System.Runtime.InteropServices;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>A standby server started serving the channels of a server that went down.</summary>
    [Serializable, GardalorSerializable]
    [Guid("3B9E5C1A-2F47-4D8B-A6E3-7C0D5B91F2A4")]
    public class ReservingStartedEvent : RawEvent
    {
    }
}
