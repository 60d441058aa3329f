using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace PeopleCounting3D.Common.Events
{
    /// <summary>
    /// The analyst lost its sensor; it keeps reconnecting.
    /// </summary>
    [Serializable, GardalorSerializable]
    [Guid("B2147D72-AC4D-4737-93CC-983CC8CB29E9")]
    public sealed class ConnectionLostEvent : RawEvent
    {
    }
}
