/*
 * Registers archive files on a storage volume and prepares the directories they live in.
 * InitializeStorage makes sure the base directory and its "files" subdirectory exist, clearing
 * "files" first when asked, then passes an ArchiveVolumeInfo to the parent ArchiveDatabase.
 * CreateArchiveFile needs the parent to already hold volume info for the given id. It builds a
 * FileArchive under base/files, either writing a new header or checking an existing file, and only
 * on success registers it with the parent. DeleteArchiveFile looks the file up in the same parent,
 * drops its task cache entry and resets its state.
 */
using Gardalor.Archiving;
using Gardalor.NewArchive;
using System;
using System.IO;

public class ArchiveFileManager
{
    /// <summary>
    /// Identifier this manager passes to the parent database with every file it registers through
    /// AddArchiveFile.
    /// </summary>
    public readonly Guid FileId;
    public ArchiveFileBase FileHandle;
    private ArchiveCatalog _logicDrive;
    private readonly ArchiveDatabase _parentArchiveManager;

    /// <summary>
    /// Volatile so other threads read the latest value without taking a lock.
    /// </summary>
    public volatile bool IsReady;

    /// <summary>
    /// Default of 3650 days is roughly ten years.
    /// </summary>
    public volatile int RetentionDays = 3650;

    /// <summary>
    /// Shared by all instances; the "files" name is used both when creating directories and when
    /// locating archive files, so the two stay consistent only through this field.
    /// </summary>
    public static string FilesDirectoryName = "files";
    public static string DbDirectoryName = "db";
    public static string MediaDirectoryName = "media";
    public static int WaitTimeoutMs = 5000;

    public ArchiveCatalog LogicDrive
    {
        get
        {
            return _logicDrive;
        }
        set
        {
            _logicDrive = value;
        }
    }

    public ArchiveFileManager(Guid id, ArchiveCatalog settings, ArchiveDatabase parentArchiveManager)
    {
        FileId = id;
        _logicDrive = settings;
        _parentArchiveManager = parentArchiveManager;
    }

    #region Public Method

    /// <summary>
    /// Returns false without side effects if no volume info exists for multimethodId; otherwise
    /// true only when the create or verify path succeeds and the file was handed to the parent.
    /// </summary>
    public bool CreateArchiveFile(string archiveFileName, Guid dbId, Guid multimethodId, bool isCreateMode, bool isMain, long? fileLength, ArchiveFileHeader a_fileHeader)
    {
        ArchiveVolumeInfo table = null;
        // Получить объект таблицы
        if (_parentArchiveManager.TryGetVolumeInfo(multimethodId, out table) == false)
        {
            return false;
        }

        bool writeResult = true;

        if (writeResult == true)
        {
            // The length comes from one of three sources. In create mode it is the volume's size
            // limit. In open mode without fileLength it is the size of the file on disk. In open
            // mode with fileLength it is that value, for example 500000.
            long curFileLength = table.FileSizeLimit;

            if ((!isCreateMode) && (!fileLength.HasValue))
            {
                try
                {
                    // FileShare.ReadWrite lets this read succeed while another handle has the file
                    // open for writing. A missing or unreadable file is logged and returns false
                    // before anything is registered.
                    using (FileStream fr = new FileStream(
                                                Path.Combine(Path.Combine(table.DriveConfig.ArchiveBaseDirectory, FilesDirectoryName), archiveFileName),
                                                FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        curFileLength = fr.Length;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "");
                    return false;
                }
            }
            else if ((!isCreateMode) && (fileLength.HasValue))
            {
                curFileLength = fileLength.Value;
            }

            FileArchive oArchiveFindFileData = new FileArchive(dbId, archiveFileName,
                                                                Path.Combine(table.DriveConfig.ArchiveBaseDirectory, FilesDirectoryName),
                                                                curFileLength, isMain);
            if (isCreateMode)
            {
                Logger.Get("ArchiveActions").LogInfo($"Trying to create a new archive file {Path.Combine(oArchiveFindFileData.Directory, oArchiveFindFileData.Id.ToString("N"))}");
                // The logical-drive check runs only when a catalog is set. ArchiveLogicDrive.xml
                // in the base directory must exist and carry the same ArchiveId and
                // ArchiveLogicDriveId as the volume.
                if (_logicDrive != null)
                {
                    var logicDriveConfigPath = Path.Combine(table.DriveConfig.ArchiveBaseDirectory, "ArchiveLogicDrive.xml");
                    ArchiveLogicDriveConfig logicDriveConfig =
                        ArchiveLogicDriveConfig.Deserialize(logicDriveConfigPath, logicDriveConfigPath);
                    if (logicDriveConfig == null)
                    {
                        Logger.Get("ArchiveActions").LogInfo($"Could not create a new archive file {Path.Combine(oArchiveFindFileData.Directory, oArchiveFindFileData.Id.ToString("N"))} - There is no or damaged the logical disk configuration file.");
                        writeResult = false;
                    }
                    else if (logicDriveConfig.ArchiveId != table.DriveConfig.ArchiveId ||
                        logicDriveConfig.ArchiveLogicDriveId != table.DriveConfig.ArchiveLogicDriveId)
                    {
                        Logger.Get("ArchiveActions").LogInfo($"Could not create a new archive file {Path.Combine(oArchiveFindFileData.Directory, oArchiveFindFileData.Id.ToString("N"))} - Invalid logical disk configuration file.");

                        writeResult = false;
                    }
                }

                // The header starts with dbId and the volume's logical drive id, and its
                // FilePosition is set to 1024 * 1024 = 1048576.
                oArchiveFindFileData.Header = new ArchiveFileHeader(dbId, table.DriveConfig.ArchiveLogicDriveId);
                oArchiveFindFileData.Header.FilePosition = 1024 * 1024;

                // Replaces the dbId given to the header constructor with the volume's CurId.
                oArchiveFindFileData.Header.DbId = table.DriveConfig.CurId;

                if (!oArchiveFindFileData.WritePrefix())
                {
                    Logger.Get("ArchiveActions").LogInfo($"Could not create a new archive file {Path.Combine(oArchiveFindFileData.Directory, oArchiveFindFileData.Id.ToString("N"))} - Error when writing the prefix.");
                    writeResult = false;
                }
                else if (!oArchiveFindFileData.TryLock(true))
                {
                    Logger.Get("ArchiveActions").LogInfo($"Could not create a new archive file {Path.Combine(oArchiveFindFileData.Directory, oArchiveFindFileData.Id.ToString("N"))} - Error writing an auxiliary file.");
                    writeResult = false;
                }

                Logger.Get("ArchiveActions").LogInfo($"Successfully created a new archive file {Path.Combine(oArchiveFindFileData.Directory, oArchiveFindFileData.Id.ToString("N"))}");
            }
            else
            {
                if (a_fileHeader == null)
                {
                    // The existing file fails when its header does not verify or Validate returns
                    // false. The file is closed afterwards in every case.
                    if ((!oArchiveFindFileData.VerifyFileHeader()) || (!oArchiveFindFileData.Validate()))
                    {
                        writeResult = false;
                    }
                    oArchiveFindFileData.TryCloseFile(true);
                }
                else
                {
                    // A header supplied by the caller is used as is and marked verified, so the
                    // file on disk is not opened or checked on this path.
                    oArchiveFindFileData.Header = a_fileHeader;
                    oArchiveFindFileData.isHeaderVerified = true;
                }
            }
            if (writeResult == true)
            {
                // Reached only when every step above left writeResult true; failed files are not
                // handed to the parent.
                _parentArchiveManager.AddArchiveFile(FileId, oArchiveFindFileData);
            }
        }

        return writeResult;
    }

    /// <summary>
    /// Returns false and logs when the parent has no file for archiveId; nothing else is touched in
    /// that case.
    /// </summary>
    public bool DeleteArchiveFile(Guid archiveId, Guid taskId)
    {

        bool bResult = true;
        bool bFind = false;
        ArchiveFileBase archiveFile = _parentArchiveManager.GetArchiveFile(archiveId);
        if (archiveFile == null)
        {
            bFind = false;
        }
        else
        {
            // The task's cache entry is removed before the file's state is reset.
            _parentArchiveManager.RemoveTaskFromCache(taskId, archiveId);
            archiveFile.ResetState();
            bFind = true;
        }

        if (!bFind)
        {
            string sTemp = "Failed to delete the archive file: ";
            sTemp += archiveId;
            Logger.Error(sTemp);

            bResult = false;
        }

        if (!bFind)
        {
            string sTemp = "Failed to delete tables associated with the database file: ";
            sTemp += archiveId;
            Logger.Error(sTemp);

            bResult = false;
        }

        return bResult;
    }

    /// <summary>
    /// Each directory step that throws returns false, except the clearing step, whose failure is
    /// only logged.
    /// </summary>
    public bool InitializeStorage(ArchiveLogicDriveConfig logicDriveConfig,
                                      long sizeLimitLogicDrive, long sizeLimitDirectory, bool isCreate, bool isMainDisk, bool isMigrator)
    {
        try
        {
            // An empty ArchiveBaseDirectory skips all directory work, yet the volume settings are
            // still built and passed on.
            if (!String.IsNullOrEmpty(logicDriveConfig.ArchiveBaseDirectory))
            {
                if (!Directory.Exists(logicDriveConfig.ArchiveBaseDirectory))
                {
                    // CreateDirectory reports failure by throwing, and the catch below turns any
                    // exception into a false result.
                    if (Directory.CreateDirectory(logicDriveConfig.ArchiveBaseDirectory) == null)
                    {
                        throw new Exception();
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "Error when creating a directory for storing archive files.");
            return false;
        }

        // With isCreate set, any existing "files" subdirectory and its contents are deleted before
        // being recreated empty below.
        if (isCreate == true)
        {
            try
            {
                if (!String.IsNullOrEmpty(logicDriveConfig.ArchiveBaseDirectory) && Directory.Exists(Path.Combine(logicDriveConfig.ArchiveBaseDirectory, FilesDirectoryName)))
                {
                    Gardalor.Util.DirectoryHelper.TryDeleteDirectoryWithFiles(Path.Combine(logicDriveConfig.ArchiveBaseDirectory, FilesDirectoryName));
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error deleting a directory for storing archive files (deletion before recording to this directory).");
            }
        }

        try
        {
            if (!String.IsNullOrEmpty(logicDriveConfig.ArchiveBaseDirectory))
            {
                if (!Directory.Exists(Path.Combine(logicDriveConfig.ArchiveBaseDirectory, FilesDirectoryName)))
                {
                    if (Directory.CreateDirectory(Path.Combine(logicDriveConfig.ArchiveBaseDirectory, FilesDirectoryName)) == null)
                    {
                        throw new Exception();
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "Error when creating a directory for storing archive files.");
            return false;
        }

        // isMigrator selects ArchiveTypes.Migrator; otherwise the volume type is Default.
        ArchiveVolumeInfo settings = new ArchiveVolumeInfo(logicDriveConfig, sizeLimitLogicDrive, sizeLimitDirectory, isMainDisk,
                                                        isMigrator ? ArchiveTypes.Migrator : ArchiveTypes.Default);
        _parentArchiveManager.ProcessingSettingArchive(settings);

        return true;
    }
    #endregion
}
