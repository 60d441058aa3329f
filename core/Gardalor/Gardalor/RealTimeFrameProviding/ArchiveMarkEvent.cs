using System;
using System.Runtime.InteropServices;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>A mark an operator put on the archive.</summary>
    [Serializable, GardalorSerializable]
    [Guid("6C2E3E0B-6A4B-4C62-9F4F-8A5C7A2B1E01")]
    public class ArchiveMarkEvent : RawEvent
    {
    }
}
