/*
 * Per-channel settings for filtering incoming events by device name. When IsFilteringByObjects is
 * false the list is ignored. When it is true, only names in the list pass, so an empty list lets
 * no event through.
 */
using System;
using System.Collections.Generic;

namespace Lanviza.Settings.ChannelSpecificSettings
{
    [Serializable]
    [GardalorSerializable]
    public class LanvizaEventReceivingSettings
    {
        private bool _isFilteringByObjects = false;
        public bool IsFilteringByObjects
        {
            get
            {
                return _isFilteringByObjects;
            }
            set
            {
                _isFilteringByObjects = value;
            }
        }

        private List<string> _deviceNames = new List<string>();
        public List<string> DeviceNames
        {
            get
            {
                return _deviceNames;
            }
            set
            {
                _deviceNames = value;
            }
        }
    }
}
