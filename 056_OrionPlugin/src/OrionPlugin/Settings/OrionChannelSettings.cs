using System;
using System.Collections.Generic;

namespace OrionPlugin.Settings
{
    /// <summary>
    /// The device items (readers, zones, exits) whose events a channel raises; none means every event.
    /// </summary>
    [Serializable]
    public class OrionChannelSettings
    {
        public List<int> DeviceItemIds { get; set; } = new List<int>();
    }
}
