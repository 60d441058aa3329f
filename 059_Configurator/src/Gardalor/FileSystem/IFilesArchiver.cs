/*
 * Packs files given by full path into one zip output file, synchronously or asynchronously.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Gardalor.FileSystem
{
    interface IFilesArchiver
    {
        Task ZipFilesAsync(IEnumerable<string> filesFullPath, string outputFileFullPath);

        void ZipFiles(IEnumerable<string> filesFullPath, string outputFileFullPath);
    }
}
