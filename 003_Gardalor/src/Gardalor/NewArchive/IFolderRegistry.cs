/*
 * Adds and removes folders, each identified by a path string.
 */
namespace Gardalor.NewArchive
{
    internal interface IFolderRegistry
    {
        void AddFolder(string path);

        void RemoveFolder(string path);
    }
}
