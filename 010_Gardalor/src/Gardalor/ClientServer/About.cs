using System.Diagnostics;
using System.Reflection;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// The server program's version: the file version and informational version of the core assembly.
    /// </summary>
    public class About
    {
        private static readonly About Information = new About();

        private About()
        {
            Assembly core = typeof(IService).Assembly;
            AssemblyFileVersion = core.GetCustomAttribute<AssemblyFileVersionAttribute>()?.Version ?? core.GetName().Version.ToString();
            InformationalVersion = core.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion ?? AssemblyFileVersion;
        }

        public string AssemblyFileVersion { get; }

        public string InformationalVersion { get; }

        public static About GetInformation()
        {
            return Information;
        }
    }
}
