/*
 * Supplies the ArchiveTypes value that applies, through a single getter method.
 */
using Gardalor.NewArchive;

internal interface IArchiveTypeProvider
{
    ArchiveTypes GetArchiveType();
}
