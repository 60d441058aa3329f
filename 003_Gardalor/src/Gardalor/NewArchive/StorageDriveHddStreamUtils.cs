using System.IO;
using System.Threading;

namespace Gardalor.NewArchive
{
    /// <summary>Opens the archive's files on a hard drive.</summary>
    internal static class StorageDriveHddStreamUtils
    {
        public static ArchiveReader2 GetReadOnlyStreamToRead(string path, int bufferSize)
        {
            return new ArchiveReader2(path, bufferSize);
        }

        /// <summary>
        /// Opens the file for writing, its folders made: at its end when appending, else empty with
        /// room for size bytes. A file another process holds is tried again, retryCount times.
        /// </summary>
        public static IArchiveStream GetStreamToWrite(string path, long size, bool append, int retryCount)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    var stream = new FileStream(path, append ? FileMode.OpenOrCreate : FileMode.Create, FileAccess.Write, FileShare.Read);
                    if (append)
                    {
                        stream.Position = stream.Length;
                    }
                    else if (size > 0)
                    {
                        stream.SetLength(size);
                        stream.SetLength(0);
                    }
                    return new HddArchiveStream(stream);
                }
                catch (IOException) when (attempt < retryCount)
                {
                    Thread.Sleep(100);
                }
            }
        }
    }
}
