/*
 * Supplies the archive type that an implementing component works with.
 */
namespace Gardalor.NewArchive
{
    internal interface IArchiveTypeProvider
    {
        ArchiveTypes GetArchiveType();
    }
}
