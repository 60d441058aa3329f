using System;
using System.Collections.Generic;
using System.Windows;
using GUISDK;

namespace HardHatDetection.Common
{
    /// <summary>
    /// A channel's hard-hat detector settings: its alerts, the smallest and largest worker (in fractions
    /// of the frame), the zone watched and whether the neural-network tracking is used.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class ChannelSpecificSettings
    {
        public ChannelSpecificSettings(List<AlertInfo> alertInfos, Rect minObjectSize, Rect maxObjectSize, ZoneBase zone, bool useAdvancedTracking)
        {
            AlertInfos = alertInfos;
            MinObjectSize = minObjectSize;
            MaxObjectSize = maxObjectSize;
            Zone = zone;
            UseAdvancedTracking = useAdvancedTracking;
        }

        public List<AlertInfo> AlertInfos { get; }

        public Rect MinObjectSize { get; }

        public Rect MaxObjectSize { get; }

        public ZoneBase Zone { get; }

        public bool UseAdvancedTracking { get; }
    }
}
