/*
 * Identifies the plugin to the host and, on initialization, registers the settings client and a
 * real-time visualizer.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Gardalor;

namespace PeopleCounting3D.Client.Persee
{
    [Guid("19E81851-F745-4F71-AE70-1D4B7BC3900B")]
    internal sealed class PluginDefinition : IPlugin
    {
        public Guid Id => new Guid("19E81851-F745-4F71-AE70-1D4B7BC3900B");
        public string Name => "PeopleCounting3DPersee.Client";

        public string Manufacturer => "Northwind Vision Ltd";

        public void Initialize(IPluginHost host)
        {
            host.RegisterAnalystClient(typeof(PerseeClient));

            // The visualizer is registered with a list holding the same identifier used in this
            // plugin's Guid attribute and Id.
            var guids = new List<Guid> { Guid.Parse("19E81851-F745-4F71-AE70-1D4B7BC3900B") };
            host.RegisterRTVisualizer(typeof(Visualizer), guids);
        }
    }
}
