/*
 * Registers the plugin with its host: Initialize first stores the host's log manager and factory
 * in PluginBootstrap's static properties, then registers PeopleCountingEvent as an external event
 * type.
 */
using Gardalor;
using Gardalor.Analysis.TrackerNS;
using System;
using System.Runtime.InteropServices;

[Guid("81E5BD6E-9B1D-48EF-9A0E-AB1361B06245")]
sealed class PeopleCounting3DPlugin : IPlugin
{
    public Guid Id => new Guid("81E5BD6E-9B1D-48EF-9A0E-AB1361B06245");

    public string Name => "PeopleCounting3D.Common";

    public string Vendor => "Contoso Vision Ltd";

    public void Initialize(IPluginHost host)
    {
        PluginBootstrap.InitializeHost(host);
        host.RegisterExternalEvent(typeof(PeopleCountingEvent));
    }
}

public static class PluginBootstrap
{
    /// <summary>
    /// Both properties stay null until Initialize has run, and a later Initialize call replaces
    /// them.
    /// </summary>
    public static IMcLogMgr LogManager { get; private set; }
    public static IPluginHostFactory HostFactory { get; private set; }
    internal static void InitializeHost(IPluginHost host)
    {
        LogManager = host.GetLogManager();
        HostFactory = host.CreatePluginHostFabric();
    }
}
