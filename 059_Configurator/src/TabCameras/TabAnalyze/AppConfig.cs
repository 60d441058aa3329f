namespace Configurator.TabCameras.TabAnalyze
{
    /// <summary>The configurator's analytics plug-ins (see ApplicationConfig).</summary>
    internal static class AppConfig
    {
        public static ApplicationConfig ApplicationConfig { get; } = new ApplicationConfig(new AnalystMapProvider());
    }
}
