using Gardalor.ClientServer;
using Gardalor.ConfigProviding;
using Gardalor.Network;

/// <summary>Hands a config storage request on to the server that holds the storage.</summary>
internal static class StorageRedirect
{
    private const int MaxLifetime = 4;

    /// <summary>The storage server's answer; its refusal or failure is thrown.</summary>
    public static object HandOn(IStorageProvider storageProvider, Request request)
    {
        if (request.Lifetime > MaxLifetime)
        {
            throw new ConfigStorageException("The request went round the servers " + request.Lifetime + " times without reaching the config storage");
        }
        var handedOn = request.Clone<Request>();
        handedOn.SetServerUrls(new ServerUrls(storageProvider.GetStorageInfo().StorageLocation, NetworkProtocolHelper.GetSupportedProtocol()));
        handedOn.Lifetime = request.Lifetime + 1;
        return ArchiveConnection.ExecuteRequest(handedOn);
    }
}
