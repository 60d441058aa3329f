using System;
using System.Collections.Generic;

namespace Gardalor.ClientServer.Videowall
{
    /// <summary>
    /// The video wall settings a config storage keeps beside the config: the view each monitor (by its
    /// number) shows, when they were last changed, and how the wall's grid is laid out.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class VideowallConfig
    {
        public VideowallConfig()
        {
        }

        public VideowallConfig(Dictionary<int, Guid> monitorViews, DateTime changedUtc, VideowallGridTypes videowallGridType)
        {
            MonitorViews = monitorViews;
            ChangedUtc = changedUtc;
            VideowallGridType = videowallGridType;
        }

        public Dictionary<int, Guid> MonitorViews { get; set; } = new Dictionary<int, Guid>();

        public DateTime ChangedUtc { get; set; }

        public VideowallGridTypes VideowallGridType { get; set; }
    }
}
