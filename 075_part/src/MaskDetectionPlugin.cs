/*
 * Plugin entry point: when the host initializes it, it first stores host services in PluginContext
 * and then registers six event types with the host as external events.
 */
using Gardalor;
using System;
using System.Runtime.InteropServices;
[Guid("6BD43794-EB8D-4531-BDA2-1660793BD025")]
sealed class MaskDetectionPlugin : IPlugin {
    /// <summary>
    /// Returns the same GUID as the class attribute, parsing a new Guid value on each access.
    /// </summary>
    public Guid Id => new Guid("6BD43794-EB8D-4531-BDA2-1660793BD025");

    public string Name => "MaskDetection.Common";

    public string Company => "Contoso Systems";

    public void Initialize(IPluginHost host) {
        // Runs before the registrations, so PluginContext's app info, logger and host factory are
        // already set when they happen.
        PluginContext.Attach(host);
        host.RegisterExternalEvent(typeof(MaskDetection.Common.MaskDetectionVisualizationEvent));
        host.RegisterExternalEvent(typeof(MaskDetection.Common.MaskDetectionAlertEvent));
        host.RegisterExternalEvent(typeof(MaskDetection.Common.ModuleNotInstalled));
        host.RegisterExternalEvent(typeof(MaskDetection.Common.Events.NnEngineNotInitializedEvent));
        host.RegisterExternalEvent(typeof(MaskDetection.Common.MaskDetectionDebugTrajEvent));
        host.RegisterExternalEvent(typeof(MaskDetection.Common.Events.FpsEvent));
    }
}
