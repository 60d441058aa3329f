/// <summary>
/// Keeps a channel's archive in step with the archive of its reserving server; handed to the channel's analysis.
/// </summary>
public class ArchiveSynchronizer
{
}
