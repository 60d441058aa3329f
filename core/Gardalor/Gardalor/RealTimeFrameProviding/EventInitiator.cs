using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// Who caused an event: a user or a part of the system.
    /// </summary>
    [Serializable, GardalorSerializable]
    public abstract class EventInitiator
    {
    }
}
