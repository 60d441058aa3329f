using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// What the archive's file managers register with: the volume settings of each logical drive (by
/// drive id), the archive files (by file id, with the manager that holds them) and the tasks that
/// use a file.
/// </summary>
public class ArchiveDatabase
{
    private readonly object _sync = new object();
    private readonly Dictionary<Guid, ArchiveVolumeInfo> _volumes = new Dictionary<Guid, ArchiveVolumeInfo>();
    private readonly Dictionary<Guid, ArchiveFileBase> _files = new Dictionary<Guid, ArchiveFileBase>();
    private readonly Dictionary<Guid, Guid> _fileManagers = new Dictionary<Guid, Guid>();
    private readonly Dictionary<Guid, HashSet<Guid>> _taskFiles = new Dictionary<Guid, HashSet<Guid>>();

    /// <summary>Takes a drive's volume settings; a drive's later settings replace its earlier ones.</summary>
    public void ProcessingSettingArchive(ArchiveVolumeInfo settings)
    {
        lock (_sync)
        {
            settings.DirectoryPath = settings.DriveConfig.ArchiveBaseDirectory ?? string.Empty;
            _volumes[settings.DriveConfig.ArchiveLogicDriveId] = settings;
        }
    }

    public bool TryGetVolumeInfo(Guid driveId, out ArchiveVolumeInfo volumeInfo)
    {
        lock (_sync)
        {
            return _volumes.TryGetValue(driveId, out volumeInfo);
        }
    }

    public List<ArchiveVolumeInfo> GetVolumes()
    {
        lock (_sync)
        {
            return _volumes.Values.ToList();
        }
    }

    public void AddArchiveFile(Guid managerId, ArchiveFileBase file)
    {
        lock (_sync)
        {
            _files[file.Id] = file;
            _fileManagers[file.Id] = managerId;
        }
    }

    public ArchiveFileBase GetArchiveFile(Guid fileId)
    {
        lock (_sync)
        {
            ArchiveFileBase file;
            return _files.TryGetValue(fileId, out file) ? file : null;
        }
    }

    /// <summary>The files of one manager, or all files with Guid.Empty.</summary>
    public List<ArchiveFileBase> GetArchiveFiles(Guid managerId)
    {
        lock (_sync)
        {
            return _files.Values.Where(file => managerId == Guid.Empty || _fileManagers[file.Id] == managerId).ToList();
        }
    }

    /// <summary>Notes that a task uses a file.</summary>
    public void AddTaskToCache(Guid taskId, Guid fileId)
    {
        lock (_sync)
        {
            HashSet<Guid> files;
            if (!_taskFiles.TryGetValue(taskId, out files))
            {
                _taskFiles[taskId] = files = new HashSet<Guid>();
            }
            files.Add(fileId);
        }
    }

    /// <summary>Forgets the file: the task no longer uses it and it leaves the archive's files.</summary>
    public void RemoveTaskFromCache(Guid taskId, Guid fileId)
    {
        lock (_sync)
        {
            HashSet<Guid> files;
            if (_taskFiles.TryGetValue(taskId, out files) && files.Remove(fileId) && files.Count == 0)
            {
                _taskFiles.Remove(taskId);
            }
            _files.Remove(fileId);
            _fileManagers.Remove(fileId);
        }
    }
}
