using Microsoft.Win32;

namespace CommonTools.RegistryKey
{
    /// <summary>Reads a value of a registry key (Windows only); null when the key or value is missing.</summary>
    public static class RegistryValueReader
    {
        public static string ReadString(string keyPath, string valueName)
        {
            return Registry.GetValue(keyPath, valueName, null) as string;
        }
    }
}
