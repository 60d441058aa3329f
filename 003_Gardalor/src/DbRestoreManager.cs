/*
 * Restores every database file listed by the backup source after restarting the Firebird service,
 * giving each file an equal share of the caller's timeout. The restart has to succeed first; if it
 * fails, no file is touched and the result is false. Each file is resolved to a path and handed to
 * FileRestorer. A timeout ends the whole run, while any other failure is logged, makes the result
 * false and moves on to the next file.
 */
using System;
using System.Linq;
using System.ServiceProcess;
using Gardalor;

class DbRestoreManager
{
  private readonly IBackupSource _backupSource;
  private readonly DatabaseBackupBase _fileSystem;
  private readonly IMcLogger _logger;

  public DbRestoreManager(DatabaseBackupBase fileSystem, IBackupSource backupSource)
  {
    _backupSource = backupSource;
    _fileSystem = fileSystem;
    _logger = Logger.Instance("DatabaseBackup");
  }

  public bool RestoreAllDatabases(int timeout)
  {
    _logger.LogInfo("Start recovering database files");

    if (!RestartFbService())
      return false;

    var dbFileExtensions = _backupSource.GetDatabaseFiles().Select(x => x.Extension).ToList();
    if (dbFileExtensions.Count == 0)
      return true;
    // Integer share per file: 60000 ms over 4 files gives 15000 ms each.
    var iterationTimeout = (timeout / dbFileExtensions.Count);
    var allRestored = true;

    foreach (var filename in dbFileExtensions)
    {
      try
      {
        string sql;

        if (!_fileSystem.TryResolvePath(filename, out sql))
        {
          _logger.LogError("Db restore manager didn't find db file for restore.");
          continue;
        }

        var file = new DatabaseFile(sql);
        var restore = new FileRestorer(file, _fileSystem);
        restore.RecoverFile(iterationTimeout);
      }
      catch (System.TimeoutException)
      {
        // FileRestorer throws System.TimeoutException when its share runs out, and the remaining
        // files are skipped.
        _logger.LogError("NE managed to restore the database files during the timeout.");
        return false;
      }
      catch (Exception ex)
      {
        _logger.LogException(ex, "An error occurred when recovering files with extension " + filename);
        allRestored = false;
      }
    }

    _logger.LogInfo("Restoring database files completed");
    return allRestored;
  }

  private bool RestartFbService()
  {
    try
    {
      var fbService = new ServiceController("FirebirdServerDefaultInstance");
      // A running service is stopped first, and each wait is limited to 10 seconds; if a wait
      // expires, System.ServiceProcess.TimeoutException ends the restart with false.
      if (fbService.Status == ServiceControllerStatus.Running)
      {
        fbService.Stop();
        fbService.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(10));
      }
      fbService.Start();
      fbService.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(10));
      return true;
    }
    catch (ArgumentException ex)
    {
      _logger.LogException(ex, "Failed to find a firebird service");
    }
    catch (System.ServiceProcess.TimeoutException ex)
    {
      _logger.LogException(ex,"Firebird service has not been restarted for allocated time.");
    }
    catch (Exception ex)
    {
      _logger.LogException(ex, "Failed to restart Firebird");
    }
    return false;
  }
}
