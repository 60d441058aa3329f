namespace Gardalor.Archiving
{
    /// <summary>Makes readers of the event archive.</summary>
    public interface IArchiveEventsReaderFactory
    {
        IArchiveEventsReader CreateArchiveEventsReader();
    }
}
