namespace Gardalor.Server
{
    /// <summary>How the program is installed.</summary>
    public enum InstallationTypes
    {
        WithInstallation,
        StandAlone,
        ClientOnly,
        Lite,
        Release
    }
}
