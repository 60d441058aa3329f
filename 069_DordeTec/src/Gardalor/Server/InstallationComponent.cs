namespace Gardalor.Server
{
    /// <summary>The installed component the program is, with its installation type.</summary>
    public class InstallationComponent
    {
        public IInstallationConfig Config { get; set; }
    }
}
