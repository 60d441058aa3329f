using System;
using System.Runtime.InteropServices;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// A face was detected in a channel's video; the face detector plug-in registers it.
    /// </summary>
    [Serializable, GardalorSerializable]
    [Guid("0B6C2E0A-6F43-4F0B-9A7E-2D5C8B1F4E37")]
    public class FaceDetectedEvent : RawEvent
    {
    }
}
