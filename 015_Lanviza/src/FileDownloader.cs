using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FluentFTP;

/// <summary>
/// Reads the event files of the FTP server's /DATA folder: each poll returns the contents of the files
/// that were not read before, in name order (the names end in their time stamp). The names of files
/// that are gone from the folder are forgotten.
/// </summary>
class FileDownloader
{
    const string DataFolder = "/DATA";

    readonly HashSet<string> readFiles = new HashSet<string>();

    public async Task<IEnumerable<byte[]>> GetFileContentsAsync(FtpClient ftpClient, CancellationToken cancellationToken)
    {
        var listing = await ftpClient.GetListingAsync(DataFolder, cancellationToken);
        var files = listing.Where(i => i.Type == FtpFileSystemObjectType.File).OrderBy(i => i.Name, System.StringComparer.Ordinal).ToList();
        readFiles.IntersectWith(files.Select(i => i.FullName));

        var contents = new List<byte[]>();
        foreach (var file in files.Where(i => !readFiles.Contains(i.FullName)))
        {
            contents.Add(await ftpClient.DownloadAsync(file.FullName, cancellationToken));
            readFiles.Add(file.FullName);
        }
        return contents;
    }
}
