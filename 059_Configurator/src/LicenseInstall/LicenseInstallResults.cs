namespace Configurator.LicenseInstall
{
    /// <summary>How the licence install wizard ended.</summary>
    public enum LicenseInstallResults
    {
        Ok,
        Canceled
    }
}
