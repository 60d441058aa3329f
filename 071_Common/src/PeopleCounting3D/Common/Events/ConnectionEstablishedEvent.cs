using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace PeopleCounting3D.Common.Events
{
    /// <summary>
    /// The analyst connected to its sensor.
    /// </summary>
    [Serializable, GardalorSerializable]
    [Guid("23DA4353-43A7-475B-9872-13829A862E61")]
    public sealed class ConnectionEstablishedEvent : RawEvent
    {
    }
}
