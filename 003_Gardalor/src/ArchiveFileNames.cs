/// <summary>
/// Fixed file names inside the archive.
/// </summary>
internal static class ArchiveFileNames
{
    internal const string HeaderFileName = "hdr";
    /// <summary>
    /// The value is copy.hdr, built from HeaderFileName.
    /// </summary>
    internal const string CopyHeaderFileName = "copy." + HeaderFileName;
    internal const string DatabaseFileName = "db3";
    /// <summary>
    /// The value is "db3-journal", with no spaces around the dash.
    /// </summary>
    internal const string JournalFileName = DatabaseFileName + "-journal";
    internal const string ReplicationFolderName = "replication";
}
