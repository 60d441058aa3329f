/*
 * Plugin entry point whose Guid attribute equals its Id. On Initialize it sets up the diagnostics
 * hub with the host and registers MotionObjectEvent as an external event type.
 */
using System;
using System.Runtime.InteropServices;
using Gardalor;
using Gardalor.RealTimeFrameProviding;

[Guid("85E16CBC-E673-40D1-9D99-CA48784BBC74")]
internal sealed class InteractiveSearchCommonPlugin : IPlugin
{
    public Guid Id
    {
        get { return new Guid("85E16CBC-E673-40D1-9D99-CA48784BBC74"); }
    }
    public string Name
    {
        get { return "InteractiveSearch.Common"; }
    }
    public string Manufacturer
    {
        get { return "Example Vendor"; }
    }

    public void Initialize(IPluginHost host)
    {
        DiagnosticsHub.Initialize(host);
        host.RegisterExternalEvent(typeof(MotionObjectEvent));
    }
}
