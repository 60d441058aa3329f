/*
 * Groups the channel's event-receiving options: a flag for object filtering and two lists of
 * monitored doors and devices, each entry a name with an id. Every list and nested object starts
 * non-null and empty, though the setters accept any value, including null.
 */
namespace Torvinix.Biostar2.Settings.ChannelSettings
{
    using Gardalor;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// All Biostar settings for Channel plugin.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class BiostarChannelSettings
    {
        private EventReceivingSettings _eventReceivingSettings = new EventReceivingSettings();
        public EventReceivingSettings EventReceivingSettings { get => _eventReceivingSettings; set => _eventReceivingSettings = value; }
    }

    [Serializable]
    [GardalorSerializable]
    [System.Diagnostics.DebuggerDisplay("{Name} {Id}")]
    public class BiostarMonitoringObject
    {
        /// <summary>
        /// Both values are plain strings with no default, so a new entry has a null Name and Id.
        /// </summary>
        private string _name;
        private string _id;

        public string Name { get => _name; set => _name = value; }
        public string Id { get => _id; set => _id = value; }
    }

    /// <summary>
    /// All Biostar event receiving settings.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class EventReceivingSettings
    {
        /// <summary>
        /// Both lists start empty, and filtering starts off. Assigning a list replaces the
        /// instance, so callers holding the old list no longer see changes.
        /// </summary>
        private List<BiostarMonitoringObject> _doorMonitoringList = new List<BiostarMonitoringObject>();
        private List<BiostarMonitoringObject> _deviceMonitoringList = new List<BiostarMonitoringObject>();

        /// <summary>
        /// List of doors to monitor
        /// </summary>
        public List<BiostarMonitoringObject> DoorMonitoringList { get => _doorMonitoringList; set => _doorMonitoringList = value; }

        /// <summary>
        /// List of devices to monitor
        /// </summary>
        public List<BiostarMonitoringObject> DeviceMonitoringList { get => _deviceMonitoringList; set => _deviceMonitoringList = value; }

        private bool _isObjectFilteringEnabled = false;
        public bool IsObjectFilteringEnabled { get => _isObjectFilteringEnabled; set => _isObjectFilteringEnabled = value; }
    }
}
