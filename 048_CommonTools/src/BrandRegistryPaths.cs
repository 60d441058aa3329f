/*
 * Builds registry key path strings by taking a root from RegistryKeyExtensions.ToRegistryPath for
 * a location and a Software or System mode, then appending fixed segments and names from the
 * caller. Every method that takes a name first throws InvalidOperationException when the name
 * contains the fixed brand literal in any letter case. Most of them also throw ArgumentException
 * on a null or empty name. The methods only return strings; they neither open nor check any key.
 */
using System;

public static class BrandRegistryPaths
{
    private const string DefaultOEM = "Macroscop";

    private const string BrandBaseName = "Macroscop";

    private const string UninstallRegPath = "Microsoft\\Windows\\CurrentVersion\\Uninstall";

    private const string RunRegPath = "Microsoft\\Windows\\CurrentVersion\\Run";

    private const string PoliciesRegPath = "Microsoft\\Windows\\CurrentVersion\\Policies";

    private const string WinLogonRegPath = "Microsoft\\Windows NT\\CurrentVersion\\Winlogon";

    private const string ServicesRegPath = "CurrentControlSet\\Services";

    /// <summary>
    /// The default empty name yields root + "\\" + brand literal, and a non-empty name such as
    /// "Client" adds "\\Client" after it. There is no null guard, so a null name throws
    /// NullReferenceException at the brand check.
    /// </summary>
    public static string GetBrandKeyPath(string brandAppName = "", CommonTools.RegistryKey.RegistryKeyLocation location = CommonTools.RegistryKey.RegistryKeyLocation.Default)
    {
        // Lowercasing both sides makes this a case-insensitive substring test, so any name that
        // contains the brand literal is refused, not only an exact match.
        if (brandAppName.ToLowerInvariant().Contains("Macroscop".ToLowerInvariant()))
        {
            throw new InvalidOperationException("BrandName");
        }
        string rootPath = RegistryKeyExtensions.ToRegistryPath(location, CommonTools.RegistryKey.RegistryKeyLocationMode.Software);
        string appSegment = (!string.IsNullOrEmpty(brandAppName)) ? ("\\" + brandAppName) : string.Empty;
        return rootPath + "\\Macroscop" + appSegment;
    }

    /// <summary>
    /// The name is joined to the brand literal with no separator, so "Server" gives
    /// root\&lt;brand&gt;\&lt;brand&gt;Server, where &lt;brand&gt; is that literal. The mode
    /// parameter lets callers take the System root instead of Software.
    /// </summary>
    public static string GetBrandAppKeyPath(string brandAppName, CommonTools.RegistryKey.RegistryKeyLocation location = CommonTools.RegistryKey.RegistryKeyLocation.Default, CommonTools.RegistryKey.RegistryKeyLocationMode type = CommonTools.RegistryKey.RegistryKeyLocationMode.Software)
    {
        if (string.IsNullOrEmpty(brandAppName))
        {
            throw new ArgumentException("brandAppName");
        }
        if (brandAppName.ToLowerInvariant().Contains("Macroscop".ToLowerInvariant()))
        {
            throw new InvalidOperationException("BrandName");
        }
        return RegistryKeyExtensions.ToRegistryPath(location, type) + "\\Macroscop\\Macroscop" + brandAppName;
    }

    /// <summary>
    /// Uses the System root and adds no brand segment, so an empty name returns the root alone. As
    /// in GetBrandKeyPath, a null name fails at the brand check.
    /// </summary>
    public static string GetBrandSystemKeyPath(string brandAppName, CommonTools.RegistryKey.RegistryKeyLocation location = CommonTools.RegistryKey.RegistryKeyLocation.Default)
    {
        if (brandAppName.ToLowerInvariant().Contains("Macroscop".ToLowerInvariant()))
        {
            throw new InvalidOperationException("BrandName");
        }
        string rootPath = RegistryKeyExtensions.ToRegistryPath(location, CommonTools.RegistryKey.RegistryKeyLocationMode.System);
        string appSegment = (!string.IsNullOrEmpty(brandAppName)) ? ("\\" + brandAppName) : string.Empty;
        return rootPath + appSegment;
    }

    /// <summary>
    /// The wow prefix is concatenated straight before the Run segment, and no separator is added
    /// after it here.
    /// </summary>
    public static string GetRunKeyPath(CommonTools.RegistryKey.RegistryKeyLocation rootLocation = CommonTools.RegistryKey.RegistryKeyLocation.Default, CommonTools.RegistryKey.RegistryWowVersion wow = CommonTools.RegistryKey.RegistryWowVersion.Default)
    {
        string rootPath = RegistryKeyExtensions.ToRegistryPath(rootLocation, CommonTools.RegistryKey.RegistryKeyLocationMode.Software);
        string wowPrefix = RegistryKeyExtensions.ToWowPrefix(wow);
        return rootPath + "\\" + wowPrefix + RunRegPath;
    }

    public static string GetUninstallKeyPath(CommonTools.RegistryKey.RegistryKeyLocation rootLocation = CommonTools.RegistryKey.RegistryKeyLocation.Default, CommonTools.RegistryKey.RegistryWowVersion wow = CommonTools.RegistryKey.RegistryWowVersion.Default)
    {
        string rootPath = RegistryKeyExtensions.ToRegistryPath(rootLocation, CommonTools.RegistryKey.RegistryKeyLocationMode.Software);
        string wowPrefix = RegistryKeyExtensions.ToWowPrefix(wow);
        return rootPath + "\\" + wowPrefix + UninstallRegPath;
    }

    /// <summary>
    /// Appends the brand literal and the name to the path from the overload above, with no
    /// separator between them, so "Server" becomes ...\Uninstall\&lt;brand&gt;Server.
    /// </summary>
    public static string GetUninstallKeyPath(string brandAppName, CommonTools.RegistryKey.RegistryKeyLocation rootLocation = CommonTools.RegistryKey.RegistryKeyLocation.Default, CommonTools.RegistryKey.RegistryWowVersion wow = CommonTools.RegistryKey.RegistryWowVersion.Default)
    {
        if (string.IsNullOrEmpty(brandAppName))
        {
            throw new ArgumentException("brandAppName");
        }
        if (brandAppName.ToLowerInvariant().Contains("Macroscop".ToLowerInvariant()))
        {
            throw new InvalidOperationException("BrandName");
        }
        return GetUninstallKeyPath(rootLocation, wow) + "\\Macroscop" + brandAppName;
    }

    /// <summary>
    /// Services paths are built from the System root, not the Software root.
    /// </summary>
    public static string GetServicesKeyPath(string brandAppName, CommonTools.RegistryKey.RegistryKeyLocation location = CommonTools.RegistryKey.RegistryKeyLocation.Default)
    {
        if (string.IsNullOrEmpty(brandAppName))
        {
            throw new ArgumentException("brandAppName");
        }
        if (brandAppName.ToLowerInvariant().Contains("Macroscop".ToLowerInvariant()))
        {
            throw new InvalidOperationException("BrandName");
        }
        // For "Server" this gives the System root followed by
        // \CurrentControlSet\Services\<brand>Server, with the name again joined directly to the
        // brand literal.
        return RegistryKeyExtensions.ToRegistryPath(location, CommonTools.RegistryKey.RegistryKeyLocationMode.System) + "\\CurrentControlSet\\Services\\Macroscop" + brandAppName;
    }

    /// <summary>
    /// additionalPath is appended after the Policies segment as given, so it can span several
    /// levels, and the brand check covers the whole string.
    /// </summary>
    public static string GetPoliciesKeyPath(string additionalPath, CommonTools.RegistryKey.RegistryKeyLocation location = CommonTools.RegistryKey.RegistryKeyLocation.Default)
    {
        if (string.IsNullOrEmpty(additionalPath))
        {
            throw new ArgumentException("additionalPath");
        }
        if (additionalPath.ToLowerInvariant().Contains("Macroscop".ToLowerInvariant()))
        {
            throw new InvalidOperationException("BrandName");
        }
        return RegistryKeyExtensions.ToRegistryPath(location, CommonTools.RegistryKey.RegistryKeyLocationMode.Software) + "\\Microsoft\\Windows\\CurrentVersion\\Policies\\" + additionalPath;
    }

    /// <summary>
    /// Takes no name, so there is nothing to validate; only the Software root and the fixed
    /// Winlogon segment are joined.
    /// </summary>
    public static string GetWinlogonKeyPath(CommonTools.RegistryKey.RegistryKeyLocation location = CommonTools.RegistryKey.RegistryKeyLocation.Default)
    {
        return RegistryKeyExtensions.ToRegistryPath(location, CommonTools.RegistryKey.RegistryKeyLocationMode.Software) + "\\Microsoft\\Windows NT\\CurrentVersion\\Winlogon";
    }

    /// <summary>
    /// Uses the same checks as GetPoliciesKeyPath, but places the path directly under the Software
    /// root.
    /// </summary>
    public static string GetSoftwareSubKeyPath(string additionalPath, CommonTools.RegistryKey.RegistryKeyLocation location = CommonTools.RegistryKey.RegistryKeyLocation.Default)
    {
        if (string.IsNullOrEmpty(additionalPath))
        {
            throw new ArgumentException("additionalPath");
        }
        if (additionalPath.ToLowerInvariant().Contains("Macroscop".ToLowerInvariant()))
        {
            throw new InvalidOperationException("BrandName");
        }
        return RegistryKeyExtensions.ToRegistryPath(location, CommonTools.RegistryKey.RegistryKeyLocationMode.Software) + "\\" + additionalPath;
    }
}
