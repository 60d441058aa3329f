namespace Gardalor.Server
{
    /// <summary>How the running program is installed.</summary>
    public interface IInstallationConfig
    {
        InstallationTypes InstallationType { get; }
    }
}
