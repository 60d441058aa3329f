/*
 * Computes a byte size for one archive source within a given repository.
 */
namespace Gardalor.NewArchive
{
    internal interface IArchiveSizeCalculator
    {
        long CalculateSize(ArchiveSource source, IArchiveRepository repository);
    }
}
