/*
 * Feeds a scrollable list view with plate recognition events read from the archive, one page at a
 * time in either time direction. SetParams stores the channel and time limits plus one or more raw
 * query options. Each Get method clamps its time bound against those limits and calls
 * SendResultsAsync. SendResultsAsync runs one archive query per option, turns the events into
 * CarReportRecordVm items matched against the cached car catalogue of each event's channel, and
 * merges them. Results and the end-of-archive status leave only through events, not through return
 * values, and errors are logged instead of thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.GUI;
using Gardalor.RealTimeFrameProviding;
using AutoVPRSPlugin;
using PlateRecognition.Client.Common;
using PlateRecognition.Common;
using GUISDK;

namespace PlateRecognition.Client.Report
{
    class CarReportArchiveProvider : IDisposable, IScrollableListViewArchiveProvider
    {
        /// <summary>
        /// Event type id used both here and in AutoMarshallCarReport's search state to select plate
        /// recognition events.
        /// </summary>
        public static Guid EventId = new Guid("C9D6D086-C965-4CF8-AEF6-85B3894E3A4A");

        private UnifiedLogEventsSearchParams _options;
        private List<RawQueryOptions> _queryOptions;
        private readonly ICarContext _carContext;
        private readonly PlateDatabaseClientCacheManager _databaseCacheManager;
        private readonly PlateDatabaseDescriptionProvider _databaseDescriptionProvider;

        /// <summary>
        /// Uses the shared PlateDatabaseClientCacheManager instance and asks it to initialize
        /// caches for this plugin. GetCachedRecords later finds per-channel caches through it.
        /// </summary>
        public CarReportArchiveProvider(ICarContext carContext, IPluginClientToolSet pluginToolSet, Guid pluginId)
        {
            _carContext = carContext;
            _databaseCacheManager = PlateDatabaseClientCacheManager.Instance;
            _databaseCacheManager.InitializeAllCachesByPlugin(pluginToolSet, pluginId);
            _databaseDescriptionProvider = new PlateDatabaseDescriptionProvider(pluginToolSet, pluginId);
        }

        #region Implementation of IScrollableListViewArchiveProvider
        public int MaxItemsCountInLogic { get { return 300; } }
        public int ArchiveRequestCount { get { return 50; } }

        public event Action<List<IScrollableListViewItem>> NewItemsFromArchive;
        public event Action<StatusOfArchiveRequest> EndOfItems;

        public event Action NeedShowFullScreen;
        public event Action LicenseErrorDetected;
        #endregion

        /// <summary>
        /// Clearing all four events stops the provider from calling back into former subscribers
        /// after disposal.
        /// </summary>
        public void Dispose()
        {
            NewItemsFromArchive = null;
            EndOfItems = null;
            NeedShowFullScreen = null;
            LicenseErrorDetected = null;
        }

        /// <summary>
        /// Must be called before either Get method. Both read these fields, and if the fields are
        /// still null the resulting exception is only logged.
        /// </summary>
        public void SetParams(UnifiedLogEventsSearchParams options, List<RawQueryOptions> queryOptions)
        {
            _options = options;
            _queryOptions = queryOptions;
        }

        /// <summary>
        /// Because the method is async void, callers cannot await it. Exceptions are caught and
        /// logged here, and results arrive only through NewItemsFromArchive and EndOfItems.
        /// </summary>
        public async void GetArchiveItemsSortByDesc(DateTime? maxTime, int count)
        {
            try
            {
                var maxTimeUtc = maxTime?.ToUniversalTime();
                var finTimeDateTime = _options.FinishTime ?? maxTimeUtc;
                var minTimeDateTime = maxTimeUtc;
                // Takes the earlier of the page bound and the finish limit. For example, maxTime
                // 10:00 with FinishTime 12:00 gives 10:00. A null maxTime makes the lifted
                // comparison false, so FinishTime is used; a null FinishTime falls back to
                // maxTime.
                var time = minTimeDateTime < finTimeDateTime ? minTimeDateTime : finTimeDateTime;

                await SendResultsAsync(count, _options.StartTime, time, true);
            }
            catch (Exception e)
            {
                PlateRecognitionCommon.Logger.LogException(e,"error receiving sorted by desc archived items {C2839E08-93B5-4705-BBAE-B0AE94E5BCFE}");
            }
        }

        public async void GetArchiveItemsSortByAsc(DateTime? minTime, int count)
        {
            try
            {
                var minTimeUtc = minTime?.ToUniversalTime();
                var startTimeDateTime = _options.StartTime ?? minTimeUtc;
                var maxTimeDateTime = minTimeUtc;
                // Takes the later of the page bound and the start limit. For example, minTime
                // 10:00 with StartTime 08:00 gives 10:00. A null minTime makes the comparison
                // false, so StartTime is used.
                var time = maxTimeDateTime > startTimeDateTime ? minTimeUtc : startTimeDateTime;

                await SendResultsAsync(count, time, _options.FinishTime, false);
            }
            catch (Exception e)
            {
                PlateRecognitionCommon.Logger.LogException(e, "error receiving sorted by asc archived items {C2739E08-93B5-4705-BBAE-B0AE94E5BCFE}");
            }
        }

        private async Task SendResultsAsync(int count, DateTime? fromTime, DateTime? toTime, bool sortByDesc)
        {
            // One extra event is requested so that a full result (eventsList.Count == count)
            // signals that more events exist beyond this page. For example, a request for 50
            // queries 51.
            count = count + 1;
            List<IScrollableListViewItem> rawList = new List<IScrollableListViewItem>();
            List<IScrollableListViewItem> resList = new List<IScrollableListViewItem>();
            List<IArchiveEvent> eventsList = new List<IArchiveEvent>();

            DateTime extrTime = sortByDesc ? DateTime.MinValue : DateTime.MaxValue;
            bool hasMoreItems = false;

            try
            {
                var reader = _carContext.PluginToolSet.ArchiveEventsReader;
                var correclySelectedChannels =
                    _options.SelectedChannels.Items.Where(selectedChannel => selectedChannel != Guid.Empty).ToList();
                var selectedChannels = SelectedItemsStrict<Guid>.CreateStrictSelective(correclySelectedChannels);

                foreach (var rawQueryOption in _queryOptions)
                {
                    FindSpecialEventsResult findResult = reader.FindSpecialEvents(
                        new SpecialEventsSearchParams(
                            selectedChannels,
                            EventId,
                            SelectedItems<EventCategories>.CreateAll(),
                            fromTime,
                            toTime,
                            !sortByDesc,
                            0,
                            count,
                            null,
                            rawQueryOption,
                            true,
                            null));

                    // Reused for each option; after the loop it holds only the last option's
                    // events.
                    eventsList.Clear();
                    if (findResult?.Events != null)
                    {
                        eventsList.AddRange(findResult.Events);
                    }


                    List<IScrollableListViewItem> partList = new List<IScrollableListViewItem>();
                    foreach (var archiveEventWithInitiator in eventsList)
                    {
                        // The catalogue is looked up again for every event, keyed by that event's
                        // channel.
                        Dictionary<string, CarRecord> carCatalogRecords = await GetCachedRecords(archiveEventWithInitiator.ChannelId);

                        try
                        {
                            // An event that cannot be converted is logged and skipped, so partList
                            // can be shorter than eventsList.
                            CarReportRecordVm vm = GetUnifiedLogAutoVprsListViewItem(
                                archiveEventWithInitiator,
                                carCatalogRecords);
                            partList.Add(vm);
                        }
                        catch (Exception e)
                        {
                            PlateRecognitionCommon.Logger.LogException(e, "Bought data from the archive entered the event log: " +
                                                               archiveEventWithInitiator.RawEvent.GetType().Name);
                        }
                    }

                    // After sorting, and reversing for descending order, Last() is the oldest item
                    // when descending and the newest when ascending.
                    partList.Sort();
                    if (sortByDesc)
                    {
                        partList.Reverse();
                    }
                    // A full query may have left older (or newer) events unfetched, so merged
                    // items beyond its last returned time are cut later to avoid a gap. Example,
                    // descending: option A returns 51 events ending at 09:00 and option B returns
                    // 12 ending at 07:00; extrTime becomes 09:00 and B's older items are dropped.
                    // With several full options, the cutoff is the tightest of their last times.
                    if (eventsList.Count == count)
                    {
                        hasMoreItems = true;
                        if (sortByDesc)
                        {
                            if (partList.Last().DateTime > extrTime)
                            {
                                extrTime = partList.Last().DateTime;
                            }
                        }
                        else
                        {
                            if (partList.Last().DateTime < extrTime)
                            {
                                extrTime = partList.Last().DateTime;
                            }
                        }
                    }

                    rawList.AddRange(partList);
                }
            }
            catch (CarCommandLicenseException e)
            {
                PlateRecognitionCommon.Logger.LogException(e, "CarReportProvider");
                LicenseErrorDetected?.Invoke();
            }
            catch (Exception e)
            {
                PlateRecognitionCommon.Logger.LogException(e, "CarReportProvider");
            }

            // When no query was full, extrTime keeps DateTime.MinValue or DateTime.MaxValue and
            // every collected item passes.
            foreach (var rec in rawList)
            {
                if (sortByDesc)
                {
                    if (rec.DateTime >= extrTime)
                    {
                        resList.Add(rec);
                    }
                }
                else
                {
                    if (rec.DateTime <= extrTime)
                    {
                        resList.Add(rec);
                    }
                }
            }

            // Items from all options are sorted again because each option was ordered separately.
            resList.Sort();
            if (sortByDesc)
            {
                resList.Reverse();
            }

            NewItemsFromArchive?.Invoke(resList);

            // Fewer events than requested in every query means the archive end is reached.
            if (!hasMoreItems)
            {
                EndOfItems?.Invoke(StatusOfArchiveRequest.EndItems);
            }
            else
            {
                EndOfItems?.Invoke(StatusOfArchiveRequest.MoreItems);
            }
        }

        /// <summary>
        /// Returns an empty dictionary when no cache matches the channel's database description, so
        /// such events get a null car record.
        /// </summary>
        private async Task<Dictionary<string, CarRecord>> GetCachedRecords(Guid cameraId)
        {
            var carCatalogDescription = _databaseDescriptionProvider.GetDescription(cameraId);
            var cache = _databaseCacheManager.FindFaceDatabaseClientCache(carCatalogDescription);

            if (cache == null)
            {
                return new Dictionary<string, CarRecord>();
            }

            return await cache.GetRecordsDictAsync();
        }

        private CarReportRecordVm GetUnifiedLogAutoVprsListViewItem(IArchiveEvent ev, Dictionary<string, CarRecord> carCatalogRecords)
        {
            var plateRecognizedEvent = ev.RawEvent as PlateRecognizedEvent;

            if (plateRecognizedEvent == null)
            {
                throw new CarException("GetUnifiedLogAutoVprsListViewItem-> event null");
            }

            // Plate text is normalized the same way as the dictionary keys are looked up:
            // whitespace is removed and letters are upper-cased invariantly. For example, "ab 123"
            // becomes "AB123".
            string textInEvent =
                new string(
                        plateRecognizedEvent.PlateText.ToCharArray()
                            .Where(c => !char.IsWhiteSpace(c))
                            .ToArray())
                    .ToUpperInvariant();

            CarRecord carRecord;
            // carRecord stays null when the plate is not in the catalogue.
            carCatalogRecords.TryGetValue(textInEvent, out carRecord);

            bool isSimpleEvent = ev.EventCategory == EventCategories.Simple;

            var result = new CarReportRecordVm(
                plateRecognizedEvent,
                ev.ChannelId,
                carRecord,
                _carContext.PluginToolSet,
                isSimpleEvent)
            {
                DoubleClickCommand = new RelayCommand(() => NeedShowFullScreen?.Invoke())
            };

            return result;
        }
    }
}
