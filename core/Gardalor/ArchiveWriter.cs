/// <summary>
/// Writes a channel's frames and events to the server's archive; handed to the channel's analysis.
/// </summary>
public class ArchiveWriter
{
}
