using Gardalor;

namespace Configurator
{
    /// <summary>The configurator's run: the plug-ins it loaded.</summary>
    internal class ConfiguratorSession
    {
        private static readonly ConfiguratorSession Instance = new ConfiguratorSession();

        public static ConfiguratorSession GetInstance()
        {
            return Instance;
        }

        /// <summary>The host the configurator's plug-ins registered with; the start sets it.</summary>
        public PluginHost PluginHost { get; set; }

        public AnalyticsManager GetAnalyticsManager()
        {
            return new AnalyticsManager(PluginHost);
        }
    }
}
