/// <summary>
/// Hands out ArchiveStream segments, either without arguments or by an integer index.
/// </summary>
internal interface IStreamProvider
{
    ArchiveStream GetSegment();
    ArchiveStream GetSegment(int index);
}
