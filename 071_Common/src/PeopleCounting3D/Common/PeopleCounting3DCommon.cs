/*
 * Holds the logger and plugin host factory taken from the plugin host; both stay null until
 * Initialize runs.
 */
using Gardalor;

namespace PeopleCounting3D.Common
{
    public static class PeopleCounting3DCommon
    {
        public static IMcLogMgr Logger { get; private set; }

        public static IPluginHostFactory PluginHostFactory { get; private set; }

        /// <summary>
        /// Must run before Logger or PluginHostFactory is read; a repeat call replaces both.
        /// </summary>
        internal static void Initialize(IPluginHost pluginHost)
        {
            Logger = pluginHost.GetLogManager();
            PluginHostFactory = pluginHost.CreatePluginHostFabric();
        }
    }
}
