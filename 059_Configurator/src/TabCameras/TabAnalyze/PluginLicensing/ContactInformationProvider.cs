using System.Configuration;

namespace Configurator.TabCameras.TabAnalyze.PluginLicensing
{
    /// <summary>Where the user asks for a licence of a module: the address of the request form (setting "RequestFormMainLink").</summary>
    internal static class ContactInformationProvider
    {
        public static string RequestFormMainLink
        {
            get { return ConfigurationManager.AppSettings["RequestFormMainLink"] ?? string.Empty; }
        }
    }
}
