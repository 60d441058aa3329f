/*
 * Identifies a plugin to its host and, when the host initializes it, stores a logger from the
 * host's log manager in a static property for other code to use.
 */
using Gardalor;
using System;
using System.Runtime.InteropServices;

public static class PluginLog
{
    /// <summary>
    /// Null until Initialize runs.
    /// </summary>
    public static IMcLogger Logger { get; private set; }

    public static void Initialize(IPluginHost host)
    {
        Logger = host.GetLogManager().GetLogger("MotionBlur");
    }
}

[Guid("D1DF4D7D-05D4-4895-8327-C095B9ACF7FB")]
internal sealed class CommonPlugin : IPlugin
{
    public Guid Id
    {
        // Matches the Guid attribute on this class.
        get { return new Guid("D1DF4D7D-05D4-4895-8327-C095B9ACF7FB"); }
    }

    public string Name
    {
        get { return "MotionBlur.Common"; }
    }

    public string Author
    {
        get { return "Contoso Systems"; }
    }

    public void Initialize(IPluginHost host)
    {
        // Logger can only be used after this call.
        PluginLog.Initialize(host);
    }
}
