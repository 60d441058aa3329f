/*
 * Checks whether Firebird database files can be opened through the server, decides from file
 * existence and sizes whether a backup is valid, and deletes leftover backup files next to a work
 * file. Subclasses supply the backup, restore, unlock and fixate steps. The shared helpers here
 * (FileIsWorking and GetConstr) are driven by the injected ArchiveConfig. CanBackup and CanRestore
 * both go through FileIsWorking, which opens a real connection. IsBackupValid calls CanBackup, so
 * it can hit the server too.
 */
using Gardalor;
using Gardalor.NewArchive;
using Gardalor.Archiving;
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;

internal abstract class DatabaseBackupBase : IDatabaseBackupService
{
    protected readonly IArchiveFilePathResolver Archives;
    protected readonly ArchiveConfig Config;
    protected readonly IMcLogger Logger;

    protected DatabaseBackupBase(IArchiveFilePathResolver paths, ArchiveConfig config)
    {
        Archives = paths;
        Config = config;
        // Subclasses log through this "DatabaseBackup" logger; PrepareFile creates its own
        // separate logger for deletions.
        Logger = global::Logger.Create("DatabaseBackup");
    }

    public abstract void BackupFile(IArchiveFile dbFile, int timeoutMs = 0);

    public abstract void RestoreFile(IArchiveFile dbFile, int timeoutMs = 0);

    public abstract bool FinalizeFileRestore(IArchiveFile dbFile);

    public abstract void UnlockFile(IArchiveFile dbFile, int timeoutMs = 0);

    public abstract void FixateFile(IArchiveFile dbFile, int timeoutMs = 0);

    public bool TryResolvePath(string fileTypeName, out string databaseFilePath)
    {
        databaseFilePath = string.Empty;

        // The archive id comes from the current UTC time, so two calls around an archive boundary
        // can resolve to different folders.
        Guid currentArchiveId = Archives.CalculateId(DateTime.UtcNow, false, ArchiveTypes.Last);

        ArchiveLogicDriveConfig curDrive = Archives.GetDriveByArchiveId(currentArchiveId);

        // No drive for the current archive leaves the out path as the empty string set above and
        // reports failure.
        if (curDrive == null)
        {
            return false;
        }

        databaseFilePath = BackupPathBuilder.GenerateDatabaseFilePath(curDrive.ArchiveBaseDirectory, currentArchiveId, fileTypeName);
        return true;
    }

    public bool CanBackup(IArchiveFile dbFile)
    {
        return FileIsWorking(dbFile.WorkFile);
    }

    public bool CanRestore(IArchiveFile dbFile)
    {
        return FileIsWorking(dbFile.ArchiveFile);
    }

    /// <summary>
    /// Opens a connection to the file and runs a one-row query against the RDB$DATABASE system
    /// table, expecting the literal 'success' back. Any mismatch or unhandled error yields false; a
    /// few Firebird errors are treated specially below.
    /// </summary>
    private bool FileIsWorking(string path)
    {
        try
        {
            Logger.LogDebug($"Checking file {path}");
            string conn = GetConstr(path);
            using (var c = new FbConnection(conn))
            using (var q = new FbCommand("select 'success' from RDB$DATABASE", c))
            {
                c.Open();
                using (var r = q.ExecuteReader())
                {
                    if (!r.Read())
                    {
                        return false;
                    }

                    if (r[0].ToString() != "success")
                    {
                        return false;
                    }
                }
            }

            return true;
        }
        catch (FbException e)
        {
            Logger.LogDebug($"Checking the file failed because of Firebird: {e.Message}");
            // This one Firebird error code counts as a working file even though the connection
            // failed.
            if (e.ErrorCode == 335544721)
            {
                return true;
            }

            // These failures are raised as NBackupException instead of returning false, so callers
            // such as IsBackupValid can throw.
            if (e.Message.Contains(".delta") || e.ErrorCode == 335544344)
            {
                throw new NBackupException("File check failed due to firebird server", e, string.Empty, e.Message);
            }
        }
        catch (Exception e)
        {
            Logger.LogDebug($"Checking the file failed due to an error: {e.Message}");
        }

        return false;
    }

    public bool IsFileReadable(IArchiveFile dbFile)
    {
        // Only checks that both files exist on disk; it does not open them.
        return dbFile.WorkExists && dbFile.ArchiveExists;
    }

    /// <summary>
    /// Decides from which of the work, reserve and backup files exist. None exist gives false. Work
    /// file missing with a backup present gives true, for example reserve missing and backup
    /// present. Only a reserve file gives false.
    /// </summary>
    public bool IsBackupValid(IArchiveFile dbFile)
    {
        bool workFileExists = dbFile.WorkExists;
        bool reservFileExists = dbFile.ReserveExists;
        bool backupFileExists = dbFile.BackupExists;

        bool isSecondTime = workFileExists && reservFileExists && backupFileExists;
        if (!workFileExists && !reservFileExists && !backupFileExists)
        {
            return false;
        }

        if (isSecondTime)
        {
            // When all three files exist, a backup offset smaller than the work file size counts
            // as valid without opening the database.
            long backupFileSize = dbFile.GetOffset();
            long workFileSize = dbFile.GetSize();
            if (backupFileSize < workFileSize)
            {
                return true;
            }
        }

        // Opens the work file through the server when it exists, so this can throw for delta or server errors.
        bool isWorkFileWorking = workFileExists && CanBackup(dbFile);
        if (workFileExists && isWorkFileWorking)
        {
            return false;
        }

        if (workFileExists && !isWorkFileWorking)
        {
            return true;
        }

        if (reservFileExists && backupFileExists)
        {
            return true;
        }

        if (!reservFileExists && backupFileExists)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Does nothing when the work file or its folder is missing. Otherwise deletes every file
    /// chosen by GetBackupFilesToDelete from the work file's folder.
    /// </summary>
    public void PrepareFile(IArchiveFile dbFile)
    {
        string filePath = dbFile.WorkFile;
        FileInfo fileInf = new FileInfo(filePath);
        if (fileInf.Directory == null || !fileInf.Directory.Exists || !fileInf.Exists)
        {
            return;
        }

        List<string> fileListInDirectory = fileInf.Directory.GetFiles().Select(x => x.FullName).ToList();

        List<string> customFiles = GetBackupFilesToDelete(filePath, fileListInDirectory);
        if (customFiles.Count == 0)
        {
            return;
        }

        IMcLogger log = global::Logger.Create("DatabaseBackup_Delete");
        Exception exc = null;
        // Each IOException is logged and the loop goes on, so one locked file does not stop the
        // others. The first IOException is rethrown at the end. Other exception types are not
        // caught and end the loop at once.
        foreach (string oo in customFiles)
        {
            try
            {
                log.LogInfo($"Deleting backup file: {oo}");
                File.Delete(oo);
            }
            catch (IOException e)
            {
                log.LogException(e, $"Failed to delete backup file: {oo}");
                if (exc == null)
                {
                    exc = e;
                }
            }
        }

        if (exc != null)
        {
            throw exc;
        }
    }

    /// <summary>
    /// Takes the work file's extension without dots, for example "fdb" from "D:\a\x.fdb". It keeps
    /// names that contain "fdb.BKP" or "fdb.CRPT", matched with case. Names starting with the full
    /// work path are skipped, so "D:\a\x.fdb.BKP1" stays and "D:\a\y.fdb.BKP1" is chosen.
    /// </summary>
    public static List<string> GetBackupFilesToDelete(string filePath, List<string> fileListInDirectory)
    {
        List<string> customFiles = new List<string>();
        string fileExtension = Path.GetExtension(filePath).Trim(new char[] { '.' });
        var res = fileListInDirectory
            .Where(x => !x.StartsWith(filePath));
        var resb = res
            .Where(x => x.Contains(fileExtension + ".BKP"));
        var resr = res
            .Where(x => x.Contains(fileExtension + ".CRPT"));

        // BKP matches are listed before CRPT matches.
        customFiles.AddRange(resb);
        customFiles.AddRange(resr);

        return customFiles;
    }

    /// <summary>
    /// Despite its name, the first parameter is a database file path; the method returns a full
    /// Firebird connection string built from FirebirdConfig.
    /// </summary>
    private string GetConstr(string connectionString, bool isPoolingEnabled = true)
    {
        var cs = new FbConnectionStringBuilder()
        {
            ServerType = FbServerType.Default,
            Port = Config.FirebirdConfig.Port,
            DataSource = Config.FirebirdConfig.Ip,
            UserID = Config.FirebirdConfig.User,
            Password = Config.FirebirdConfig.Password,
        };

        // Embedded or local storage uses the path as given. Otherwise only the file name is kept
        // and joined to the server's storage folder, so "D:\arch\a.fdb" with storage "E:\db"
        // becomes "E:\db\a.fdb".
        if (Config.FirebirdConfig.IsEmbedded || Config.FirebirdConfig.IsLocalDatabaseStorage)
        {
            cs.Database = connectionString;
        }
        else
        {
            cs.Database = Path.Combine(Config.FirebirdConfig.DatabaseStoragePath, Path.GetFileName(connectionString));
        }

        cs.Charset = "UTF8";
        cs.ConnectionTimeout = Config.FirebirdConfig.ConnectionTimeoutSeconds;
        cs.ConnectionLifeTime = Config.FirebirdConfig.ConnectionLifeTimeSeconds;
        cs.Dialect = 3;
        // Every caller here uses the default, so the pool settings come from the config.
        if (isPoolingEnabled)
        {
            cs.Pooling = Config.FirebirdConfig.Pooling;
            cs.MinPoolSize = Config.FirebirdConfig.MinPoolSize;
            cs.MaxPoolSize = Config.FirebirdConfig.MaxPoolSize;
        }
        else
        {
            cs.Pooling = false;
        }

        cs.PacketSize = 16384;
        return cs.ToString();
    }
}
