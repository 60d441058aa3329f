/*
 * Serializable container for event-reception options: a flag for object filtering and three lists
 * of ZkBioSecurityMonitoringObject entries, one each for devices, doors and readers. Each list
 * starts empty, so a new instance can be iterated without null checks. The setters store whatever
 * reference they receive, including null.
 */
using Gardalor;
using System;
using System.Collections.Generic;

namespace ZkBioSecurity.Settings.ChannelSettings
{
    [Serializable]
    [GardalorSerializable]
    public class EventReceivingSettings
    {
        private bool _isObjectFilteringEnabled;

        private List<ZkBioSecurityMonitoringObject> _deviceMonitoringList =
            new List<ZkBioSecurityMonitoringObject>();

        private List<ZkBioSecurityMonitoringObject> _doorMonitoringList =
            new List<ZkBioSecurityMonitoringObject>();

        private List<ZkBioSecurityMonitoringObject> _readerMonitoringList =
            new List<ZkBioSecurityMonitoringObject>();

        public List<ZkBioSecurityMonitoringObject> DeviceMonitoringList
        {
            get { return _deviceMonitoringList; }
            set { _deviceMonitoringList = value; }
        }

        public List<ZkBioSecurityMonitoringObject> DoorMonitoringList
        {
            get { return _doorMonitoringList; }
            set { _doorMonitoringList = value; }
        }

        public List<ZkBioSecurityMonitoringObject> ReaderMonitoringList
        {
            get { return _readerMonitoringList; }
            set { _readerMonitoringList = value; }
        }

        /// <summary>
        /// Defaults to false. This class only stores the flag and does not apply it to the lists
        /// itself.
        /// </summary>
        public bool IsObjectFilteringEnabled
        {
            get { return _isObjectFilteringEnabled; }
            set { _isObjectFilteringEnabled = value; }
        }
    }
}
