/*
 * Identifies a plugin to its host and, on initialization, registers AutoZoomEvent as an external
 * event type.
 */
using System;
using System.Runtime.InteropServices;

using Gardalor;

using AutoZoom;

[Guid("a82d87c3-7cf2-421d-aa70-4a6583d1e0c6")]
class AutoZoomPlugin : IPlugin
{
    /// <summary>
    /// Kept identical to the Guid attribute above, so Id and the type's attribute report one
    /// identity.
    /// </summary>
    const string PluginGuid = "a82d87c3-7cf2-421d-aa70-4a6583d1e0c6";
    public Guid Id { get { return new Guid(PluginGuid); } }
    public string Name { get { return Localization.Strings.Plugins.AutoZoom.AutoZoomPluginName; } }
    public string ProviderName { get { return "Macroscop"; } }
    public void Initialize(IPluginHost host)
    {
        host.RegisterExternalEvent(typeof (AutoZoomEvent));
    }
}
