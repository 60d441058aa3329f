/*
 * Adapts the service hub's file system archiver to IFilesArchiver, with asynchronous and blocking
 * ways to zip the given files into one output file. The archiver is looked up again on each call
 * rather than stored.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Gardalor.FileSystem;

namespace Configurator.ServerUpdate.FileSystem
{
    internal class FileArchiver : IFilesArchiver
    {
        public Task ZipFilesAsync(IEnumerable<string> filesFullPath, string outputFileFullPath)
        {
            return ServiceHub.GetFileSystemServices().GetArchiver().ZipFilesAsync(filesFullPath, outputFileFullPath);
        }

        public void ZipFiles(IEnumerable<string> filesFullPath, string outputFileFullPath)
        {
            ServiceHub.GetFileSystemServices().GetArchiver().ZipFiles(filesFullPath, outputFileFullPath);
        }
    }
}
