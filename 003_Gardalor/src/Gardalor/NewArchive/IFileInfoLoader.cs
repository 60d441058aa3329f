/*
 * Loads file information for a key and returns it as a result object.
 */
namespace Gardalor.NewArchive
{
    internal interface IFileInfoLoader
    {
        FileInfoResult LoadFileInfo(FileInfoKey key);
    }
}
