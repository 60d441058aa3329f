/*
 * Holds the paths of one database file and of its sibling files, which are all built by adding
 * fixed suffixes to the database path, and moves, counts and deletes those files on disk. Numbered
 * backups sit beside the database as .BKP0, .BKP1 and so on. The level helpers count them by a
 * name pattern and assume the levels run from 0 with no gaps. Many interface members are aliases
 * over a few File calls, so several names reach the same file.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;

/// <summary>
/// РџСЂРµРґСЃС‚Р°РІР»СЏРµС‚ СЂРµР·Р»СѓСЊС‚Р°С‚ СЂРµР·РµСЂРІРёСЂРѕРІР°РЅРёСЏ С„Р°Р№Р»Р° Р±Р°Р·С‹ РґР°РЅРЅС‹С….
/// </summary>
internal class DatabaseFile : IArchiveFile
{
  #region Fields

  private readonly string _fileToBackup;
  private readonly string _errorFile;
  private readonly string _restoreFile;
  private readonly string _deltaFile;
  private const double BytesPerUnit = 966367641.6;

  #endregion

  #region Properties

  public string FilePath => _fileToBackup;

  public string CrptPath => _errorFile;

  public string RstPath => _restoreFile;

  public string DeltaPath => _deltaFile;

  /// <summary>
  /// Р¤Р»Р°Рі РЅР°Р»РёС‡РёСЏ РѕСЂРёРіРёРЅР°Р»СЊРЅРѕРіРѕ С„Р°Р№Р»Р° Р±Р°Р·С‹ РґР°РЅРЅС‹С….
  /// </summary>
  public bool FileExists => File.Exists(_fileToBackup);

  /// <summary>
  /// Р¤Р»Р°Рі РЅР°Р»РёС‡РёСЏ С„Р°Р№Р»Р° Р±Р°Р·С‹ РґР°РЅРЅС‹С…, РїСЂРµРґРЅР°Р·РЅР°С‡РµРЅРЅРѕРіРѕ РґР»СЏ РІРѕСЃСЃС‚Р°РЅРѕРІР»РµРЅРёСЏ.
  /// </summary>
  public bool BackupTargetExists => File.Exists(_restoreFile);

  public bool BackupZeroExists => File.Exists(CreateLevelFileName(0));

  public bool CrptFileExists => File.Exists(_errorFile);

  /// <summary>
  /// Р¤Р»Р°Рі РЅР°Р»РёС‡РёСЏ С„Р°Р№Р»Р° Р±Р°Р·С‹ РґР°РЅРЅС‹С…, РїСЂРµРґРЅР°Р·РЅР°С‡РµРЅРЅРѕРіРѕ РґР»СЏ РІС‹С‡РёСЃР»РµРЅРёСЏ РґРµР»С‚С‹ Р°СЂС…РёРІРѕРІ.
  /// </summary>
  public bool DeltaFileExists => File.Exists(_deltaFile);

  public string WorkFile => _fileToBackup;

  public bool WorkExists => FileExists;

  public string ArchiveFile => _errorFile;

  public bool ArchiveExists => CrptFileExists;

  public bool ReserveExists => BackupTargetExists;

  public bool BackupExists => BackupZeroExists;

  public bool CanDelete => CrptFileExists;

  public bool Exists() => FileExists;

  public string GetPath() => _fileToBackup;

  public string GenerateRandomBackupFile() => CalculateStepFileName();

  public void SetWorkFileReleased() => DeleteAllBackupFiles();

  public long GetOffset()
  {
    var fileInfo = new FileInfo(_fileToBackup);
    return fileInfo.Length;
  }
  public long GetSize()
  {
    var fileInfo = new FileInfo(_restoreFile);
    return fileInfo.Length;
  }
  #endregion

  /// <summary>
  /// РљРѕРЅСЃС‚СЂСѓРєС‚РѕСЂ.
  /// </summary>
  public DatabaseFile(string dbfile)
  {
    // For a database at main.fdb the siblings are main.fdb.CRPT, main.fdb.RST and main.fdb.delta,
    // because the suffixes are added to the full name rather than replacing the extension.
    _fileToBackup = dbfile;
    _errorFile = dbfile + ".CRPT";
    _restoreFile = dbfile + ".RST";
    _deltaFile = dbfile + ".delta";
  }

  public bool IsCorrupted()
  {
    if (!FileExists && !BackupTargetExists)
      return false;

    try
    {
      // If a .RST copy already exists, it is kept and the database is deleted instead; otherwise
      // the database is renamed to .RST. A file held open makes either call throw IOException, and
      // the method then returns false.
      if (BackupTargetExists)
        File.Delete(_fileToBackup);

      else File.Move(_fileToBackup,_restoreFile);
    }
    catch (IOException)
    {
      return false;
    }

    return true;
  }

  public bool IsLocked()
  {
    try
    {
      if (!CrptFileExists)
        return false;

      // The database is removed first, with retries, because File.Move fails when the target
      // exists; if the delete gives up, the move throws IOException and the method returns false.
      if (FileExists)
        TryDelete(_fileToBackup);

      File.Move(_errorFile,_fileToBackup);
    }
    catch (IOException)
    {
      return false;
    }

    return true;
  }

  /// <summary>
  /// Each WaitFor method deletes one sibling through TryDelete and reports whether it is gone:
  /// Share removes the .RST copy, Write the database itself, Delete the .CRPT file, Read the
  /// highest backup level and Exclusive the .delta file.
  /// </summary>
  public bool WaitForShare(int timeout = 0)
  {
    return TryDelete(_restoreFile, timeout);
  }

  public bool WaitForWrite(int timeout = 0)
  {
    return TryDelete(_fileToBackup, timeout);
  }
  
  public bool WaitForDelete(int timeout = 0)
  {
    return TryDelete(_errorFile, 5000);
  }

  public bool WaitForRead(int timeout = 0)
  {
    return TryDelete(GetHash(), 5000);
  }

  public bool WaitForExclusive(int timeout = 0)
  {
    return TryDelete(_deltaFile, timeout);
  }

  public string GetHash()
  {
    if (!BackupZeroExists)
      return string.Empty;

    int maxLevel = CountBackups();

    // Returns the highest level on the assumption that levels 0 to count-1 exist: with BKP0, BKP1
    // and BKP2 present the count is 3, so the result names BKP2.
    return (maxLevel == 0) ? string.Empty : CreateLevelFileName(maxLevel-1);
  }

  public string CalculateStepFileName()
  {
    if (!FileExists)
      return string.Empty;

    int maxLevel = CountBackups();

    // Names the next free level: three backups give BKP3, and none give BKP0.
    return (maxLevel == 0) ? CreateLevelFileName(0) : CreateLevelFileName(maxLevel);
  }

  public int CountBackups()
  {
    return GetBackupFiles().Count;
  }

  public System.Collections.Generic.List<string> GetBackupFiles()
  {
    var directory = new DirectoryInfo(Path.GetDirectoryName(_fileToBackup));
    var filename = Path.GetFileName(_fileToBackup);

    // Any other file whose name starts with the same .BKP prefix also matches, and such files
    // raise the count.
    return directory.GetFiles(filename + ".BKP*", SearchOption.TopDirectoryOnly).Select(x => x.FullName).ToList();
  }

  public DateTime GetCreatedTime()
  {
    var date = File.GetCreationTimeUtc(_fileToBackup);

    var lastBackupFile = GetHash();

    // Once any backup exists, the creation time of the highest level replaces the database's own
    // creation time.
    if (! string.IsNullOrEmpty(lastBackupFile))
      date = File.GetCreationTimeUtc(lastBackupFile);

    return date;
  }

  public int GetVersion()
  {
    var info = new FileInfo(_fileToBackup);
    // The file length is divided by BytesPerUnit and truncated, so a file shorter than that value
    // gives 0.
    return (int)(info.Length / BytesPerUnit);
  }

  public bool DeleteAllBackupFiles()
  {
    var dbfile = new FileInfo(_fileToBackup);

    // A missing database counts as success and leaves any backup files in place.
    if (!FileExists)
      return true;

    var backupFiles = dbfile.Directory.GetFiles(dbfile.Name + ".BKP*");

    if (backupFiles.Length == 0)
      return true;

    foreach (var file in backupFiles)
    {
      try
      {
        Logger.Instance("DatabaseBackup_Delete").LogInfo("Deleting backup file: " + file.FullName);
        file.Delete();
      }
      catch (IOException)
      {
        // Stops at the first file that cannot be deleted; files removed before it stay removed.
        return false;
      }
    }

    return true;
  }

  private string CreateLevelFileName(int level)
  {
    if (level < 0)
      throw new ArgumentException("LEVEL can not be negative");
    
    return string.Format("{0}.{1}{2}", _fileToBackup, "BKP", level);
  }

  private bool TryDelete(string filename, int timeout = 5000)
  {
    if (!File.Exists(filename))
      return true;

    var start = DateTime.UtcNow;
    var deleted = false;
    int cnt = 0;

    // Retries until the timeout passes or ten attempts fail; with 5000 ms, each failed delete
    // sleeps 500 ms. Only IOException is retried, and other exceptions propagate.
    while (!DateBounds.IsProtectedTimeout(DateTime.UtcNow, start, timeout, true) && cnt < 10)
    {
      try
      {
        File.Delete(filename);
        deleted = true;
        break;
      }
      catch (IOException)
      {
        Thread.Sleep(timeout/10);
        cnt++;
      }
    }

    return deleted;
  }
}

/// <summary>
/// РЎСѓС‰РµСЃС‚РІРµРЅРЅР°СЏ РѕС€РёР±РєР° СЂРµР·РµСЂРІРёСЂРѕРІР°РЅРёСЏ
/// </summary>
internal class RecoveryException : Exception
{
  public RecoveryException(string message) : base(message)
  {
  }
}
