using System.IO;
using Gardalor;

namespace Common.Config
{
    /// <summary>Where the programs keep the resources they cache locally.</summary>
    public static class ResourcesPath
    {
        /// <summary>The configurator's copies of the plan images it uploaded, one folder per config.</summary>
        public static string PlansImagesPathConfigurator
        {
            get { return Path.Combine(AppDataPaths.DataFolder, "Configurator", "PlansImages"); }
        }
    }
}
