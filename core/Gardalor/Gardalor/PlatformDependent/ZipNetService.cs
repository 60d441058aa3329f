using System.IO;
using System.IO.Compression;

namespace Gardalor.PlatformDependent
{
    /// <summary>
    /// Unpacks zip archives.
    /// </summary>
    public class ZipNetService
    {
        /// <summary>Extracts every entry under the folder, replacing files of the same name.</summary>
        public void ExtractZip(string zipFile, string folder)
        {
            using (ZipArchive archive = ZipFile.OpenRead(zipFile))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    string path = Path.GetFullPath(Path.Combine(folder, entry.FullName));
                    if (entry.FullName.EndsWith("/") || entry.FullName.EndsWith("\\"))
                    {
                        Directory.CreateDirectory(path);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    entry.ExtractToFile(path, true);
                }
            }
        }
    }
}
