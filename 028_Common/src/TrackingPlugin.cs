/*
 * Plugin entry point whose Id returns the same Guid as its attribute. Initialize first configures
 * PluginContext from the host and then registers six tracking event types with the host as
 * external events.
 */
using Guid = System.Guid;

using System.Runtime.InteropServices;
using Gardalor;
using Gardalor.Analysis.TrackerNS;
using Tracking.Common.Events;

[Guid("FF28C80B-CCAF-4F57-82A6-3C8079771005")]
class TrackingPlugin : IPlugin
{
    public Guid Id => new Guid("FF28C80B-CCAF-4F57-82A6-3C8079771005");

    public string Name => "Tracking.Common";

    public string Company => "Contoso Vision";

    public void Initialize(IPluginHost host)
    {
        PluginContext.Configure(host);
        host.RegisterExternalEvent(typeof(TrackElementEvent));
        host.RegisterExternalEvent(typeof(TrackElementExEvent));
        host.RegisterExternalEvent(typeof(TrackResolveEvent));
        host.RegisterExternalEvent(typeof(TrackAlertEvent));
        host.RegisterExternalEvent(typeof(TrackAlertSaveableEvent));
        host.RegisterExternalEvent(typeof(TrackAlertZoneElementEvent));
    }
}
