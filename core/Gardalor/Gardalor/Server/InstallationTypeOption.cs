namespace Gardalor.Server
{
    /// <summary>The installation type a program is started with.</summary>
    public class InstallationTypeOption : IInstallationConfig
    {
        public InstallationTypeOption(InstallationTypes installationType)
        {
            InstallationType = installationType;
        }

        public InstallationTypes InstallationType { get; }
    }
}
