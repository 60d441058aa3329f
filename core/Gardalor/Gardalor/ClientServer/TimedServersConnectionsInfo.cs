using System;
using System.Collections.Generic;

namespace Gardalor.ClientServer
{
    /// <summary>When the storage last heard from each server of the system.</summary>
    [Serializable, GardalorSerializable]
    public class TimedServersConnectionsInfo
    {
        public Dictionary<Guid, DateTime> LastConnectionTimes { get; set; } = new Dictionary<Guid, DateTime>();
    }
}
