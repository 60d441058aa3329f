/*
 * Recovers one database file through a fixed sequence of calls to the backup service: check the
 * backup, set the damaged file aside, restore within the remaining time, verify the result and
 * finalize. Every failure after the first check is logged and raised as an exception.
 * DbRestoreManager turns such an exception into a false result, or, for TimeoutException, ends the
 * whole run.
 */
using System;
using Gardalor;

class FileRestorer
{
  private readonly IArchiveFile _fileToRestore;

  private readonly IMcLogger _logger;
  private readonly IDatabaseBackupService _fileManagement;

  public FileRestorer(IArchiveFile file, IDatabaseBackupService fileManagement)
  {
    _fileToRestore = file;
    _fileManagement = fileManagement;
    _logger = Logger.Instance("DatabaseBackup");
  }

  public void RecoverFile(int timeout)
  {
    var startDateTime = DateTime.UtcNow;

    if (_fileManagement.IsFileReadable(_fileToRestore))
      _fileManagement.UnlockFile(_fileToRestore, 0);

    if (!_fileManagement.IsBackupValid(_fileToRestore))
    {
      _logger.LogInfo("The file does not require recovery: " + _fileToRestore.FilePath);
      return;
    }

    // IsCorrupted runs on every pass and, for a DatabaseFile, renames the database to .RST;
    // recovery is abandoned only if that fails while the database is still present.
    if (!_fileToRestore.IsCorrupted() && _fileToRestore.FileExists)
    {
      _logger.LogInfo("Failed to mention the file as damaged: " + _fileToRestore.FilePath);
      throw new RecoveryException("Failed to mark original file as corrupted");
    }
    
    if (DateBounds.IsProtectedTimeout(DateTime.UtcNow, startDateTime, timeout, true))
    {
      _logger.LogError("We did not have time to go through the entire check cycle." +
                      "Stopped on " + _fileToRestore.FilePath);
      throw new TimeoutException();
    }

    // Remaining budget: a 15000 ms timeout with 2300 ms already spent leaves 12700 ms.
    var restoreTimeout = GenerateRestoreTimeout(timeout, startDateTime);
    try
    {
      _fileManagement.RestoreFile(_fileToRestore, restoreTimeout);
    }
    catch (Exception)
    {
      _logger.LogInfo("Failed to restore the file: " + _fileToRestore.FilePath);
      // Deletes whatever the failed restore left at the database path before rethrowing.
      _fileToRestore.WaitForWrite(0);
      throw;
    }

    _fileToRestore.IsLocked();

    if (!_fileManagement.CanBackup(_fileToRestore))
    {
      _logger.LogInfo("The file is restored with damage: " + _fileToRestore.FilePath);
      _fileToRestore.WaitForWrite(0);

      throw new RecoveryException("Restored file was corrupted");
    }

    // Deletes the .RST copy only after the restored file has passed CanBackup.
    _fileToRestore.WaitForShare(0);

    if (!_fileManagement.FinalizeFileRestore(_fileToRestore))
    {
      _logger.LogInfo("Failed to finalize recovery for the file " + _fileToRestore.FilePath);
      throw new RecoveryException("Failed to finalize backup");
    }

    _logger.LogInfo("The file has been successfully restored: " + _fileToRestore.FilePath);

  }

  private int GenerateRestoreTimeout(int timeout, DateTime startDateTime)
  {
    double doubleTimeout = timeout;
    var spendTime = DateTime.UtcNow - startDateTime;
    spendTime = spendTime.Duration();
    var result = Convert.ToInt32(doubleTimeout - spendTime.TotalMilliseconds);
    return result;
  }
}
