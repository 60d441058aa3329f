using System.IO;

namespace Gardalor.Archiving
{
    /// <summary>
    /// Opens readers of the event archive the server keeps in its data folder ("EventsArchive").
    /// </summary>
    public class ArchiveEventsReaderFactory : IArchiveEventsReaderFactory
    {
        /// <summary>The folder of the event archive, which ArchiveWriter writes.</summary>
        public static string EventsFolder
        {
            get { return Path.Combine(AppDataPaths.DataFolder, "EventsArchive"); }
        }

        public IArchiveEventsReader CreateArchiveEventsReader()
        {
            return new EventsArchiveReader(EventsFolder);
        }
    }
}
