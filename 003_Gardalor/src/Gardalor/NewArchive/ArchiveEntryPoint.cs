namespace Gardalor.NewArchive
{
    /// <summary>The logs of the archive's loading and repair.</summary>
    internal static class ArchiveEntryPoint
    {
        public static IMcLogger Log => AppLog.ForTag("ArchiveLoader");

        public static IMcLogger ErrorLog => AppLog.ForTag("ArchiveLoaderErrors");
    }
}
