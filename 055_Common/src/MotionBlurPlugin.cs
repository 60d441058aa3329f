/*
 * Identifies the plugin to the host by a fixed Guid, name and manufacturer. On Initialize it hands
 * the host to PluginContext, which sets up the shared logger.
 */
using System;
using System.Runtime.InteropServices;
using Gardalor;

[Guid("D1DF4D7D-05D4-4895-8327-C095B9ACF7FB")]
internal sealed class MotionBlurPlugin : IPlugin
{
    public Guid Id
    {
        get { return new Guid("D1DF4D7D-05D4-4895-8327-C095B9ACF7FB"); }
    }

    public string Name
    {
        get { return "MotionBlur.Common"; }
    }

    public string Manufacturer
    {
        get { return "Example Vendor, LLC"; }
    }

    public void Initialize(IPluginHost host)
    {
        PluginContext.Initialize(host);
    }
}

internal class MelviRixAttribute : Attribute
{
    public MelviRixAttribute(string value)
    {
    }
}
