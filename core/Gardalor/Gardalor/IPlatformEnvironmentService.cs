namespace Gardalor
{
    /// <summary>
    /// The program's environment: its command line and the archive format its update packages use.
    /// </summary>
    public interface IPlatformEnvironmentService
    {
        string ApplicationCommandLine { get; }

        string ArchiveFileExtention { get; }
    }
}
