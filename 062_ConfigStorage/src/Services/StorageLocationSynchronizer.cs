using System;
using Gardalor;
using Gardalor.Config;
using ConfigStorage.StorageProviding;

/// <summary>
/// On the server that holds the config storage, keeps the storage's address (StorageInfo) the address
/// the stored config gives this server, so the servers reach the storage where the config says it is.
/// </summary>
internal class StorageLocationSynchronizer
{
    private readonly IStorageProvider _storageProvider;
    private readonly IConfigProvider _configProvider;

    public StorageLocationSynchronizer(IAuthLogger authLogger, IStorageProvider storageProvider, IMonitoringPusher monitoringPusher, IConfigProvider configProvider)
    {
        _storageProvider = storageProvider;
        _configProvider = configProvider;
    }

    public void Start()
    {
        try
        {
            if (!_storageProvider.IsStorageAvailable() || !_configProvider.GetStorageStatus().IsActive)
            {
                return;
            }
            StorageInfo storageInfo = _storageProvider.GetStorageInfo();
            SecServer storageServer = _configProvider.GetConfig().GetServer(storageInfo.StorageId);
            if (storageServer == null || string.IsNullOrEmpty(storageServer.Ip))
            {
                return;
            }
            var location = storageServer.GetServerLocation();
            if (location.HttpUrl != storageInfo.StorageLocation.HttpUrl)
            {
                Loggers.ServerLogger.LogInfo("ModifyStorageLocation from StorageLocationSynchronizer: " + location.HttpUrl);
                _storageProvider.SetStorageInfo(storageInfo.StorageAuthInfo, new StorageInfo(storageInfo.StorageAuthInfo, location, storageInfo.StorageId));
            }
        }
        catch (Exception ex)
        {
            Loggers.LogExceptionInfo(ex, "Could not check the config storage's address");
        }
    }
}
