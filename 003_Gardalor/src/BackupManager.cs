using System;
using System.Linq;
using System.Threading;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.Util.ThreadUtility;

/// <summary>
/// РњРµРЅРµРґР¶РµСЂ СЂРµР·РµСЂРІРёСЂРѕРІР°РЅРёСЏ С„Р°Р№Р»Р° Р±Р°Р·С‹ РґР°РЅРЅС‹С….
/// </summary>
internal class BackupManager
{
  #region Private variables

  /// <summary>
  /// РњРёРЅРёРјР°Р»СЊРЅС‹Р№ РёРЅС‚РµСЂРІР°Р» СЂРµР·РµСЂРІРёСЂРѕРІР°РЅРёСЏ.
  /// </summary>
  public const int CheckIntervalMs = 1 * 60 * 1000;

  /// <summary>
  /// РџСЂРёР·РЅР°Рє РѕСЃС‚Р°РЅРѕРІРєРё СЂР°Р±РѕС‚С‹.
  /// </summary>
  private volatile bool _stopWorking;

  /// <summary>
  /// РџРѕС‚РѕРє СЂР°Р±РѕС‚С‹.
  /// </summary>
  private Thread _workThread;

  /// <summary>
  /// РРЅС‚РµСЂС„РµР№СЃ РѕР±СЉРµРєС‚Р° СЂР°Р±РѕС‚С‹ СЃ С„Р°Р№Р»РѕРј Р±Р°Р·С‹ РґР°РЅРЅС‹С….
  /// </summary>
  private readonly DatabaseBackupBase _fileSystem;

  private readonly IBackupSource _backupSource;

  /// <summary>
  /// Logger
  /// </summary>
  private readonly IMcLogger _logger;

  /// <summary>
  /// РЎРѕР·РґР°РµС‚ СЌРєР·РµРјРїР»СЏСЂ РєР»Р°СЃСЃР°
  /// </summary>
  /// <param name="fileSystem">РРЅС‚РµСЂС„РµР№СЃ РѕР±СЉРµРєС‚Р° СЂР°Р±РѕС‚С‹ СЃ С„Р°Р№Р»РѕРј Р±Р°Р·С‹ РґР°РЅРЅС‹С…</param>
  public BackupManager(DatabaseBackupBase fileSystem, IBackupSource backupSource)
  {
    _backupSource = backupSource;
    _fileSystem = fileSystem;
    _logger = Logger.Instance("DatabaseBackup");
  }
  #endregion

  #region Events

  public event CompletionHandler RecoveryFailed;
  public event CompletionHandler WinApiFailed;
  #endregion

  #region Methods

  /// <summary>
  /// Р—Р°РїСѓСЃРє РјРµРЅРµРґР¶РµСЂР°
  /// </summary>
  public void Start()
  {
    _stopWorking = false;
    try
    {
      // A second Start while the thread is alive does nothing. A finished thread is replaced
      // by a new one.
      if (_workThread == null)
      {
        _workThread = new Thread(WorkProcedure) { Name = "DbBackup", IsBackground = true };
        _workThread.Start();
      }
      else
      if (!_workThread.IsAlive)
      {
        _workThread = new Thread(WorkProcedure) { Name = "DbBackup", IsBackground = true };
        _workThread.Start();
      }

    }
    catch (DatabaseException ex)
    {
      _logger.LogException(ex, "Error starting backup manager");
      throw;
    }
    catch (Exception ex)
    {
      // Only the generic path clears the run flag; a DatabaseException leaves it false.
      _stopWorking = true;
      _logger.LogException(ex, "Error starting backup manager");
      throw new DatabaseException("The backup manager failed.", ex);
    }
  }

  /// <summary>
  /// РџСЂРёР·РЅР°РєРё РѕСЃС‚Р°РЅРѕРІРєРё
  /// </summary>
  public void RequestStop()
  {
    _stopWorking = true;
  }

  /// <summary>
  /// РћСЃС‚Р°РЅРѕРІРєР°
  /// </summary>
  public bool StopAndJoin(int timeout)
  {
    _stopWorking = true;
    bool result = true;
    if (_workThread != null)
    {
      result = _workThread.Join(timeout);
      // Cleared even if Join timed out, so a later Start creates a new thread while the old one
      // may still be running.
      _workThread = null;
    }

    return result;
  }
  
  /// <summary>
  /// РџСЂРѕС†РµСЃСЃ СЂРµР·РµСЂРІРёСЂРѕРІР°РЅРёСЏ
  /// </summary>
  private void WorkProcedure()
  {
    try
    {
      ThreadUtility.EnterBackgroundProcessingMode();
      _logger.LogInfo("Backup manager has been launched.");

      // Starts one interval in the past so the first check after the initial 5 s sleep runs a
      // backup at once.
      var lastBackupDate = DateTime.UtcNow.AddMilliseconds(-CheckIntervalMs);
      while (!_stopWorking)
      {
        Thread.Sleep(5 * 1000);// 5 СЃРµРєСѓРЅРґ
        // Р”Р°С‚Р° СЃР»РµРґСѓСЋС‰РµРіРѕ СЂРµР·РµСЂРІРёСЂРѕРІР°РЅРёСЏ РїРѕСЃС‚СѓРїРёР»Р°
        if (DateBounds.IsProtectedTimeout(DateTime.UtcNow, lastBackupDate, CheckIntervalMs, true))
        {
          // Taken before the backups run, so their duration counts toward the next interval.
          lastBackupDate = DateTime.UtcNow;

          // Each source file contributes its Extension, which TryResolvePath then maps to a
          // database path.
          var dbFileExtensions = _backupSource.GetDatabaseFiles().Select(x => x.Extension).ToList();
          foreach (var filename in dbFileExtensions)
          {
            ProcessBackup(filename);
          }
        }
      }
      _logger.LogInfo("Backup manager stopped.");
    }
    catch (Exception e)
    {
      // Any unhandled exception ends the loop for good. Stop flags are not reset, so it must be
      // started again.
      _logger.LogException(e, "The flow of the pacap manager was unexpectedly interrupted");
    }
  }

  private void ProcessBackup(string extension)
  {
    string sql;

    if (!_fileSystem.TryResolvePath(extension, out sql))
    {
      _logger.LogError("Backup manager didn't find db file for backup.");
      return;
    }

    var file = new DatabaseFile(sql);
    var backup = new DatabaseRecoveryRunner(file, _fileSystem);

    try
    {
      backup.RunDefaultBackup();
    }
    catch (RecoveryException e)
    {
      _logger.LogException(e, "Failed to perform backup on file: " + sql);
      OnRecoveryFailed();
    }
    catch (NBackupException e)
    {
      // Only WinApi errors raise an event; every other nbackup error is logged and that
      // file is retried on the next cycle.
      if (e.ErrorType != Gardalor.Archiving.DatabaseBackup.BackupErrorType.WinApiError)
      {
        _logger.LogException(e, "Failed to perform backup on file: " + sql);
        return;
      }
      _logger.LogException(e, "There was an error related to WinApi in the nbackup program. See TECH-5560. Stopping backup manager.");
      OnWinApiFailed();
    }
  }

  #region Events invoking

  private void OnRecoveryFailed()
  {
    RecoveryFailed?.Invoke();
  }

  private void OnWinApiFailed()
  {
    WinApiFailed?.Invoke();
  }

  #endregion

  #endregion
}
