/// <summary>
/// The server's module for the archive storage: the reader of the server's event archive (and the
/// factory of readers). The server's parts bring no registrations of their own here; their services and
/// request processors are found by ServerCoreModule and ProtocolModule.
/// </summary>
public class StorageModule : ModuleBase
{
    public override void RegisterTypeMappings(ITypeMapRegistry registry, IRegistrationContext context)
    {
        registry.Map<Gardalor.Archiving.IArchiveEventsReaderFactory, Gardalor.Archiving.ArchiveEventsReaderFactory>();
    }

    public override void RegisterInstances(ITypeMapRegistry registry, IRegistrationContext context)
    {
        registry.RegisterInstance(new Gardalor.Archiving.ArchiveEventsReaderFactory().CreateArchiveEventsReader());
    }
}
