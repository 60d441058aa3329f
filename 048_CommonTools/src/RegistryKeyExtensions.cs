using System;
using CommonTools.RegistryKey;

/// <summary>
/// Roots of the registry paths BrandRegistryPaths builds.
/// </summary>
public static class RegistryKeyExtensions
{
    /// <summary>
    /// "SOFTWARE" or "SYSTEM", under the hive the location names; Default leaves the hive to the
    /// key the path is opened from.
    /// </summary>
    public static string ToRegistryPath(RegistryKeyLocation location, RegistryKeyLocationMode mode)
    {
        string root = mode == RegistryKeyLocationMode.System ? "SYSTEM" : "SOFTWARE";
        switch (location)
        {
            case RegistryKeyLocation.Hkcu:
                return "HKEY_CURRENT_USER\\" + root;
            case RegistryKeyLocation.Hklm:
                return "HKEY_LOCAL_MACHINE\\" + root;
            default:
                return root;
        }
    }

    /// <summary>
    /// Empty or the 32-bit view's subkey with its separator.
    /// </summary>
    public static string ToWowPrefix(RegistryWowVersion wow)
    {
        return wow == RegistryWowVersion.Wow ? "Wow6432Node\\" : string.Empty;
    }
}
