using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

/// <summary>A server's message to the client's user (UCM).</summary>
[Serializable, GardalorSerializable]
[Guid("0E5C2D46-3F3A-4C1E-9B8A-2B1D7E6F5A01")]
public class ServerUcmMessageEvent : RawEvent
{
}
