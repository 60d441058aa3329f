using Gardalor;
using Gardalor.Archiving;

/// <summary>
/// The client's archive services: where channels' archives are, their intervals (loaded, cached and
/// merged), the servers' features, the event archive readers and the archive frames receivers.
/// </summary>
internal class ArchiveModule : ServiceModule
{
    public override void RegisterServices(ServiceBinder services, BindingContext context)
    {
        services.Bind<ArchiveIntervalsSource, ArchiveIntervalsSourceImpl>();
        services.Bind<IArchiveIntervalsProvider, ArchiveIntervalsService>();
        services.Bind<ArchiveClient, RemoteArchiveIntervalsReceiver>();
        services.Bind<FrameDecoderKey, ServerInfoCollector>();
        services.Bind<IArchiveEventsReaderFactory, ArchiveEventsReaderProvider>();
        services.Bind<IMultiServerEventsProvider, MultiServerEventsProvider>();
        services.Bind<ArchiveFramesReceiverFactory, ArchiveFramesReceiverFactoryImpl>();
    }
}
