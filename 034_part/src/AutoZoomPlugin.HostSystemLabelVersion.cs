/*
 * Declares a plugin that reports a fixed id, localized name and host label, and registers one
 * event type with the host when initialized.
 */
using System;
using System.Runtime.InteropServices;

[Guid("a82d87c3-7cf2-421d-aa70-4a6583d1e0c6")]
internal class AutoZoomPlugin : Gardalor.IPlugin
{
    public Guid Id
    {
        get
        {
            // Same value as the class's Guid attribute, so both identify the plugin identically.
            return new Guid("a82d87c3-7cf2-421d-aa70-4a6583d1e0c6");
        }
    }

    public string Name
    {
        get
        {
            return Localization.Strings.Plugins.AutoZoom.AutoZoomPluginName;
        }
    }

    public string HostSystemLabel
    {
        get
        {
            return "Brirarel";
        }
    }

    public void Initialize(Gardalor.IPluginHost host)
    {
        // Passes the event type itself, not an instance.
        host.RegisterExternalEvent(typeof(AutoZoom.AutoZoomEvent));
    }
}
