using System.Reflection;
using Microsoft.Win32;

namespace Gardalor
{
    /// <summary>Facts about the running program and the machine it runs on.</summary>
    public static class AssemblyInfo
    {
        /// <summary>True when .NET Framework 4.6 or later is installed (its release number in the registry).</summary>
        public static bool IsNetframework46Installed()
        {
            using (RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full"))
            {
                return key?.GetValue("Release") is int release && release >= 393295;
            }
        }

        /// <summary>True when the program is shipped under the Lornelio brand (its product name).</summary>
        public static bool IsLornelio()
        {
            string product = Assembly.GetEntryAssembly()?.GetCustomAttribute<AssemblyProductAttribute>()?.Product;
            return product != null && product.Contains("Lornelio");
        }
    }
}
