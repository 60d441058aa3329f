/*
 * Wraps a single directory path for listing, creating, clearing and deleting files on disk. The
 * listing methods take the paths returned by Directory.GetFiles and wrap each one in a
 * FileWrapper. The Try variants pass the matching throwing method to
 * ActionExtensions.LogAndSuppressException and return its bool result. Clear runs File.Delete over
 * every file path and throws one AggregateException if the returned error list is not empty.
 */
using System;
using System.IO;
using System.Linq;


namespace Gardalor.FileSystem
{
  // ReSharper disable once InconsistentNaming
  internal class DirectoryWrapper : IDirectoryWrapper
  {

    private readonly DirectoryInfo _directoryInfo;

    public bool IsExist => _directoryInfo.Exists;

    public string Name => _directoryInfo.Name;

    public string FullPath => _directoryInfo.FullName;



    private DirectoryWrapper(DirectoryInfo directoryInfo) => _directoryInfo = directoryInfo;



    public DirectoryWrapper(string directoryPath) : this(new DirectoryInfo(directoryPath))
    {

    }



    public IFileWrapper[] GetFiles() => GetFileWrappers(GetFilesPath());

    public IFileWrapper[] GetFiles(string filter) => GetFileWrappers(GetFilesPath(filter));

    /// <summary>
    /// Lists only files directly in this directory, not files in subdirectories. Directory.GetFiles
    /// throws if the directory does not exist.
    /// </summary>
    public string[] GetFilesPath() => Directory.GetFiles(FullPath);

    public string[] GetFilesPath(string filter) => Directory.GetFiles(FullPath, filter);


    public IFileWrapper CreateFile(string fileName, string content)
    {
      // The directory must already exist. File.WriteAllText replaces any existing file of the same
      // name.
      string path = Path.Combine(_directoryInfo.FullName, fileName);

      File.WriteAllText(path, content);

      return new FileWrapper(path);
    }

    /// <summary>
    /// Only builds the path and does not touch the disk, so the returned file may not exist.
    /// </summary>
    public IFileWrapper GetFile(string fileName) => new FileWrapper(Path.Combine(_directoryInfo.FullName, fileName));

    public void Clear()
    {
      // Deletes only top-level files, so subdirectories and their contents are left in place.
      var errors = GetFilesPath().ExecuteActionAndGetErrorsTask(File.Delete);

      if (errors.Count > 0)
      {
        throw new AggregateException("Errors have occurred while cleaning the folder.", errors);
      }
    }

    /// <summary>
    /// Recursive delete, which throws if the directory is missing.
    /// </summary>
    public void Delete() => Directory.Delete(FullPath, true);

    public bool TryClear() => ActionExtensions.LogAndSuppressException(Clear);

    public bool TryDelete() => ActionExtensions.LogAndSuppressException(Delete);

    /// <summary>
    /// CreateDirectory does nothing if the directory already exists.
    /// </summary>
    public void Create() => Directory.CreateDirectory(FullPath);

    public bool TryCreate() => ActionExtensions.LogAndSuppressException(Create);

    

    private static IFileWrapper[] GetFileWrappers(System.Collections.Generic.IEnumerable<string> filePaths)
    {
      var fileWrappers = filePaths
        .Select(s => new FileWrapper(s))
        .ToArray();

      return fileWrappers;
    }
  }
}
