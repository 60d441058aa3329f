using System.IO;

namespace Configurator
{
    /// <summary>Where the configurator keeps its files.</summary>
    internal static class ConfiguratorEnvironment
    {
        /// <summary>The configurator's folder for files it writes for the user (exports); made when first asked for.</summary>
        public static string ConfiguratorTempPath
        {
            get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Configurator")).FullName; }
        }
    }
}
