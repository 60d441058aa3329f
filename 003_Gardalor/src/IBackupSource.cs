using System.Collections.Generic;
using System.IO;

/// <summary>The database files that are to be backed up and restored.</summary>
internal interface IBackupSource
{
    IEnumerable<FileInfo> GetDatabaseFiles();
}
