using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// An event caused by a part of the system.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class SystemInitiator : EventInitiator
    {
        public SystemInitiator(SystemInitiatorTypes type)
        {
            Type = type;
        }

        public SystemInitiatorTypes Type { get; }
    }
}
