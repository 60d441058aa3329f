using System.IO;
using Gardalor;

/// <summary>
/// The demo licence and what an older version left of its licence storage. A demo licence is one the
/// server's licence key carries; no key is attached here (stubs/LicenseKey), so there is no demo licence
/// and its protection is not active.
/// </summary>
internal static class IDemoLicenseChecker
{
    public static bool IsDemoLicense()
    {
        return false;
    }

    /// <summary>Under an activated demo licence the users and groups may not change.</summary>
    public static bool IsProtectionActivated()
    {
        return IsDemoLicense();
    }

    /// <summary>An older version's storage address file, which means its config is to be upgraded.</summary>
    public static bool IsLegacyServerDbStorageInfoExists()
    {
        return File.Exists(Path.Combine(IAppPaths.GetConfigPath(), ConfigStoragePaths.StorageInfoFileName));
    }

    /// <summary>Only a demo licence asks to clear an older version's backup before an upgrade.</summary>
    public static bool IsRequireToClearOldBackup()
    {
        return IsDemoLicense();
    }
}
