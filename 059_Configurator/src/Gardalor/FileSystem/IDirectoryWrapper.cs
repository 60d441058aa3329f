/*
 * Directory abstraction: path info, file listing with an optional filter, file creation and
 * lookup, and clear, delete and create. Each of those three also has a Try form that returns bool.
 */
namespace Gardalor.FileSystem
{
    interface IDirectoryWrapper
    {
        bool IsExist { get; }

        string Name { get; }

        string FullPath { get; }

        IFileWrapper[] GetFiles();

        IFileWrapper[] GetFiles(string filter);

        string[] GetFilesPath();

        string[] GetFilesPath(string filter);

        IFileWrapper CreateFile(string fileName, string content);

        IFileWrapper GetFile(string fileName);

        void Clear();

        void Delete();

        bool TryClear();

        bool TryDelete();

        void Create();

        bool TryCreate();
    }
}
