using Gardalor.Config;

/// <summary>
/// What the edition in force means for the archive: without a licence (demo) the archive on a new
/// drive is temporary and a foreign temporary archive may be taken over.
/// </summary>
internal static class EditionInfo
{
    /// <summary>The program's licence reader; the archive sets it at its start (none: no licence).</summary>
    public static ILicenseParametersReader LicenseReader { get; set; }

    public static bool CreatingDataBasesAndDirectoryStructureForNewArchive()
    {
        return !LicenseCheckHelper.IsLicenseInForce(LicenseReader);
    }
}
