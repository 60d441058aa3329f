using System.IO;

namespace Gardalor.Archiving
{
    /// <summary>
    /// Opens readers of the event archive the server keeps in its data folder ("EventsArchive").
    /// </summary>
    public class ArchiveEventsReaderFactory : IArchiveEventsReaderFactory
    {
        public IArchiveEventsReader CreateArchiveEventsReader()
        {
            return new EventsArchiveReader(Path.Combine(AppDataPaths.DataFolder, "EventsArchive"));
        }
    }
}
