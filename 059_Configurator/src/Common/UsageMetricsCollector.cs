namespace Configurator.Common
{
    /// <summary>Notes in the log which configurator actions the user runs.</summary>
    internal static class UsageMetricsCollector
    {
        private static readonly Gardalor.IMcLogger Logger = LoggerFactory.GetLogger("UsageMetrics");

        public static void LogConfiguratorAction(string action)
        {
            Logger.LogInfo("Configurator action: " + action);
        }
    }
}
