/*
 * File abstraction: name, path, extension and existence, plus delete, text write, line read and
 * opening a read stream.
 */
using System.IO;

namespace Gardalor.FileSystem
{
    interface IFileWrapper
    {
        string Name { get; }

        string FullPath { get; }

        string Extension { get; }

        bool IsExist { get; }

        void Delete();

        bool TryDelete();

        void WriteAllText(string content);

        string[] ReadAllLines();

        Stream CreateStreamForRead();
    }
}
