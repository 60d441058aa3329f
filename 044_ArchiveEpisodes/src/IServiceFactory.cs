using Gardalor;
using Gardalor.ClientServer;

/// <summary>Builds client-side objects for a given server.</summary>
public interface IServiceFactory : ConfigProviderFactory
{
    ArchiveFramesReceiverFactory CreateChannelConnectionFactory(ArchiveIntervalsStorage intervalsStorage, ArchiveFramesReceiverFactory receiverFactory);

    ServerClient CreateServerClient(AuthInfo authInfo, ServerUrls serverUrls);
}
