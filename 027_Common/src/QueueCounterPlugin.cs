/*
 * Plugin entry point that identifies itself to the host and, on Initialize, stores the host
 * services in PluginHostContext and then registers the event types it can raise.
 */
using System;
using System.Runtime.InteropServices;
using Gardalor;
using Gardalor.IO;
using QueueCounter.Common;
using QueueCounter.Common.Events;
// ReSharper disable HeuristicUnreachableCode
// ReSharper disable LoopCanBeConvertedToQuery
// ReSharper disable ConditionIsAlwaysTrueOrFalse
#pragma warning disable 162

[Guid("b2cf10dc-70e2-49a8-a88e-4dada259e575")]
internal sealed class QueueCounterPlugin : IPlugin
{
    public string VendorName => "Example Vendor Ltd";
    /// <summary>
    /// Must stay equal to the value in the class's Guid attribute.
    /// </summary>
    public Guid Id => new Guid("b2cf10dc-70e2-49a8-a88e-4dada259e575");
    public string Name => Localization.Strings.Plugins.QueueCounter.QueueCounterPluginName;

    public void Initialize(IPluginHost host)
    {
        // Runs first so that the logger and the other host services are set before any later code
        // reads them.
        PluginHostContext.InitializeFromHost(host);
        host.RegisterExternalEvent(typeof(QueueCountEvent));
        host.RegisterExternalEvent(typeof(QueueCountVisEvent));
        host.RegisterExternalEvent(typeof(VisualizationEvent));
        host.RegisterExternalEvent(typeof(QueueCountAlertEvent));
        host.RegisterExternalEvent(typeof(ModuleNotInstalledEvent));
        host.RegisterExternalEvent(typeof(NnEngineNotInitializedEvent));
    }
}
