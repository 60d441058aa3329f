using Gardalor;

namespace InteractiveSearch.Common
{
    /// <summary>Where the server keeps its archive's configuration (with the search database's server).</summary>
    public static class ConfigPathProvider
    {
        public static string GetArchiveConfigPath()
        {
            return AppDataPaths.ArchiveConfigFileForTheSystemAndNetwork();
        }
    }
}
