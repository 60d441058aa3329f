using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using Gardalor.FileSystem;

namespace Configurator
{
    /// <summary>File services: the archiver that packs files into a zip archive.</summary>
    internal class FileSystemServices
    {
        private readonly IFilesArchiver _archiver = new ZipFilesArchiver();

        public IFilesArchiver GetArchiver()
        {
            return _archiver;
        }

        /// <summary>Packs files, each under its own name, into a new zip archive (an existing one is replaced).</summary>
        private class ZipFilesArchiver : IFilesArchiver
        {
            public Task ZipFilesAsync(IEnumerable<string> filesFullPath, string outputFileFullPath)
            {
                return Task.Run(() => ZipFiles(filesFullPath, outputFileFullPath));
            }

            public void ZipFiles(IEnumerable<string> filesFullPath, string outputFileFullPath)
            {
                if (File.Exists(outputFileFullPath))
                {
                    File.Delete(outputFileFullPath);
                }
                using (var archive = ZipFile.Open(outputFileFullPath, ZipArchiveMode.Create))
                {
                    foreach (var file in filesFullPath)
                    {
                        archive.CreateEntryFromFile(file, Path.GetFileName(file));
                    }
                }
            }
        }
    }
}
