/*
 * Plugin entry point: Initialize sets up PluginServices first, since other code fetches the host
 * through it, then registers the analyst client and the live visualiser.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Gardalor;
using Localization.Strings.Plugins;

[Guid("0D4F85D2-1859-490C-9644-66BAFCCB814C")]
class QueueCounterPlugin : IPlugin
{
    public Guid Id { get { return new Guid("0D4F85D2-1859-490C-9644-66BAFCCB814C"); } }
    public string Name { get { return CrowdCounter.CrowdCounterPluginName; } }
    public string Vendor { get { return "Macroscop"; } }

    public void Initialize(IPluginHost host)
    {
        PluginServices.Initialize(host);

        host.RegisterAnalystClient(typeof(QueueCounterAnalystClient));
        // The visualiser is registered only for the single identifier in this filter list.
        List<Guid> filterList = new List<Guid> { Guid.Parse("{AFB97843-1E21-432D-92D7-B7A8E271B321}") };
        host.RegisterRTVisualizer(typeof(QueueCountVisualiser), filterList);
    }
}
