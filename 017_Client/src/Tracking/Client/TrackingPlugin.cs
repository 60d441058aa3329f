using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Gardalor;

namespace Tracking.Client
{
    /// <summary>
    /// The client side of tracking: the settings editor of the tracking analyst and its live overlay,
    /// drawn on channels where the analyst is set.
    /// </summary>
    [Guid("3B7E9C41-5D2A-4F68-A1C3-7E0D9B2F5A64")]
    internal class TrackingPlugin : IPlugin
    {
        private static readonly Guid TrackingAnalystId = new Guid("86C4DA90-11F3-4EF6-9420-8EAEB1D565A0");

        public string Name => "Tracking.Client";

        public void Initialize(IPluginHost host)
        {
            host.RegisterAnalystClient(typeof(TrackingAnalystClient));
            host.RegisterRTVisualizer(typeof(TrackerVisualiser), new List<Guid> { TrackingAnalystId });
        }
    }
}
