using System;

namespace Gardalor.Archiving
{
    /// <summary>Sent by the archive after the last frame it has for a request.</summary>
    [Serializable, GardalorSerializable]
    public class EndOfArchiveFrame
    {
    }
}
