using System;
using System.Collections.Generic;
using Gardalor.Archiving;
using Gardalor.Archiving.InteractiveSearch;
using Gardalor.NewArchive;

namespace InteractiveSearch.Common
{
    /// <summary>
    /// The motion objects of the search database (modb): made with its tables when missing, and searched
    /// from the start of the channels' archive on (older objects have no video left).
    /// </summary>
    internal class DbFrameStorage
    {
        private readonly PostgresConnectionFactory _connectionFactory;
        private readonly IArchive _archive;

        public DbFrameStorage(DatabaseConfig config, IArchive archive)
        {
            _connectionFactory = new PostgresConnectionFactory(config);
            _archive = archive;
            new PostgresDbInitializer(_connectionFactory).Initialize();
        }

        public int FindMotionObjects(List<Guid> channels, InteractiveSearchParams searchParams, out List<FramePartLink> links)
        {
            return InteractiveSearchQuery.SearchFrameParts(_connectionFactory, channels, searchParams, _archive.GetArchiveStartTime(channels), out links);
        }
    }
}
