/*
 * Serializable settings that choose which objects, grouped by object type, incoming events are
 * filtered against. The constructor creates an empty list only for the type flags set in the
 * supported mask, so other types get no key. ExternalSystemEventHandler reads both the map and
 * IsObjectFilteringEnabled to decide which events pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace ExternalSystems.Common.Events
{
    [Serializable]
    [GardalorSerializable]
    public abstract class EventReceivingSettings
    {
        private bool _isObjectFilteringEnabled;
        private Dictionary<ExternalSystemObjectTypes, List<MonitoringObject>> _monitoringObjects = new Dictionary<ExternalSystemObjectTypes, List<MonitoringObject>>();

        protected EventReceivingSettings(ExternalSystemObjectTypes supportedSystemObjectTypes)
        {
            // Enum.GetValues yields each named flag, so a mask of Devices | Doors produces entries
            // for both Devices and Doors.
            var systemObjectTypes = Enum.GetValues(typeof(ExternalSystemObjectTypes)).Cast<ExternalSystemObjectTypes>();
            foreach (var systemObjectType in systemObjectTypes)
            {
                if (!supportedSystemObjectTypes.HasFlag(systemObjectType))
                {
                    continue;
                }

                _monitoringObjects[systemObjectType] = new List<MonitoringObject>();
            }
        }
        
        [JsonProperty]
        public Dictionary<ExternalSystemObjectTypes, List<MonitoringObject>> MonitoringObjects
        {
            get { return _monitoringObjects; }
            // The setter replaces the whole map, including the per-type lists built by the
            // constructor.
            set { _monitoringObjects = value; }
        }

        [JsonProperty]
        public bool IsObjectFilteringEnabled
        {
            get { return _isObjectFilteringEnabled; }
            set { _isObjectFilteringEnabled = value; }
        }
    }

    [Serializable]
    [GardalorSerializable]
    [System.Diagnostics.DebuggerDisplay("{Key} {Name}")]
    public class MonitoringObject
    {
        /// <summary>
        /// Event filtering compares only Key against the key extracted from an event; Name plays no
        /// part in that check.
        /// </summary>
        public string Key { get; set; }
        public string Name { get; set; }
    }
}
