/*
 * Registers the archive, event and server-URL implementations in a registration container when a
 * container is visited. Each Register call maps an interface or key type to the class the
 * container provides for it.
 */
using Gardalor.Archiving;
using Gardalor.ConfigProviding;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Validation;
using ChannelConfig = Gardalor.Config.IChannelsConfigReader;

public class ModuleRegistrationVisitor : ModelVisitorBase
{
    /// <summary>
    /// Single nodes need no registration, since all of the work happens per container.
    /// </summary>
    public override void VisitNode(RegistrationNode node, RegistrationContext context)
    {
    }

    public override void VisitContainer(RegistrationContainer container, RegistrationContext context)
    {
        container.Register<IArchiveIntervalsService, ArchiveIntervalsService>();
        container.Register<FrameDecoderKey, FrameDecoderImpl>();
        container.Register<ArchiveFramesReceiverFactory, ArchiveFramesReceiverFactoryImpl>();
        container.Register<IServiceFactory, ServiceFactory>();
        container.Register<ArchiveIntervalsSource, ArchiveIntervalsSourceImpl>();

        container.Register<Gardalor.Archiving.IArchiveEventsReader, ArchiveEventsReader>();
        container.Register<IArchiveEventsReaderFactory, ArchiveEventsReaderProvider>();
        container.Register<ChannelRegistryKey, ChannelRegistryImpl>();
        container.Register<EventCatalogKey, EventCatalogImpl>();
        container.Register<IServerUrlsSet, ServerUrlsSet>();
        container.Register<IArchiveIntervalsService2, ArchiveIntervalsService2>();
        container.Register<FrameDecoderKey, FrameDecoderImpl>();
    }
}
