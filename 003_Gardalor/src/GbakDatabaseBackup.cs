/*
 * Carries out backup, restore, unlock and fixate by running an external command-line tool, whose
 * path comes from ArchiveDriveService and is cached on first use. Each operation builds an
 * argument string (-B, -R, -N or -F with the file paths), quoting the credentials where they are
 * passed. It then runs the tool with RunProcess, which turns a non-zero exit code into
 * NBackupException and an overrun into TimeoutException. FinalizeFileRestore strings these steps
 * together: a backup, then a restore, then a server check of the restored file.
 */
using Gardalor.Archiving;
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

internal class GbakDatabaseBackup : DatabaseBackupBase
{
    /// <summary>
    /// This gives a limit of 107,374,182,400 bytes. The 1024L literals keep the multiplication in
    /// long and stop it overflowing int.
    /// </summary>
    private const int MaxFilesizeToCopyGbytes = 100;

    readonly ArchiveDriveService _pathResolver;
    /// <summary>
    /// Empty until the first GetCopyEx call fills it.
    /// </summary>
    string _serverFolder = string.Empty;

    public GbakDatabaseBackup(IArchiveFilePathResolver paths, ArchiveConfig config, ArchiveDriveService pathResolver)
        : base(paths, config)
    {
        _pathResolver = pathResolver;
    }

    public override void BackupFile(IArchiveFile dbFile, int timeoutMs = 0)
    {
        if (!dbFile.WorkExists)
        {
            return;
        }

        try
        {
            // Compares the work file size with the limit in gigabytes; over the limit, the
            // backup is written to a temp file and moved rather than copied.
            if (new FileInfo(dbFile.WorkFile).Length > MaxFilesizeToCopyGbytes * 1024L * 1024L * 1024L)
            {
                BackupFileWithMove(dbFile, timeoutMs);
            }
            else
            {
                BackupFileWithCopy(dbFile, timeoutMs);
            }
        }
        catch (Exception e)
        {
            Logger.LogException(e, $"Failed to create a backup file {dbFile.WorkFile}");
            throw;
        }
    }

    /// <summary>
    /// Writes the backup straight to a freshly generated backup file name. The number passed with
    /// -B is the current count of backups.
    /// </summary>
    private void BackupFileWithCopy(IArchiveFile dbFile, int timeoutMs)
    {
        string backupFile = dbFile.GenerateRandomBackupFile();
        Logger.LogDebug($"We make backup file {dbFile.WorkFile} ==> {backupFile}");

        // Worked case: with 3 existing backups, CountBackups gives 3, the maximum copy number is
        // 2, and the command gets -B 3. With none, it gets -B 0.
        int copyNum = GetMaximumCopyNumber(dbFile) + 1;

        string rcCopy = dbFile.GenerateRandomBackupFile();

        string fbBackup = GenerateMoveCommand(dbFile, rcCopy, copyNum);

        string fbBackupEx = GetCopyEx();

        RunProcess(fbBackupEx, fbBackup, timeoutMs);
    }

    /// <summary>
    /// Always passes -B 0 and writes to the work path plus ".temp". It marks the work file
    /// released, then renames the temp file to a generated backup name.
    /// </summary>
    private void BackupFileWithMove(IArchiveFile dbFile, int timeoutMs)
    {
        int copyNum = 0;
        string pathToBackupWithExtensionTemp = dbFile.WorkFile + ".temp";
        Logger.LogDebug($"We make backup file {dbFile.WorkFile} ==> {pathToBackupWithExtensionTemp}");

        string fbBackup = GenerateMoveCommand(dbFile, pathToBackupWithExtensionTemp, copyNum);

        string fbBackupEx = GetCopyEx();
        RunProcess(fbBackupEx, fbBackup, timeoutMs);

        // release file
        dbFile.SetWorkFileReleased();

        // The final name is generated only after the tool has finished and the work file has been
        // released.
        string pathToBackupWithExtension = dbFile.GenerateRandomBackupFile();
        File.Move(pathToBackupWithExtensionTemp, pathToBackupWithExtension);
    }

    public override void RestoreFile(IArchiveFile dbFile, int timeoutMs = 0)
    {
        try
        {
            // The hash is only used in the log line below.
            string rcWork = dbFile.GetHash();
            Logger.LogDebug($"We restore the file {dbFile.ArchiveFile} <== {rcWork}");
            string fbRest = GenerateGstatCommand(dbFile);
            string fbRestEx = GetCopyEx();
            RunProcess(fbRestEx, fbRest, timeoutMs);

            // Pause for 2 seconds after firebird is done working with DB.
            Thread.Sleep(2000);
        }
        catch (Exception e)
        {
            Logger.LogException(e, $"Could not restore the file {dbFile.ArchiveFile}");
            throw;
        }
    }

    /// <summary>
    /// Makes a backup of the current work file first, then restores the archive file from the
    /// backup chain, then checks that the restored file opens through the server. A failed restore
    /// calls WaitForRead(0) and rethrows. A failed check also calls WaitForRead(0).
    /// WaitForDelete(0) always runs on the normal path.
    /// </summary>
    public override bool FinalizeFileRestore(IArchiveFile dbFile)
    {
        dbFile.WaitForRead(0);
        BackupFile(dbFile);

        if (dbFile.CanDelete)
        {
            dbFile.WaitForDelete(0);
        }

        // restore
        try
        {
            RestoreFile(dbFile);
        }
        catch (Exception)
        {
            dbFile.WaitForRead(0);
            throw;
        }

        // CanRestore opens ArchiveFile through the server, so it can throw NBackupException as
        // well as return false.
        var restoreStatus = CanRestore(dbFile);
        if (!restoreStatus)
        {
            dbFile.WaitForRead(0);
        }

        dbFile.WaitForDelete(0);

        return restoreStatus;
    }

    public override void UnlockFile(IArchiveFile dbFile, int timeoutMs = 0)
    {
        try
        {
            Logger.LogDebug($"Unlocking file {dbFile.WorkFile}");
            string fbLock = GenerateUnlockCommand(dbFile);
            string fbLockEx = GetCopyEx();
            RunProcess(fbLockEx, fbLock, timeoutMs);
        }
        catch (Exception e)
        {
            Logger.LogException(e, $"File unlock failed: {dbFile.ArchiveFile}");
            throw;
        }
    }

    public override void FixateFile(IArchiveFile dbFile, int timeoutMs = 0)
    {
        try
        {
            Logger.LogDebug($"Fixating file {dbFile.WorkFile}");
            string fbLock = GenerateFixCommand(dbFile);
            string fbLockEx = GetCopyEx();
            RunProcess(fbLockEx, fbLock, timeoutMs);
        }
        catch (Exception e)
        {
            Logger.LogException(e, $"File fixate failed {dbFile.ArchiveFile}");
            throw;
        }
    }

    /// <summary>
    /// Builds "-U user -P pass -B level work target". The two paths are wrapped in plain double
    /// quotes without escaping.
    /// </summary>
    private string GenerateMoveCommand(IArchiveFile dbFile, string pathToBackupWithExtension, int copyNum)
    {
        string username = Config.FirebirdConfig.User;
        string password = Config.FirebirdConfig.Password;

        StringBuilder fbParamStr = new StringBuilder();
        fbParamStr.Append("-U " + QuoteArgument(username) + " -P " + QuoteArgument(password) + " ");
        fbParamStr.Append(string.Format("-B {0} \"{1}\" \"{2}\"", copyNum, dbFile.WorkFile, pathToBackupWithExtension));

        Logger.LogDebug(string.Format("Backup parameters formed: {0}", HidePassword(fbParamStr.ToString(), password)));
        return fbParamStr.ToString();
    }

    /// <summary>
    /// Builds "-R archive" followed by every backup file in chain order, so the tool gets them
    /// lowest first.
    /// </summary>
    private string GenerateGstatCommand(IArchiveFile dbFile)
    {
        string username = Config.FirebirdConfig.User;
        string password = Config.FirebirdConfig.Password;

        StringBuilder fbParamStr = new StringBuilder();
        fbParamStr.Append("-U " + QuoteArgument(username) + " -P " + QuoteArgument(password) + " ");

        fbParamStr.Append("-R \"" + dbFile.ArchiveFile + "\" ");
        var sps = dbFile.GetBackupFiles();
        // Sorts by CompareFilenames, so "x.BKP2" comes before "x.BKP10".
        sps.Sort(new Comparison<string>(CompareFilenames));
        foreach (var file in sps)
        {
            fbParamStr.Append($"\"{file}\" ");
        }

        Logger.LogDebug(string.Format("Recovery parameters are formed: {0}", HidePassword(fbParamStr.ToString(), password)));
        return fbParamStr.ToString();
    }

    private string GenerateUnlockCommand(IArchiveFile dbFile)
    {
        string username = Config.FirebirdConfig.User;
        string password = Config.FirebirdConfig.Password;

        StringBuilder fbParamStr = new StringBuilder();
        fbParamStr.Append("-U " + QuoteArgument(username) + " -P " + QuoteArgument(password) + " ");
        fbParamStr.Append("-N \"" + dbFile.WorkFile + "\" ");

        Logger.LogDebug(string.Format("Unlock options formed: {0}", HidePassword(fbParamStr.ToString(), password)));
        return fbParamStr.ToString();
    }

    /// <summary>
    /// Unlike the other commands, this one passes no credentials.
    /// </summary>
    private string GenerateFixCommand(IArchiveFile dbFile)
    {
        StringBuilder fbParamStr = new StringBuilder();
        fbParamStr.Append("-F \"" + dbFile.WorkFile + "\" ");

        Logger.LogDebug(string.Format("Unlock options formed: {0}", fbParamStr));
        return fbParamStr.ToString();
    }

    /// <summary>
    /// Wraps a value in double quotes for a command line. Backslashes are doubled only before a
    /// quote or the closing quote, and each quote gets one extra backslash. For example, a\"b
    /// becomes "a\\\"b", and C:\dir\ becomes "C:\dir\\". Null is treated as empty and gives "".
    /// </summary>
    private static string QuoteArgument(string value)
    {
        var sb = new StringBuilder("\"");
        int backslashes = 0;
        foreach (char c in value ?? string.Empty)
        {
            if (c == '\\')
            {
                backslashes++;
                continue;
            }

            if (c == '"')
            {
                sb.Append('\\', backslashes * 2 + 1);
            }
            else
            {
                sb.Append('\\', backslashes);
            }

            backslashes = 0;
            sb.Append(c);
        }

        // Trailing backslashes are doubled so they do not escape the closing quote.
        sb.Append('\\', backslashes * 2);
        sb.Append('"');
        return sb.ToString();
    }

    private static string HidePassword(string parameters, string password)
    {
        // The match uses the same quoting as the command builders. The password is hidden only
        // where it appears exactly as " -P <quoted> ".
        return parameters.Replace(" -P " + QuoteArgument(password) + " ", " -P *** ");
    }

    /// <summary>
    /// Shorter names sort first, and equal lengths compare without case. This puts numeric suffixes
    /// of the same stem in numeric order.
    /// </summary>
    private int CompareFilenames(string x, string y)
    {
        if (x.Length > y.Length)
        {
            return 1;
        }

        if (x.Length < y.Length)
        {
            return -1;
        }

        return string.Compare(x, y, true);
    }

    private int GetMaximumCopyNumber(IArchiveFile dbFile)
    {
        return dbFile.CountBackups() - 1;
    }

    /// <summary>
    /// A timeout of 0 waits without limit, and a negative one is rejected before the process
    /// starts. Output and error are read together with the process into strings, and only a
    /// non-zero exit code uses them.
    /// </summary>
    private void RunProcess(string fileName, string cmd, int timeoutMs)
    {
        if (timeoutMs < 0)
        {
            throw new ArgumentException("Timeout can not be negative");
        }

        using (var process = new Process())
        {
            process.StartInfo = new ProcessStartInfo(fileName, cmd)
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                CreateNoWindow = true
            };
            process.Start();
            var stdOut = process.StandardOutput.ReadToEndAsync();
            var stdErr = process.StandardError.ReadToEndAsync();

            WaitFoProcess(process, timeoutMs);

            if (process.ExitCode != 0)
            {
                // Output is read while the process runs, so the redirected pipes are drained
                // before exit.
                throw new NBackupException(
                    $"Process exited with error. ExitCode:{process.ExitCode}",
                    stdOut.Result,
                    stdErr.Result);
            }
        }
    }

    private void WaitFoProcess(Process process, int timeoutMs)
    {
        if (timeoutMs == 0)
        {
            process.WaitForExit();
        }
        else if (!process.WaitForExit(timeoutMs))
        {
            // The process is left running when the wait times out.
            throw new TimeoutException($"Failed to perform the process for the specified time {timeoutMs} ms.");
        }
    }

    private string GetCopyEx()
    {
        // The default folder is passed to ServerFolder only on the first call. The result is
        // cached, so later changes are not picked up.
        if (string.IsNullOrEmpty(_serverFolder))
        {
            _serverFolder = _pathResolver.ServerFolder(@"C:\Program Files\Firebird\Firebird_2_5\");
        }

        return _serverFolder;
    }
}
