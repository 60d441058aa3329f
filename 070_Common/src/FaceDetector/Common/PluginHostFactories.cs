using Gardalor;

namespace FaceDetector.Common
{
    /// <summary>
    /// Factory stays null until Init runs, so readers must only use it after the plugin's
    /// Initialize.
    /// </summary>
    public static class PluginHostFactories
    {
        /// <summary>
        /// обект с фабрики за четене на обекти сущности
        /// </summary>
        public static IPluginHostFactory Factory { get; private set; }

        /// <summary>
        /// инициализира за работа обектите с фабрики за четене на обекти сущности
        /// </summary>
        /// <param name="host">плъгин хост app</param>
        public static void Init(IPluginHost host)
        {
            // Each call replaces the previous factory with a new one from the host.
            Factory = host.CreatePluginHostFabric();
        }

    }
}
