/*
 * Loads face-detection events from the event archive one page at a time and turns them into items
 * for a scrollable report list. A caller stores the search options and the build context through
 * SetParams, then asks for a page older or newer than a boundary time. SendResults picks one of
 * two paths: an index (face-similarity) search sent as a command to each channel, or a plain
 * event-log query filtered by temperature and group. It loops until enough items pass the filter
 * or the source runs out. Each kept event is paired with its face record from a database cache and
 * wrapped in a view model whose user actions are re-raised through this provider's events; items
 * go out through NewItemsFromArchive, and EndOfItems reports whether more can be fetched.
 */
using Gardalor;
using Gardalor.Archiving;
using Gardalor.RealTimeFrameProviding;
using FaceRecognition.Client.Common;
using FaceRecognition.Commands;
using FaceRecognition.Common;
using FaceRecognition.Events;
using GUISDK;
using Localization.Strings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FaceRecognition.Client;

namespace FaceRecognition.Client.Report
{
    internal class FaceReportArchiveProvider : IDisposable, IScrollableListViewArchiveProvider
    {
        #region Constants
        /// <summary>
        /// Event type id used in two places: as the event-log filter in GetEventsFromDb and to look
        /// up the display event name for each list item.
        /// </summary>
        public static readonly Guid EventId = new Guid("{427F1CC3-2C2F-4F50-8865-56AE99C3610D}");

        #endregion //Constants

        #region Fields
        private readonly IFaceContext _faceContext;
        private readonly FaceDatabaseClientCacheManager _databaseCacheManager;
        private readonly FaceDatabaseDescriptionProvider _databaseDescriptionProvider;
        private bool _isArchiveSearchAvailable;
        private bool _isFaceRecognitionAvailable;
        private bool _needDownloadPhoto;
        private UnifiedLogEventsSearchParams _options;
        private RawQueryOptions _queryOptions;
        private FaceReportSearchOptions _faceReportSearchOptions;
		private IReportBuildingContext _reportContext;

        /// <summary>
        /// When true, every channel reads face records from the face context's single database
        /// cache instead of a cache found through that channel's database description.
        /// </summary>
        private readonly bool _needUseOneDatabaseCache;
		#endregion //Fields

		#region Constructors
		/// <summary>
		/// Initializes the shared cache manager singleton for this plugin and analyst before any
		/// query runs, so that later cache lookups in GetCachedRecords and GetFaceListViewItem can
		/// find per-channel caches.
		/// </summary>
		public FaceReportArchiveProvider(IFaceContext faceContext, IPluginClientToolSet pluginToolSet, bool needUseOneDatabaseCache)
        {
            _faceContext = faceContext;
            _needUseOneDatabaseCache = needUseOneDatabaseCache;

            _databaseCacheManager = FaceDatabaseClientCacheManager.Instance;
            _databaseCacheManager.InitializeAllCachesByPlugin(pluginToolSet, faceContext.AnalystId);

            _databaseDescriptionProvider = new FaceDatabaseDescriptionProvider(pluginToolSet);
        }

        #endregion //Constructors

        #region IArchiveProvider
        public event Action<List<IScrollableListViewItem>> NewItemsFromArchive;
        public event Action<StatusOfArchiveRequest> EndOfItems;
        public event Action RequestOngoing;
        public event Action<double> ProgressChanged;
		public event Action FullScreenShown;
		public event Action<FaceReportRecordVm> FaceForArchiveChosen;
		public event Action<FaceReportRecordVm> AddingToFaceDataBase;
		public event Action<FaceReportRecordVm> AddingFaceToRecord;
		public event Action LicenseErrorDetected;
        /// <summary>
        /// Fixed limits exposed to the scrollable list; inside this class each query is bounded
        /// only by the count passed to the Get methods.
        /// </summary>
        public int MaxItemsCountInLogic => 200;
        public int ArchiveRequestCount => 25;

		/// <summary>
		/// Clears these event subscriptions so the view's handlers are no longer reachable from
		/// this provider.
		/// </summary>
		public void Dispose()
        {
	        NewItemsFromArchive = null;
	        EndOfItems = null;
	        FullScreenShown = null;
            LicenseErrorDetected = null;
        }

        #endregion //IArchiveProvider

        #region Public methods
        /// <summary>
        /// Must run before either Get method, since SendResults and the query methods read _options
        /// and _faceReportSearchOptions without null checks.
        /// </summary>
        public void SetParams(FaceReportSearchOptions searchOptions, IReportBuildingContext context, bool isArchiveSearchAvailable = false, bool isFaceRecognitionAvailable = false, bool needDownloadPhoto = true)
        {
            _options = searchOptions.UnifiedLogEventsSearchParams;
            _queryOptions = searchOptions.RawQueryOptions;
            _faceReportSearchOptions = searchOptions;
			_reportContext = context;
            _isArchiveSearchAvailable = isArchiveSearchAvailable;
            _isFaceRecognitionAvailable = isFaceRecognitionAvailable;
            _needDownloadPhoto = needDownloadPhoto;
        }

        /// <summary>
        /// Fetches the page older than maxTime. The upper bound is the earlier of maxTime (in UTC)
        /// and the configured finish time. A lifted comparison with null is false, so a null
        /// maxTime leaves the configured finish time; for example, maxTime 12:00 with finish 10:00
        /// gives 10:00. This is async void, so the caller cannot await it; SendResults catches its
        /// own exceptions and reports through events.
        /// </summary>
        public async void GetArchiveItemsSortByDesc(DateTime? maxTime, int count)
        {
            var maxTimeUtc = maxTime?.ToUniversalTime();
            var toTime = _options.FinishTime ?? maxTimeUtc;
            var to = maxTimeUtc < toTime ? maxTimeUtc : toTime;

            await SendResults(count, _options.StartTime, to, true);
        }

        /// <summary>
        /// Mirror of the descending case: the lower bound is the later of minTime in UTC and the
        /// configured start time, and a null minTime leaves the configured start.
        /// </summary>
        public async void GetArchiveItemsSortByAsc(DateTime? minTime, int count)
        {
            var minTimeUtc = minTime?.ToUniversalTime();
            var fromTime = _options.StartTime ?? minTimeUtc;
            var from = minTimeUtc > fromTime ? minTimeUtc : fromTime;

            await SendResults(count, from, _options.FinishTime, false);
        }
        #endregion //Public methods

        #region Private methods
        /// <summary>
        /// Accumulates filtered items across several queries in resList until count is reached or
        /// the source is exhausted, publishing after each round. Any failure is logged; a license
        /// error also raises LicenseErrorDetected.
        /// </summary>
        private async Task SendResults(int count, DateTime? fromTime, DateTime? toTime, bool sortByDesc)
        {
            var resList = new List<IScrollableListViewItem>();
            var eventsList = new List<IArchiveEvent>();

            // A face index in the filter selects the similarity-search path over the plain
            // event-log query.
            bool isIndexArchiveSearch = _faceReportSearchOptions.FilterParameters.IndexForArchiveSearch != null;
            try
            {
                // Empty GUIDs among the selected channels are dropped before querying.
                List<Guid> channels = _options.SelectedChannels.Items.Where(selectedChannel => selectedChannel != Guid.Empty).ToList();

                if (isIndexArchiveSearch)
                {
                    RequestOngoing?.Invoke();

                    // Reports 0 % unless the lower bound is exactly DateTime.MinValue; a null
                    // bound still reports.
                    if (fromTime != DateTime.MinValue)
                        ProgressChanged?.Invoke(0.0);

                    // Total span of the request in seconds, for example 10:00–12:00 gives 7200. It
                    // is NaN when either bound is open, so every percentage below is NaN as well.
                    double allInterval = (fromTime != null && toTime != null) ? (toTime - fromTime).Value.TotalSeconds : double.NaN;

                    FaceReportArchiveEvents archiveEvents;
                    List<Tuple<IArchiveEvent, FaceRecord>> eventsFilteredList;
                    do
                    {
                        archiveEvents = await GetEventsFromDbByIndex(channels, count, fromTime, toTime, sortByDesc);
                        eventsFilteredList = archiveEvents.EventsFilteredList;
                        AddElemsToListView(resList, eventsFilteredList, sortByDesc, isIndexArchiveSearch);

                        // The next round searches only the window the channels report as still
                        // unsearched. With a 7200 s total and 1800 s left, the progress is (7200 −
                        // 1800) × 100 / 7200 = 75 %.
                        fromTime = archiveEvents.LastIntervalStartUtc;
                        toTime = archiveEvents.LastIntervalEndUtc;

                        double currentInterval = (toTime - fromTime).Value.TotalSeconds;
                        double percentage = ((allInterval - currentInterval) * 100) / allInterval;

                        if (archiveEvents.AreIndexSearchEventsLeft && (fromTime != DateTime.MinValue))
                        {
                            ProgressChanged?.Invoke(percentage);
                        }
                    }
                    while (archiveEvents.AreIndexSearchEventsLeft && resList.Count < count);

                    // On this path the status depends only on whether any channel reported
                    // leftover events; the raw event list is not read.
                    NotifyScrollView(isIndexArchiveSearch, archiveEvents.AreIndexSearchEventsLeft, eventsList, count);
                }
                else
                {
                    FaceReportArchiveEvents archiveEvents;
                    List<Tuple<IArchiveEvent, FaceRecord>> eventsFilteredList;
                    // Repeats while a full page came back, meaning more may exist, yet the filter
                    // has kept fewer than count items. A short page means the archive range is
                    // exhausted.
                    do
                    {
                        archiveEvents = await GetEventsFromDb(channels, count, fromTime, toTime, sortByDesc);
                        eventsList = archiveEvents.EventsList;
                        eventsFilteredList = archiveEvents.EventsFilteredList;

                        AddElemsToListView(resList, eventsFilteredList, sortByDesc, isIndexArchiveSearch);

						// An empty page ends the loop, which also keeps Last() below from running
						// on an empty list.
						if (!eventsList.Any()) break;

                        // Moves the window edge to the last event read so the next query continues
                        // past it. Ascending moves the start forward; descending moves the end
                        // backward.
                        if (!sortByDesc)
                            fromTime = eventsList.Last().RawEvent.EventTime;
                        else
                            toTime = eventsList.Last().RawEvent.EventTime;
					}
                    while (eventsList.Count == count && resList.Count < count);

                    // A page with fewer than count raw events reports EnoughItemsInRequest; a full
                    // page reports CanBeCanceled.
                    NotifyScrollView(isIndexArchiveSearch, false, eventsList, count);
                }
            }
            catch (FaceCommandLicenseException ex)
            {
                LogManager.LogException(ex, nameof(FaceReportArchiveProvider));
                LicenseErrorDetected?.Invoke();
            }
            catch (OperationCanceledException)
            {
                // Cancellation is reported as an index search with nothing left, giving
                // EnoughItemsInRequest; the null list is never read on that branch.
                NotifyScrollView(true, false, null, 0);
            }
            catch (Exception e)
            {
                LogManager.LogException(e, nameof(FaceReportArchiveProvider));
            }
            LogManager.LogInfo(string.Format("REPORT: SendResults: filtered {0} events", resList.Count));
        }

		/// <summary>
		/// Appends the new pairs to the accumulated list, sorts it by the items' own ordering and
		/// reverses it for ascending pages. It then raises NewItemsFromArchive with that same
		/// growing list instance each round. A cancellation check comes first, so a cancelled
		/// report stops before publishing.
		/// </summary>
		private void AddElemsToListView(List<IScrollableListViewItem> resList,
            List<Tuple<IArchiveEvent, FaceRecord>> eventsFilteredList,
            bool sortByDesc,
            bool isSearch)
        {
            _reportContext?.ThrowIfCancellationRequested();

            foreach (var tuple in eventsFilteredList)
            {
                var vm = GetFaceListViewItem(tuple.Item1, tuple.Item2);
                // In index search, HasInCatalog shows whether the matched face exists in the
                // database cache.
                if (isSearch) vm.HasInCatalog = tuple.Item2 != null;
                resList.Add(vm);
            }

            resList.Sort();
            if (!sortByDesc)
                resList.Reverse();

            NewItemsFromArchive?.Invoke(resList);
        }

        private void NotifyScrollView(bool isIndexArchiveSearch, bool areIndexSearchEventsLeft, List<IArchiveEvent> eventsList, int count)
        {
            var statusOfArchiveRequest = isIndexArchiveSearch
                ? ( areIndexSearchEventsLeft
                   ? StatusOfArchiveRequest.CanBeCanceled
                   : StatusOfArchiveRequest.EnoughItemsInRequest)
                : (eventsList.Count < count ? StatusOfArchiveRequest.EnoughItemsInRequest : StatusOfArchiveRequest.CanBeCanceled);

            EndOfItems?.Invoke(statusOfArchiveRequest);
        }

        /// <summary>
        /// Returns the whole record dictionary for the channel's database, keyed by face id;
        /// callers look up one FaceId in it per event.
        /// </summary>
        private async Task<Dictionary<Guid, FaceRecord>> GetCachedRecords(Guid cameraId)
        {
            if (_needUseOneDatabaseCache)
            {
                return await _faceContext.DatabaseCache.GetRecordsAsync();
            }

            FaceDatabaseDescription databaseDescription = _databaseDescriptionProvider.GetDescription(_faceContext.AnalystId, cameraId);
            FaceDatabaseClientCache faceDatabaseClientCache = _databaseCacheManager.FindFaceDatabaseClientCache(databaseDescription);
            return await faceDatabaseClientCache.GetRecordsAsync();
        }

		/// <summary>
		/// Получение записей БД событий, связанных со сценарием обнаружения лиц по индексу
		/// <param name="fromTime"> Время в UTC </param>
		/// <param name="toTime"> Время в UTC </param>
		/// </summary>
		private async Task<FaceReportArchiveEvents> GetEventsFromDbByIndex(List<Guid> channels, int count, DateTime? fromTime, DateTime? toTime, bool sortByDesc)
        {
            var eventsList = new List<IArchiveEvent>();
			var eventsFilteredList = new List<Tuple<IArchiveEvent, FaceRecord>>();
        
            bool areIndexSearchEventsLeft = false;
			_reportContext?.ThrowIfCancellationRequested();

			byte[] index = _faceReportSearchOptions.FilterParameters.IndexForArchiveSearch;
            
			// Open bounds are widened to DateTime.MinValue and DateTime.MaxValue, because the
			// command takes non-null times.
			var command = new FindFaceCommand(index, count, fromTime ?? DateTime.MinValue, toTime ?? DateTime.MaxValue, sortByDesc, channels, _faceReportSearchOptions.FilterParameters.ThresholdForArchiveSearch);

            var asyncCommander = new AsyncCommandSender(_faceContext.PluginToolSet, _faceContext.AnalystId, channels, command);
            // Results are keyed by channel id, and each value is a FindFaceCommandResult, as the
            // cast below requires.
            Dictionary<Guid, object> findFaceCommandResults = await asyncCommander.GetFindFaceCommandResultAsync(_reportContext);
			
			var lastFromTimeUtc = DateTime.MinValue;			// Время фильтрации, которое можно использовать для следующего запроса к БД событий
			// Starts a day past now so that any interval end a channel reports is smaller and
			// replaces it.
			var lastToTimeUtc = DateTime.UtcNow + TimeSpan.FromDays(1);
			
			foreach (Guid eventsChannel in findFaceCommandResults.Keys)
			{
				_reportContext?.ThrowIfCancellationRequested();
				var eventsForChannel = (FindFaceCommandResult)findFaceCommandResults[eventsChannel];
				// A single channel with events left keeps the outer loop searching.
				areIndexSearchEventsLeft |= eventsForChannel.AreEventsLeft;

				foreach (IArchiveEvent eventWithInitiator in eventsForChannel.Faces)
				{
					var faceRecognizedEvent = eventWithInitiator.RawEvent as FaceDetectedNotifyEvent;
					FaceRecord record = null;

					if (faceRecognizedEvent != null)
						(await GetCachedRecords(eventWithInitiator.ChannelId)).TryGetValue(faceRecognizedEvent.FaceId, out record);

					eventsFilteredList.Add(new Tuple<IArchiveEvent, FaceRecord>(eventWithInitiator, record));
                }

				// Descending keeps the original lower bound and takes the earliest remaining
				// interval end across channels; for example, ends of 11:00 and 11:30 give 11:00.
				// Ascending keeps the upper bound and takes the latest remaining interval start.
				if (sortByDesc)
				{
					lastFromTimeUtc = fromTime ?? DateTime.MinValue;
					lastToTimeUtc = eventsForChannel.LastIntervalEndUtc < lastToTimeUtc ? eventsForChannel.LastIntervalEndUtc : lastToTimeUtc;
				}
				else
				{
					lastFromTimeUtc = eventsForChannel.LastIntervalStartUtc > lastFromTimeUtc ? eventsForChannel.LastIntervalStartUtc : lastFromTimeUtc;
					lastToTimeUtc = toTime ?? DateTime.MaxValue;
				}
			}
			return new FaceReportArchiveEvents(eventsList, eventsFilteredList, areIndexSearchEventsLeft, lastFromTimeUtc, lastToTimeUtc);
        }

        /// <summary>
        /// Получение записей БД событий, связанных со сценарием обнаружения лиц
        /// <param name="fromTime"> Время в UTC </param>
        /// <param name="toTime"> Время в UTC </param>
        /// </summary>
        private async Task<FaceReportArchiveEvents> GetEventsFromDb(List<Guid> channels, int count, DateTime? fromTime, DateTime? toTime, bool sortByDesc)
        {
            var eventsList = new List<IArchiveEvent>();
			var eventsFilteredList = new List<Tuple<IArchiveEvent, FaceRecord>>();
            var databaseEventsReader = _faceContext.PluginToolSet.ArchiveEventsReader;
            var channelIds = SelectedItemsStrict<Guid>.CreateStrictSelective(channels);

			_reportContext?.ThrowIfCancellationRequested();

			var channelLogEvents = await databaseEventsReader.RequestEventsAsync(
	            new SpecialEventsSearchParams(
		            channelIds,
		            EventId,
		            SelectedItems<EventCategories>.CreateAll(),
		            fromTime,
		            toTime,
		            !sortByDesc,
		            0,
		            count,
		            null,
		            _queryOptions,
		            true,
		            null
	            ));

            var channelArchiveEvents = channelLogEvents?.Events;
            if (channelArchiveEvents != null)
                eventsList.AddRange(channelArchiveEvents);

			_reportContext?.ThrowIfCancellationRequested();

			LogManager.LogInfo(string.Format("REPORT: GetEventsFromDb: read {0} events", eventsList.Count));

			foreach (IArchiveEvent archiveEventWithInitiator in eventsList)
            {
				_reportContext?.ThrowIfCancellationRequested();
				try
                {
                    var faceRecognizedEvent = archiveEventWithInitiator.RawEvent as FaceDetectedNotifyEvent;
					
	                // The temperature filter applies only when the alarm threshold is above 0.01
	                // °C; events below the threshold are dropped.
	                bool FilterParametersOn = _faceReportSearchOptions.FilterParameters.AlarmTemperatureDegreesCelsius > 0.01;
	                bool CheckedParametersOn = faceRecognizedEvent.TemperatureDegreesCelsius >= _faceReportSearchOptions.FilterParameters.AlarmTemperatureDegreesCelsius;
					bool filterByGroupsOn = _faceReportSearchOptions.FilterParameters.SelectedGroups != null
						&& _faceReportSearchOptions.FilterParameters.SelectedGroups.Count > 0;

					if (FilterParametersOn && !CheckedParametersOn)
                        continue;

                    FaceRecord record = null;
                    if (faceRecognizedEvent != null)
						(await GetCachedRecords(archiveEventWithInitiator.ChannelId)).TryGetValue(faceRecognizedEvent.FaceId, out record);

                    // A non-null group list, even an empty one, drops events whose face is not
                    // found in the database cache.
                    if (_faceReportSearchOptions.FilterParameters.SelectedGroups != null && record == null)
                        continue;

                    bool faceHasGroup = false;
					// With a non-empty group list, the event is kept only if its record belongs to
					// at least one selected group.
					if (filterByGroupsOn && record != null)
					{
						foreach (FaceGroup recordGroup in record.Groups)
						{
							if (_faceReportSearchOptions.FilterParameters.SelectedGroups.Contains(recordGroup))
								faceHasGroup = true;
						}

						if (!faceHasGroup)
							continue;
                    }

					eventsFilteredList.Add(new Tuple<IArchiveEvent, FaceRecord>(archiveEventWithInitiator, record));
                }
				catch (Exception e)
                {
                    // A failure on one event is logged and only that event is skipped; the rest of
                    // the page is still processed.
                    LogManager.LogException(e, "Bought data from the archive entered the event log: " + archiveEventWithInitiator.RawEvent.GetType().Name);
                }
            }

			// This path reports no index leftovers and no remaining interval; the caller pages by
			// the last event's time instead.
			return new FaceReportArchiveEvents(eventsList, eventsFilteredList);
		}

		private FaceReportRecordVm GetFaceListViewItem(IArchiveEvent ev, FaceRecord faceRecord)
        {
			
	        // Thrown out through AddElemsToListView into the general handler in SendResults, which
	        // logs it.
	        if (!(ev.RawEvent is FaceDetectedNotifyEvent eventFaceDetected))
		        throw new FaceException("Allert event null");

	        string eventName;
	        var converter = _faceContext.PluginToolSet.ToStringConverter;
	        converter.TryConvertToEventName(EventId, out eventName);

	        string channelName;
	        converter.TryConvertToChannelName(ev.ChannelId, out channelName);

	        // Events in the Alert category are flagged as alarms.
	        var isAlarm = ev.EventCategory == EventCategories.Alert;

			FaceDatabaseDescription databaseDescription = _databaseDescriptionProvider.GetDescription(_faceContext.AnalystId,ev.ChannelId);
            FaceDatabaseClientCache faceDatabaseClientCache = _databaseCacheManager.FindFaceDatabaseClientCache(databaseDescription);

            FaceReportRecordVm faceListViewItem = new FaceReportRecordVm(eventFaceDetected, channelName, faceRecord, ev.ChannelId, _faceContext, _needDownloadPhoto, faceDatabaseClientCache)
            {
                IsAlarm = isAlarm,
                IsArchiveSearchAvailable = _isArchiveSearchAvailable,
                IsFaceRecognitionAvailable = _isFaceRecognitionAvailable,
            };

	        // The view model's user actions are re-raised through this provider's own events, so
	        // the report view subscribes only here.
	        faceListViewItem.DoubleClickExecuted += RaiseFullScreenShown;
	        faceListViewItem.SettingFaceForArchive += RaiseSettingFaceForArchive;
	        faceListViewItem.AddingToFaceDatabase += RaiseAddingToFaceDatabase;
            faceListViewItem.AddingFaceToRecord += RaiseAddingFaceToRecord;

			return faceListViewItem;
        }

        private void RaiseAddingFaceToRecord(FaceReportRecordVm faceReportRecordVm)
        {
            AddingFaceToRecord?.Invoke(faceReportRecordVm);
        }

        private void RaiseAddingToFaceDatabase(FaceReportRecordVm faceReportRecordVm)
        {
	        AddingToFaceDataBase?.Invoke(faceReportRecordVm);
        }

        private void RaiseSettingFaceForArchive(FaceReportRecordVm faceReportRecordVm)
        {
	        FaceForArchiveChosen?.Invoke(faceReportRecordVm);
        }

		private void RaiseFullScreenShown()
		{
			FullScreenShown?.Invoke();
		}
		#endregion //Private methods
	}
}
