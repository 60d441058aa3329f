using System;
using System.Collections.Generic;

namespace Gardalor.Analysis.TrackerNS
{
    /// <summary>
    /// A channel's settings of the old tracker, as old configs still hold them; the tracking plug-in
    /// upgrades them when it reads them.
    /// </summary>
    [Serializable]
    public class ChannelSettings
    {
        public List<Alert> Alerts = new List<Alert>();

        public ObjectClasses ObjectClasses;

        public bool UseAdvancedTracking;
    }
}
