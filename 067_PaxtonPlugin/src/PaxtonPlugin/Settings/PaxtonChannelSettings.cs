/*
 * Holds the filtering choices for one channel: four lists of Paxton IDs and a switch for filtering
 * by objects. The lists start empty, and the switch starts on. Each setter stores whatever list it
 * is given.
 */
using System;
using System.Collections.Generic;

namespace PaxtonPlugin.Settings
{
    [Serializable]
    [GardalorSerializable]
    internal class PaxtonChannelSettings
    {
        private List<int> _userIdList = new List<int>();

        public List<int> UserIdList
        {
            set => _userIdList = value;
            get => _userIdList;
        }

        private List<int> _deviceIdList = new List<int>();

        public List<int> DeviceIdList
        {
            set => _deviceIdList = value;
            get => _deviceIdList;
        }

        private List<int> _doorIdList = new List<int>();

        public List<int> DoorIdList
        {
            set => _doorIdList = value;
            get => _doorIdList;
        }

        private List<int> _operatorIdList = new List<int>();

        public List<int> OperatorIdList
        {
            set => _operatorIdList = value;
            get => _operatorIdList;
        }

        /// <summary>
        /// A new channel starts with filtering by objects turned on.
        /// </summary>
        private bool _isFilteringByObjects = true;

        public bool IsFilteringByObjects
        {
            set => _isFilteringByObjects = value;
            get => _isFilteringByObjects;
        }
    }
}
