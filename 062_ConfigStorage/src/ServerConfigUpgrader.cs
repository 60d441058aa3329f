/*
 * Moves a server from an older shared configuration to per-server config storage. Upgrade adjusts
 * the current server's entry in the old config and picks the main server from it. It then copies
 * the old config, its plan files and its videowall file into the config store. It points the
 * storage provider at the main server, activates storage locally only when this server is the main
 * one, and deletes the old files. Last, it saves the part of the config cut down to this server.
 */
using System;
using System.IO;
using System.Linq;
using Gardalor;
using Gardalor.ClientServer.Videowall;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.Util;
using ConfigStorage.StorageProviding;

internal class ServerConfigUpgrader
{
  private readonly IMcLogger _logger;
  private readonly IStorageProvider _storageProvider;
  private readonly IConfigStore _configStore;
  private readonly ISingleServerConfigStore _singleServerConfigStore;
  private readonly IConfigWriter _configWriter;

  /// <summary>
  /// Both arguments are checked for null before any of their members are read. The four store and
  /// writer fields come from them here.
  /// </summary>
  public ServerConfigUpgrader(ISingleServerConfigProvider serverProvidingService, IConfigSynchronizer configStorageService)
  {
    _logger = Loggers.ServerLogger;
    if (serverProvidingService == null)
    {
      throw new ArgumentNullException("serverProvidingService");
    }

    if (configStorageService == null)
    {
      throw new ArgumentNullException("configStorageService");
    }

    _storageProvider = serverProvidingService.StorageProvider;
    _configStore = serverProvidingService.ConfigStore;
    _singleServerConfigStore = serverProvidingService.SingleServerConfigStore;
    _configWriter = configStorageService.ConfigWriter;
  }

  public void Upgrade(Guid currentServerId, CommonConfig oldConfig, int currentServerPort)
  {
    // When the demo-license check asks for it, every file in the config directory except the
    // common config file is deleted, along with every subdirectory and its contents.
    if (IDemoLicenseChecker.IsRequireToClearOldBackup() && Directory.Exists(IAppPaths.GetConfigPath()))
    {
      var directoryInfo = new DirectoryInfo(IAppPaths.GetConfigPath());
      FileInfo[] files = directoryInfo.GetFiles();
      foreach (var fileInfo in files)
      {
        if (fileInfo.FullName != IAppPaths.CommonConfigFilePath())
        {
          File.Delete(fileInfo.FullName);
        }
      }

      DirectoryInfo[] directories = directoryInfo.GetDirectories();
      foreach (var directoryInfo2 in directories)
      {
        Directory.Delete(directoryInfo2.FullName, recursive: true);
      }
    }

    // This must run first: it writes the current port into the old config before that config is
    // backed up and cut down.
    CheckServerExistInOldConfig(currentServerId, oldConfig, currentServerPort);
    var serverNewStorage = DetermineMainServer(oldConfig);
    _logger.LogInfo($"Return the current server with ECC: ID:{serverNewStorage.Id}, ip: {serverNewStorage.Ip}, port: {serverNewStorage.Port}");
    // The backup reads the old config file, plans folder and videowall file. ClearOldConfig
    // deletes those same paths, so the backup has to come before it.
    ForceBackup(oldConfig);
    SetStorageUrl(oldConfig,serverNewStorage);
    CreateStorageIfNeed(currentServerId, serverNewStorage);
    ClearOldConfig(oldConfig);
    // SaveCurrentServerConfig receives the result of GetDeepCopy rather than oldConfig itself.
    SaveCurrentServerConfig(currentServerId, oldConfig.GetDeepCopy());
  }

  /// <summary>
  /// With one server, index 0 is returned. With more, it returns the first server whose URLs make
  /// INetworkHelper.IsIpAddress return false. Example: if IsIpAddress gives true, true, false for
  /// three servers, index 2 wins. If it gives true for all three, index 0 is kept. An empty server
  /// list makes the final indexing throw.
  /// </summary>
  public static SecServer DetermineMainServer(CommonConfig oldConfig)
  {
    var mainServerIndex = 0;
    var list = oldConfig.Servers.ToList();
    if (oldConfig.Servers.Count() > 1)
    {
      for (var i = 0; i < oldConfig.Servers.Count(); i++)
      {
        if (!INetworkHelper.IsIpAddress(SecServerExtensions.GetServerUrls(list[i])))
        {
          mainServerIndex = i;
          break;
        }
      }
    }

    return list[mainServerIndex];
  }

  /// <summary>
  /// Deletes the same three paths as ClearOldConfig, but it reads the old config file first to get
  /// the Id used in the videowall file name.
  /// </summary>
  public static void DeleteOldConfigFiles()
  {
    var oldConfig = FindOldConfig();
    FileHelper.TryDeleteFile(OldConfigFilePath);
    DirectoryHelper.TryDeleteDirectoryWithFiles(OldPlansCachePath);
    FileHelper.TryDeleteFile(Path.Combine(IAppPaths.GetProgramDataDir(), "VideoWall", "Server", $"{oldConfig.Id:D}.{"vwc"}"));
    Loggers.ServerLogger.LogInfo($"Delete the old config.Revid: {oldConfig.RevId}.");
  }

  /// <summary>
  /// Returns null when the old config file does not exist. Otherwise the whole file is read into
  /// memory before it is deserialized.
  /// </summary>
  public static CommonConfig FindOldConfig()
  {
    CommonConfig result = null;
    if (FileHelper.PathExists(OldConfigFilePath))
    {
      using var stream = new MemoryStream(FileHelper.ReadAllBytes(OldConfigFilePath));
      result = ConfigDeserializer.DeserializeFromStream<CommonConfig>(stream);
      Loggers.ServerLogger.LogInfo("Found an old config.name: " + result.Name + ", " + $"Number of servers: {result.ServersCount}.");
    }

    return result;
  }

  private void CreateStorageIfNeed(Guid serverId, SecServer newStorage)
  {
    // Storage is activated only when this server is the main server chosen by DetermineMainServer.
    // Otherwise nothing is done here.
    if (serverId == newStorage.Id)
    {
      _configWriter.ActivateStorage(serverId);
      _logger.LogInfo($"Create an ECC on the current server: {serverId == newStorage.Id}.");
    }
  }

  private void SetStorageUrl(CommonConfig oldConfig, SecServer newStorage)
  {
    // The storage info is built from the old config's super-user credentials and the main server's
    // location and Id.
    var authInfo = AuthInfo.CreateFromStrings(oldConfig.SuperUser, oldConfig.SuperPass);
    var serverLocation = newStorage.GetServerLocation();
    var storageInfo = new StorageInfo(authInfo, serverLocation, newStorage.Id);
    _storageProvider.SetStorageInfo(authInfo, storageInfo);
    _logger.LogInfo("In the old config found a new address of the EXK: " + serverLocation.HttpUrl + ".");
  }

  private void ClearOldConfig(CommonConfig oldConfig)
  {
    FileHelper.TryDeleteFile(OldConfigFilePath);
    DirectoryHelper.TryDeleteDirectoryWithFiles(OldPlansCachePath);
    FileHelper.TryDeleteFile(GetVideowallPath(oldConfig));
    _logger.LogInfo($"Delete the old config.Revid: {oldConfig.RevId}.");
  }

  private void ForceBackup(CommonConfig oldConfig)
  {
    var plansDirPath = Path.Combine(OldPlansCachePath, oldConfig.Id.ToString());
    var videowallPath = GetVideowallPath(oldConfig);
    _logger.LogInfo("Purify a full backup.Config.name: " + oldConfig.Name + ", \n" + $"revId: {oldConfig.RevId}, \n" + "plansDirPath: " + plansDirPath + ", \nvideowallConfigPath: " + videowallPath + "," + $"serversCount: {oldConfig.ServersCount}");
    _configStore.MakeBackup(oldConfig);
    TryLoadPlans(plansDirPath);
    TryMergeVideowall(videowallPath);
    _logger.LogInfo("Create a full backup on the current server.");
  }

  private void SaveCurrentServerConfig(Guid serverId, CommonConfig oldConfig)
  {
    var config = AccessRights.CutToSingleServersConfig(oldConfig, serverId);
    _singleServerConfigStore.SaveSingleServerConfig(config);
    _logger.LogInfo($"Save a new server config.Revid: {oldConfig.RevId}.");
  }

  /// <summary>
  /// Every server whose Id matches gets the current port. If none matches and the config lists more
  /// than one server, the upgrade fails. A single-server config instead takes over its first entry:
  /// that entry gets the current server's Id and port. With no servers at all, First throws.
  /// </summary>
  private void CheckServerExistInOldConfig(Guid serverId, CommonConfig oldConfig, int currentServerPort)
  {
    var currentServerFound = false;
    foreach (var server in oldConfig.Servers)
    {
      if (server.Id == serverId)
      {
        server.Port = currentServerPort;
        server.SslPort = INetworkHelper.DefaultScheme;
        currentServerFound = true;
      }
    }

    if (!currentServerFound)
    {
      if (oldConfig.ServersCount > 1)
      {
        throw new ConfigStorageException("Failed to change port becauseCould not find the current server in the configuration");
      }

      var serv = oldConfig.Servers.First();
      serv.Id = serverId;
      serv.Port = currentServerPort;
      serv.SslPort = INetworkHelper.DefaultScheme;
    }

    _logger.LogInfo($"Checked server availability: id = {serverId} In the config, the current port put it: {currentServerPort}");
  }

  private string GetVideowallPath(CommonConfig oldConfig)
  {
    // Gives ProgramData/VideoWall/Server/{Id}.vwc, with the Id formatted as a hyphenated GUID ("D"
    // format).
    return Path.Combine(IAppPaths.GetProgramDataDir(), "VideoWall", "Server", string.Format("{0:D}.{1}", oldConfig.Id, "vwc"));
  }

  private void TryMergeVideowall(string videowallConfigPath)
  {
    if (string.IsNullOrEmpty(videowallConfigPath))
    {
      return;
    }

    // A missing videowall file is skipped silently, unlike a missing plans directory, which is
    // logged as an error.
    if (!FileHelper.PathExists(videowallConfigPath))
    {
      return;
    }

    VideowallConfig videowallConfig;
    using (var stream = new MemoryStream(FileHelper.ReadAllBytes(videowallConfigPath)))
    {
      videowallConfig = ConfigDeserializer.DeserializeFromStream<VideowallConfig>(stream);
    }

    _configStore.SaveVideowallConfig(videowallConfig);
  }

  /// <summary>
  /// Only top-level files are read, and each one is saved under its file name. If one file fails,
  /// that is logged and the loop moves on to the rest.
  /// </summary>
  private void TryLoadPlans(string plansDirPath)
  {
    if (string.IsNullOrEmpty(plansDirPath))
    {
      return;
    }

    if (!Directory.Exists(plansDirPath))
    {
      _logger.LogError("There is no directory with plans: " + plansDirPath + ".");
      return;
    }

    var directoryInfo = new DirectoryInfo(plansDirPath);
    FileInfo[] files = directoryInfo.GetFiles();
    foreach (var fileInfo in files)
    {
      try
      {
        var planBytes = FileHelper.ReadAllBytes(fileInfo.FullName);
        _configStore.SaveConfigFile(fileInfo.Name, planBytes);
      }
      catch (Exception e)
      {
        _logger.LogException(e, "Error while saving a plan from a file: " + fileInfo.FullName + ".");
      }
    }
  }

  private static readonly string OldConfigFilePath = MinimalisticConst.ConfigStorageConfigFileFullName;
  private static readonly string OldPlansCachePath = MinimalisticConst.GetBlanksConfigStorageCache();
}
