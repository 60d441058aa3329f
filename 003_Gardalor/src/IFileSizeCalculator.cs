/// <summary>
/// Computes a long size for a RecordSource narrowed by one FileFilter.
/// </summary>
internal interface IFileSizeCalculator
{
    long CalculateSize(RecordSource source, FileFilter filter);
}
