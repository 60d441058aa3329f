using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor
{
    /// <summary>
    /// A user of a client program signed in to the server; the initiator names the user and client.
    /// </summary>
    [Serializable, GardalorSerializable]
    [Guid("8C1F7E52-3A64-4B0D-9E21-6F5B2D7A4C93")]
    public class AuthorizationEvent : RawEvent
    {
    }
}
