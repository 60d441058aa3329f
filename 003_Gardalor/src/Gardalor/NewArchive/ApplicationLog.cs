namespace Gardalor.NewArchive
{
    /// <summary>The log of the archive's storage.</summary>
    internal static class ApplicationLog
    {
        public static IMcLogger Log => AppLog.ForTag("ArchiveStorage");
    }
}
