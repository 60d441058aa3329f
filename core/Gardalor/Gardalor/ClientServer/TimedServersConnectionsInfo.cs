using System;
using System.Collections.Generic;

namespace Gardalor.ClientServer
{
    /// <summary>When the storage last heard from each server of the system.</summary>
    [Serializable, GardalorSerializable]
    public class TimedServersConnectionsInfo
    {
        public TimedServersConnectionsInfo()
        {
        }

        public TimedServersConnectionsInfo(Dictionary<Guid, DateTime> lastConnectionTimes, DateTime currentStorageTimeUtc)
        {
            LastConnectionTimes = new Dictionary<Guid, DateTime>(lastConnectionTimes);
            CurrentStorageTimeUtc = currentStorageTimeUtc;
        }

        public Dictionary<Guid, DateTime> LastConnectionTimes { get; set; } = new Dictionary<Guid, DateTime>();

        /// <summary>LastConnectionTimes under the name the configurator's servers list reads.</summary>
        [Newtonsoft.Json.JsonIgnore]
        public Dictionary<Guid, DateTime> ServerToLastConfigStorageConnectionTimeMap => LastConnectionTimes;

        /// <summary>The storage's clock (UTC) when it answered, to compare the connection times with.</summary>
        public DateTime CurrentStorageTimeUtc { get; set; }
    }
}
