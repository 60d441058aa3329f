namespace Configurator
{
    /// <summary>The configurator's shared services that its screens reach without being handed them.</summary>
    internal static class ServiceHub
    {
        private static readonly FileSystemServices FileSystemServices = new FileSystemServices();

        public static FileSystemServices GetFileSystemServices()
        {
            return FileSystemServices;
        }

        public static PluginRegistry GetPluginRegistry()
        {
            return new PluginRegistry(Gardalor.PluginManager.GetInstance());
        }
    }
}
