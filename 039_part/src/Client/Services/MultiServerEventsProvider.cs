using Gardalor.Archiving;

internal class MultiServerEventsProvider : IMultiServerEventsProvider
{
    private readonly IArchiveEventsReaderFactory _archiveEventsReaderFactory;

    public MultiServerEventsProvider(IArchiveEventsReaderFactory archiveEventsReaderFactory)
    {
        _archiveEventsReaderFactory = archiveEventsReaderFactory;
    }

    public IArchiveEventsReader GetArchiveEventsReader()
    {
        return _archiveEventsReaderFactory.CreateArchiveEventsReader();
    }
}
