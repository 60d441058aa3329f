/*
 * Holds one static plugin host factory, set only through ConfigureHostFactory.
 */
using Gardalor;

public static class PluginHostBootstrap
{
    private static IPluginHostFactory hostFactory;

    public static IPluginHostFactory HostFactory
    {
        get
        {
            // Null until ConfigureHostFactory runs.
            return hostFactory;
        }
        private set
        {
            hostFactory = value;
        }
    }

    public static void ConfigureHostFactory(IPluginHost host)
    {
        // A later call replaces the earlier factory.
        HostFactory = host.CreatePluginHostFabric();
    }
}
