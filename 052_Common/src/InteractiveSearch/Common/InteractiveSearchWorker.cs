/*
 * Runs one interactive search over the archive and pushes the results into the inherited data
 * queue as FramePartMessage items. EnqueueNext drives a loop that fetches object links by
 * frame-part type and hands them to ProcessFindedLinks for filtering and queuing. The loop reports
 * progress to a SearchProgress until it is done, the target count is met, nothing comes back or
 * Terminated is set. Motion searches go either straight to the database frame storage or, when
 * tracker parameters exist, through FindMotionObjectsForTracks. Each exit from EnqueueNext queues
 * a message flagged final, so the reader knows the search ended.
 */
using System;
using System.Collections.Generic;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.Archiving.InteractiveSearch;
using Gardalor.ClientServer;
using Gardalor.NewArchive;
using Gardalor.Search;
using System.Linq;

namespace InteractiveSearch.Common
{
    public class InteractiveSearchWorker : BufferHelper<FramePartMessage>
    {
        private readonly IAnalysisServiceFactory _analyseSystemFabric;
        private readonly IArchive _archive;
        private readonly List<Guid> _channels;
        private readonly InteractiveSearchParams _searchParams;
        private readonly ArchiveTypes _archiveType;
        /// <summary>
        /// Time of the last queued message, which drives the 300 ms keep-alive in EnqueueNext.
        /// </summary>
        private DateTime _prevSendedMessageTime = DateTime.MinValue;
        private static readonly TimeSpan MessageSendKeepAliveDeltaTime = new TimeSpan(0, 0, 0, 0, 300);
        /// <summary>
        /// cage in case when user request for X objects, but we found >X objects on this frame (but like we need 2nd part of found objects and which may be will not be found...)
        /// </summary>
        private int _objectCountToFound;
        /// <summary>
        /// Running total across all batches of one EnqueueNext call, compared with
        /// _objectCountToFound.
        /// </summary>
        private int _objectCountFoundAlready;

        /// <summary>
        /// just remember that client need not only data (not here) but answer that we found enough of objects (or we do not anything found)
        /// </summary>
        private DateTime _lastSearchTime;

        private const int KeepCount = 10;
        readonly DbFrameStorage _moDbStorage;

        /// <summary>
        /// All three dependencies must be non-null. The channel list is taken from the search's
        /// channel parameters. The last search time starts at the search's start time, so an early
        /// final message carries that time.
        /// </summary>
        public InteractiveSearchWorker(IAnalysisServiceFactory analyseSystemFabric, IArchive archive, InteractiveSearchParams searchParams, ArchiveTypes archiveType)
            : base(Guid.Empty, KeepCount, 8192)
        {
            if (analyseSystemFabric == null)
                throw new ArgumentNullException("analyseSystemFabric");
            if (archive == null)
                throw new ArgumentNullException("archive");
            if (searchParams == null)
                throw new ArgumentNullException("searchParams");

            _analyseSystemFabric = analyseSystemFabric;
            _archive = archive;
            _channels = new List<Guid>(searchParams.ChannelParams.Count);
            foreach (var chParam in searchParams.ChannelParams)
            {
                _channels.Add(chParam.Channel);
            }
            _searchParams = searchParams;
            _archiveType = archiveType;

            _prevSendedMessageTime = DateTime.MinValue;
            _lastSearchTime = searchParams.fromTime;

            var configPath = ConfigPathProvider.GetArchiveConfigPath();
            var config = Gardalor.Archiving.ArchiveConfig.Deserialize(configPath, configPath);
            ArchiveConfig.ArchivePostgreSqlConfig pgsqlConfig;
            // Falls back to the default PostgreSQL settings when no archive config was read or
            // when its user name is empty.
            if (config == null || config.PostgreSqlConfig.User == string.Empty)
                pgsqlConfig = ArchiveConfig.GetDefaultPostgreSqlConfig();
            else
                pgsqlConfig = config.PostgreSqlConfig;

            var sqlHelper = DatabaseConfig.Create(pgsqlConfig.Ip, pgsqlConfig.Port, pgsqlConfig.User, pgsqlConfig.Password);
            _moDbStorage = new DbFrameStorage(sqlHelper, _archive);

        }

        /// <summary>
        /// Runs the whole search in one call and returns -1 on every path: finished, stopped or
        /// failed.
        /// </summary>
        protected override int EnqueueNext()
        {
            try
            {
                List<FramePartLink> links = null;
                // The target is captured before the loop because objectsNum is overwritten with
                // each batch size below.
                _objectCountToFound = _searchParams.objectsNum;
                _objectCountFoundAlready = 0;

                var iteration = new SearchProgress(_searchParams);
                var iterationIsFinished = false;

                // Pattern indexes are deserialized once up front, so ProcessFindedLinks can filter
                // by them in every batch.
                if (InteractiveSearchHelper.NeedCreateIndexes(_searchParams))
                    InteractiveSearchHelper.DeserializePatternIndexes(_searchParams.IndexatorParams, _analyseSystemFabric.CreateIndexingService());

                while (!iterationIsFinished)
                {
                    _searchParams.objectsNum = iteration.GetObjectsNumToRequest();
                    int countFerFoundObjects = 0;
                    // A frame-part type other than Motion or Indexator leaves links null on the
                    // first pass, which ends the search at once.
                    switch (_searchParams.FramePartType)
                    {
                        case FramePartType.Motion:
                            countFerFoundObjects = FindMotionObjects(_channels, _searchParams, out links);
                            break;
                        case FramePartType.Indexator:
                            countFerFoundObjects = _archive.FindIndexatorObjects(_channels, _searchParams, _archiveType, ref links);
                            break;
                    }

                    // A null result ends the search, and the final message tells the reader to
                    // stop waiting.
                    if (links == null)
                    {
                        //обязательно помечаем, что больше ничего не будет
                        dataQueue.Enqueue(new FramePartMessage(null, _lastSearchTime, true));

                        return -1;
                    }

                    // The finished state is checked against the raw count before filtering, while
                    // the found or nothing-found feedback below uses the filtered link list.
                    iterationIsFinished = iteration.CheckFinished(countFerFoundObjects);


                    // True means the target count was reached, and ProcessFindedLinks has already
                    // queued the final message.
                    var terminated = ProcessFindedLinks(ref links);
                    if (terminated) return -1;

                    if (links.Count == 0)
                        iteration.OnNothingFound();
                    else
                        iteration.OnObjectsFound();

                    if (Terminated)
                    {
                        dataQueue.Enqueue(new FramePartMessage(null, _lastSearchTime, true));
                        return -1;
                    }
                    // This is a keep-alive. When more than 300 ms have passed since the last
                    // queued message, an empty non-final message with the current search time is
                    // sent, so the reader sees progress even when batches yield nothing.
                    if (DateTime.Now > _prevSendedMessageTime + MessageSendKeepAliveDeltaTime)
                    {
                        dataQueue.Enqueue(new FramePartMessage(null, _lastSearchTime, false));
                        _prevSendedMessageTime = DateTime.Now;
                    }

                }
                // Normal end, reached after SearchProgress reports completion.
                dataQueue.Enqueue(new FramePartMessage(null, _lastSearchTime, true));
                return -1;
            }
            catch (Exception ex)
            {
                // An error still closes the stream with a final message before it is logged.
                dataQueue.Enqueue(new FramePartMessage(null, _lastSearchTime, true));
                DiagnosticsHub.Current?.LogException(ex, "");
                return -1;
            }
        }

        /// <summary>
        /// В зависимости от того, включен ли трекер или индексатор будет найдено разное количество объектов.        
        /// </summary>
        private int FindMotionObjects(List<Guid> channels, InteractiveSearchParams searchParams, out List<FramePartLink> links)
        {
            // Without tracker parameters the database storage is queried directly. With them,
            // tracker objects from the archive decide which detector objects are returned.
            if (searchParams.TrackerSearchParams == null) //левый поиск по индексатору без трекера.
                return _moDbStorage.FindMotionObjects(channels, searchParams, out links);
            
            List<FramePartLink> trackerObjects;
            _archive.FindMotionObjects(channels, searchParams, _archiveType, out trackerObjects);
            links = FindMotionObjectsForTracks(channels, searchParams, trackerObjects);
            return links.Count;
        }

        /// <summary>
        /// Находим все объекты детектора, которые записаны в треках
        /// </summary>
        private List<FramePartLink> FindMotionObjectsForTracks(List<Guid> channels, InteractiveSearchParams searchParams, List<FramePartLink> trackerObjects)
        {
            // Pages through the database storage, moving the first channel's FromTime and the
            // global fromTime to the newest timestamp of each page, and keeps only objects that
            // belong to the tracks. It stops on an empty page, once a page reaches the newest
            // tracker timestamp, or when results reach objectsNum. For example, with tracker
            // objects up to t=50 and pages ending at t=20 and then t=50, two pages are read.
            var channelParam = searchParams.ChannelParams[0];
            var globalStartTime = searchParams.fromTime;
            var results = new List<FramePartLink>(trackerObjects.Count);

            if (trackerObjects.Count == 0) return results;

            // The newest tracker timestamp marks how far the paging has to go.
            var prevFrameTime = trackerObjects.Max(obj => obj.timestmp);
            var curSearchTime = DateTime.MinValue;

            while (prevFrameTime > curSearchTime && results.Count < searchParams.objectsNum)
            {
                List<FramePartLink> objects;
                _moDbStorage.FindMotionObjects(channels, searchParams, out objects);
                if (objects.Count == 0) break;
                curSearchTime = objects.Max(obj => obj.timestmp);
                searchParams.ChannelParams[0] = new InteractiveSearchChannelParams
                {
                    Channel = channelParam.Channel,
                    FromTime = curSearchTime,
                    StartObject = channelParam.StartObject,
                    ToTime = channelParam.ToTime
                };
                searchParams.fromTime = curSearchTime;

                results.AddRange(InteractiveSearchHelper.SelectObjectsOfTracks(objects, trackerObjects));
            }

            // Restores the caller's first channel parameter and start time, both of which the
            // paging loop changed.
            searchParams.ChannelParams[0] = channelParam;
            searchParams.fromTime = globalStartTime;

            return results;
        }

        /// <summary>
        /// Запихиваем найденный объекты в очередь
        /// </summary>
        /// <returns>true - нашли достаточно объектов</returns>
        private bool ProcessFindedLinks(ref List<FramePartLink> links)
        {
            // Each link gets its channel parameters filled from the search's channel list before
            // anything else happens.
            foreach (var link in links)
                InteractiveSearchHelper.FillChannelParams(link, _searchParams.ChannelParams);

            // Search progress follows the last link of the unfiltered batch, so it advances even
            // when the pattern filter drops every link.
            if (links.Count > 0)
                _lastSearchTime = links[links.Count - 1].timestmp;

            if (InteractiveSearchHelper.NeedCreateIndexes(_searchParams))
            {
                links = InteractiveSearchHelper.FilterByPatternIndexes(links, _searchParams.IndexatorParams);

            }

            // Links are queued one by one. When the running total reaches the target, the final
            // message is queued and the rest of the batch is dropped. For example, with a target
            // of 5, a first batch of 3 and a second batch of 4, two more links are sent and then
            // the final message.
            for (int i = 0; i < links.Count; i++)
            {
                var link = links[i];
                _objectCountFoundAlready++;

                dataQueue.Enqueue(new FramePartMessage(link, _lastSearchTime, false));
                if (_objectCountFoundAlready >= _objectCountToFound)
                {
                    dataQueue.Enqueue(new FramePartMessage(null, _lastSearchTime, true));
                    return true;
                }

                // Counts each sent link as activity, so EnqueueNext skips keep-alives while
                // results flow.
                _prevSendedMessageTime = DateTime.Now;
            }
            return false;
        }
    }

}
