/*
 * Exposes one file path through an interface: name, full path and existence come from a FileInfo
 * captured at construction, while delete, read, write and stream opening go straight to static
 * File calls on the full path.
 */
using System.IO;

namespace Gardalor.FileSystem
{
    internal sealed class FileWrapper : IFileWrapper
    {
        private readonly FileInfo _fileInfo;

        public string Name => _fileInfo.Name;

        public string FullPath => _fileInfo.FullName;

        public string Extension => Path.GetExtension(FullPath);

        /// <summary>
        /// FileInfo caches Exists after first reading it, so this can stay stale after Delete or
        /// WriteAllText on this wrapper.
        /// </summary>
        public bool IsExist => _fileInfo.Exists;

        private FileWrapper(FileInfo fileInfo)
        {
            _fileInfo = fileInfo;
        }
        public FileWrapper(string filePath) : this(new FileInfo(filePath))
        {
        }

        public void Delete()
        {
            File.Delete(FullPath);
        }

        public bool TryDelete()
        {
            return Log.LogAndIgnoreErrors(Delete);
        }

        public void WriteAllText(string content)
        {
            File.WriteAllText(FullPath, content);
        }

        public string[] ReadAllLines()
        {
            return File.ReadAllLines(FullPath);
        }

        public Stream CreateStreamForRead()
        {
            return File.Open(_fileInfo.FullName, FileMode.Open, FileAccess.Read);
        }
    }
}
