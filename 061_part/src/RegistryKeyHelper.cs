using CommonTools.RegistryKey;

/// <summary>The registry paths of the product's keys (Windows only), as Registry.GetValue takes them.</summary>
public static class RegistryKeyHelper
{
    private const string ProductKey = @"SOFTWARE\Brirarel";

    /// <summary>The product's key of that name under the location's hive.</summary>
    public static string GetKeyPath(string keyName, RegistryKeyLocation location, RegistryKeyLocationMode mode)
    {
        string hive = location == RegistryKeyLocation.Hkcu ? "HKEY_CURRENT_USER" : "HKEY_LOCAL_MACHINE";
        string root = mode == RegistryKeyLocationMode.System ? @"SYSTEM\Brirarel" : ProductKey;
        return hive + @"\" + root + @"\" + keyName;
    }

    /// <summary>The software key of the machine in the registry view given.</summary>
    public static string GetKeyLocation(RegistryKeyLocation location, RegistryWowVersion wowVersion)
    {
        string software = location == RegistryKeyLocation.Hkcu ? @"HKEY_CURRENT_USER\SOFTWARE" : @"HKEY_LOCAL_MACHINE\SOFTWARE";
        return wowVersion == RegistryWowVersion.Wow64Bit || wowVersion == RegistryWowVersion.Wow ? software + @"\Wow6432Node" : software;
    }
}
