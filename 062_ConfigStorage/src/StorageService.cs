/*
 * Keeps the storage location and credentials in a file through CycledFileKeeper and builds
 * config-server connections from them. SetStorageInfo checks configure rights against the local
 * single-server config when one exists, saves the data, and raises StorageInfoOverwritten when the
 * URL is not empty. GetStorageInfo reads the file on every call and makes the stored credentials
 * current. Connections go to the storage's own address, or to a local URL when the local server id
 * equals the stored storage id.
 */
using System;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.Network;
using Gardalor.Util;
using ConfigStorage.StorageProviding;

public class StorageService : IService, IStorageProvider
{
    private readonly CycledFileKeeper<StorageInfo> _storageUrlKeeper;
    private readonly ISingleServerConfigReader _singleServerConfigReader;

    public Action StorageInfoOverwritten { get; set; }
		
	readonly IMcLogger _logger = Loggers.ConfigStorageLogger;

    public StorageService(ISingleServerConfigReader singleServerConfigReader)
    {
        _singleServerConfigReader = singleServerConfigReader;
        _storageUrlKeeper = new CycledFileKeeper<StorageInfo>(ConfigStoragePaths.StorageInfoPath, Loggers.ConfigStorageLogger, false, false);
    }

    public void SetStorageInfo(AuthInfo authInfo, StorageInfo storageInfo)
    {
        var singleServerConfig = _singleServerConfigReader.TryGetSingleServerConfig();
        // Rights are checked only when a single-server config exists; without one, any caller may
        // set the storage info.
        if (singleServerConfig != null && !AccessRights.CanConfigure(singleServerConfig.Config, authInfo))
            throw new ConfigStorageNoRigthsToConfigureException(
                $"User {authInfo} has no access rigths to configure (ModifyStorageLocation)");

        _logger.LogInfo($"We save access to ECC.URL: {storageInfo.StorageUrl}, StorageId: {storageInfo.StorageId}.");
        _storageUrlKeeper.TrySaveData(storageInfo);
		// Listeners are notified only for a non-empty URL, so saving info with an empty URL stores
		// it silently.
		if (storageInfo.StorageUrl != string.Empty)
            StorageInfoOverwritten?.Invoke();
    }

    public StorageInfo GetStorageInfo()
    {
        if (_storageUrlKeeper.TryGetData(out var storageInfo))
        {
            // The server acts towards its config storage, and in code that takes the current credentials, as the storage's account.
            AuthInfo.SetCurrent(storageInfo.StorageAuthInfo);
            return storageInfo;
        }

		// On a read failure the current credentials are left as they were and the Empty
		// placeholder is returned.
		_logger.LogInfo("Error reading StorageInfo");
        return StorageInfo.Empty;
    }

    public bool IsStorageAvailable()
    {
        // The storage counts as available only when this server's id equals the stored StorageId.
        var currentPrimaryServerId = _singleServerConfigReader.TryGetServerId();
        var foundPrimaryServerId = GetStorageInfo().StorageId;
        if (currentPrimaryServerId == foundPrimaryServerId)
        {
            return true;
        }

        return false;
    }

    public IConfigServerConnection GetServerConnection()
    {
        var authInfo = GetStorageInfo().StorageAuthInfo;
        return CreateServerConnection(authInfo);
    }

    public IConfigServerConnection GetServerConnection(AuthInfo authInfo) => CreateServerConnection(authInfo);

    public IConfigServerConnection GetServerConnection(AuthInfo authInfo, ServerUrls serverUrls)
        => new ServerStorageClient(serverUrls, authInfo, 60000);

    private IConfigServerConnection CreateServerConnection(AuthInfo authInfo)
    {
        // Each GetStorageInfo call re-reads the file and sets the current credentials again; this
        // method calls it twice.
        var storageLocation = GetStorageInfo().StorageLocation;
        var defaultProtocol = NetworkProtocolHelper.GetSupportedProtocol();
        var currentPrimaryServerId = _singleServerConfigReader.TryGetServerId();
        var foundPrimaryServerId = GetStorageInfo().StorageId;
        ServerUrls serverUrls;
        // When the ids differ, the storage is a remote server and is reached at its stored
        // location over the supported protocol.
        if (!currentPrimaryServerId.Equals(foundPrimaryServerId))
        {
            serverUrls = new ServerUrls(storageLocation, defaultProtocol);
        }
        else
        {
            var localUrl = storageLocation.GetServerUrl(defaultProtocol);
            // When this server is itself the storage, only the port of its stored URL is reused,
            // with 8080 as the fallback. For example, a stored URL with port 9000 gives a local
            // URL on port 9000, and an empty URL gives port 8080.
            var localPort = string.IsNullOrEmpty(localUrl) ? 8080 : UrlHelper.GetPortFromUrl(localUrl, 8080);
            serverUrls = new ServerUrls(INetworkHelper.GetLocalUrl(localPort));
        }
        return new ServerStorageClient(serverUrls, authInfo, 60000);
    }
}
