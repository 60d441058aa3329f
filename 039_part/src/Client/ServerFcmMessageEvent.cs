using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

/// <summary>A server's push message (FCM) relayed to the client.</summary>
[Serializable, GardalorSerializable]
[Guid("0E5C2D46-3F3A-4C1E-9B8A-2B1D7E6F5A02")]
public class ServerFcmMessageEvent : RawEvent
{
}
