/*
 * Builds per-connection objects on request: a frames-receiver factory over an interval storage, a
 * server client, and a user-config provider.
 */
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ConfigProviding;

internal class ServiceFactory : IService, IServiceFactory
{
    public ArchiveFramesReceiverFactory CreateChannelConnectionFactory(ArchiveIntervalsStorage intervalsStorage, ArchiveFramesReceiverFactory receiverFactory)
    {
        return new FramesReceiverFactory(intervalsStorage, receiverFactory);
    }

    public ServerClient CreateServerClient(AuthInfo authInfo, ServerUrls serverUrls)
    {
        return new ServerClientImpl(authInfo, serverUrls);
    }

    public ISingleUserConfigProvider CreateSingleUserConfigProvider(ServerUrls serverUrls, AuthInfo authInfo)
    {
        // Each call creates its own hash cache and config cache, so providers do not share cached
        // configuration.
        var cache = new SingleUserConfigHashCache(ConfigHashProvider.Create());
        var config = new SingleUserConfigCache();
        return new SingleUserConfigProviderWrapper(new ConfigProvider(serverUrls, authInfo), cache, config, serverUrls, authInfo);
    }
}
