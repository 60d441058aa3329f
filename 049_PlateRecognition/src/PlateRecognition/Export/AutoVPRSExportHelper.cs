/*
 * Exports recognized-plate events from the archive. For each query option, it pages through plate
 * events between the start and finish times and adds to each one the channel name, a direction
 * text and any matching car-record data. It then sorts all collected results together and passes
 * them one by one to resultCallback. ExportAsync drives the paging, GetPlatesAsync runs one
 * archive request and builds the results, and GetDirectionDescr with CurrentSettings decides
 * whether a direction is shown. exportFinished runs however ExportAsync ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Analysis;
using Gardalor.Archiving;
using Gardalor.Events;
using Gardalor.RealTimeFrameProviding;
using AutoVPRSPlugin;
using AutoVPRSPlugin.Core.Events;
using PlateRecognition.Common;

namespace PlateRecognition.Export
{
    public class AutoVPRSExportHelper
    {
        /// <summary>
        /// Event type id passed to every archive search, so only events of this type are requested.
        /// </summary>
        public static readonly Guid PlateRecognitionEventGuid = new Guid("C9D6D086-C965-4CF8-AEF6-85B3894E3A4A");

        private readonly IArchiveEventsReader reader;
        private readonly IPluginsConfigReader configReader;
        private readonly List<CarRecord> carRecords;
        private readonly SelectedItemsStrict<Guid> channelId;
        private readonly DateTime? startTimeUtc;
        private readonly DateTime? finishTimeUtc;
        private readonly List<RawQueryOptions> options;
        private readonly Action<AutoVPRSExportResult> resultCallback;
        private readonly Action exportFinished;
        private readonly CancellationToken cancellationToken;

        // необходимо для устранения пропусков и дублирования записей при выгрузке библиотеки
        private readonly int Part = 500;

        /// <summary>
        /// Both constructors store the same state; they differ only in the tool set from which
        /// ConfigReader is taken.
        /// </summary>
        public AutoVPRSExportHelper(IPluginClientToolSet pluginToolSet, IArchiveEventsReader reader, List<CarRecord> carRecords,
            SelectedItemsStrict<Guid> channelIds, DateTime? startTimeUtc, DateTime? finishTimeUtc, List<RawQueryOptions> options,
            Action<AutoVPRSExportResult> resultCallback, Action exportFinished, CancellationToken cancellationToken)
        {
            configReader = pluginToolSet.ConfigReader;
            this.reader = reader;
            this.carRecords = carRecords;
            this.channelId = channelIds;
            this.startTimeUtc = startTimeUtc;
            this.finishTimeUtc = finishTimeUtc;
            this.resultCallback = resultCallback;
            this.options = options;
            this.exportFinished = exportFinished;
            this.cancellationToken = cancellationToken;
        }

        public AutoVPRSExportHelper(IPluginAnalystToolSet pluginToolSet, IArchiveEventsReader reader, List<CarRecord> carRecords,
            SelectedItemsStrict<Guid> channelIds, DateTime? startTimeUtc, DateTime? finishTimeUtc, List<RawQueryOptions> options,
            Action<AutoVPRSExportResult> resultCallback, Action exportFinished, CancellationToken cancellationToken)
        {
            configReader = pluginToolSet.ConfigReader;
            this.reader = reader;
            this.carRecords = carRecords;
            this.channelId = channelIds;
            this.startTimeUtc = startTimeUtc;
            this.finishTimeUtc = finishTimeUtc;
            this.resultCallback = resultCallback;
            this.options = options;
            this.exportFinished = exportFinished;
            this.cancellationToken = cancellationToken;
        }

        /// <summary>
        /// Results go to resultCallback only after every query option has been paged through,
        /// because they are sorted as a whole first.
        /// </summary>
        public async Task ExportAsync()
        {
            try
            {
                List<AutoVPRSExportResult> results = new List<AutoVPRSExportResult>();

                foreach (RawQueryOptions qOpt in options)
                {
                    int offset = 0;
                    DateTime? timeOffset = startTimeUtc;
                    // Fetches only the first matching record at offset 0 and adds it directly. The
                    // first page below starts from the same time and offset, and drops its own
                    // first element.
                    var minResLst = await GetPlatesAsync(reader, channelId, startTimeUtc, finishTimeUtc, 0, 1, qOpt);

                    if (minResLst != null && minResLst.Count > 0 && !cancellationToken.IsCancellationRequested)
                        results.Add(minResLst[0]);

                    while (true && !cancellationToken.IsCancellationRequested)
                    {
                        // Each page's first element is skipped and not added to results.
                        bool firstElem = true;
                        var minResMeanLst = await GetPlatesAsync(reader, channelId, timeOffset, finishTimeUtc, offset, Part, qOpt);

                        if (minResMeanLst == null || minResMeanLst.Count <= 0 || cancellationToken.IsCancellationRequested)
                            break;

                        // offset is not reset between pages. It grows for each item whose time
                        // equals the latest time seen and drops to 0 when a later time appears.
                        // Example: a first page timed 10, 10, 20, 20, 20 leaves timeOffset at 20
                        // and offset at 2. The next request then starts at 20, skips two records,
                        // and does not add the first record it returns.
                        DateTime? tOffset = minResMeanLst[0].TimeUtc;
                        foreach (var item in minResMeanLst)
                        {
                            // If cancellation is seen in the middle of a page, the method returns
                            // at once, skipping the sort and every callback; finally still calls
                            // exportFinished.
                            if (!cancellationToken.IsCancellationRequested)
                            {
                                if (item.TimeUtc == tOffset)
                                    offset++;
                                else
                                    offset = 0;
                                if (item.TimeUtc > tOffset)
                                    tOffset = item.TimeUtc;
                                timeOffset = tOffset;
                                if (firstElem)
                                    firstElem = false;
                                else
                                    results.Add(item);

                            }
                            else
                                return;
                        }
                    }
                }

                // Results from all query options are merged and ordered by AutoVPRSExportResult's
                // own comparison before any callback runs.
                results.Sort();
                foreach (AutoVPRSExportResult result in results)
                    resultCallback.Invoke(result);
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the results collected so far are
                // never delivered. The export still ends through finally.
                PlateRecognitionCommon.Logger.LogException(ex, "fdkfkfdkfgkdvdf");
            }
            finally
            {
                exportFinished?.Invoke();
            }
        }

        /// <summary>
        /// Runs one archive request for plate events in the time range, passing startOffset and
        /// minCount into the search parameters. Events that are not PlateRecognizedEvent are
        /// ignored, and a null or empty event array gives an empty list.
        /// </summary>
        private async Task<List<AutoVPRSExportResult>> GetPlatesAsync(IArchiveEventsReader reader, SelectedItemsStrict<Guid> channelId,
            DateTime? startTimeUtc, DateTime? finishTimeUtc, int startOffset, int minCount, RawQueryOptions options)
        {
            List<AutoVPRSExportResult> result = new List<AutoVPRSExportResult>();

            var searchParams = new SpecialEventsSearchParams(channelId, PlateRecognitionEventGuid, SelectedItems<EventCategories>.CreateAll(), startTimeUtc, finishTimeUtc,
                true, startOffset, minCount, null, options, true, null);
            var searchResult = await reader.RequestEventsAsync(searchParams);
            var events = searchResult.Events;

            if (events != null && events.Length > 0)
            {
                foreach (var item in events)
                {
                    if (item.RawEvent is PlateRecognizedEvent plateEv)
                    {
                        string channelName = "";
                        // Scans every channel for each event. If none matches, Channels stays
                        // empty; if several match, the last one wins.
                        foreach (RawChannelInfo chanInfo in reader.GetChannels(null))
                        {
                            if (chanInfo.Id == item.ChannelId)
                            {
                                channelName = chanInfo.Name;
                            }
                        }
                        string dirs = GetDirectionDescr(item.ChannelId, plateEv.Direction);
                        var exportResult = new AutoVPRSExportResult
                        {
                            TimeUtc = item.RawEvent.EventTime,
                            PlateText = plateEv.PlateText,
                            PlateTextFormat = plateEv.PlateTextFormat,
                            Reliability = plateEv.Reliability,
                            Speed = plateEv.Speed,
                            Channels = channelName,
                            Direction = dirs,
                            ChannelId = item.ChannelId,
                            PlateEvent = plateEv
                        };

                        // The first car record whose Like accepts the plate text supplies the
                        // owner, car and group data. Without a match, these fields are left unset.
                        var carRecord = carRecords.FirstOrDefault(carRecord1 => carRecord1.Like(plateEv.PlateText));
                        if (carRecord != null)
                        {
                            exportResult.FirstName = carRecord.CarOwnerFirstName;
                            exportResult.LastName = carRecord.CarOwnerSecondName;
                            exportResult.Patronymic = carRecord.CarOwnerThirdName;
                            exportResult.CarBrand = carRecord.CarModel;
                            exportResult.CarColor = carRecord.CarColor;
                            exportResult.AdditionalInfo = carRecord.AdditionalInfo;
                            string groups = string.Empty;
                            int iter = 0;
                            // Group names are joined with ", ", so groups A and B give "A, B" and
                            // no groups give an empty string.
                            foreach (CarGroup carGroup in carRecord.Groups)
                            {
                                if (iter++ != 0)
                                    groups += ", ";
                                groups += carGroup.Name;
                            }
                            exportResult.Groups = groups;
                        }

                        result.Add(exportResult);
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Returns the localized name of the direction value only when the channel's settings
        /// enable PluginUseDirection. Null settings or a disabled flag give an empty string,
        /// although the name is looked up in every case.
        /// </summary>
        private string GetDirectionDescr(Guid channelId, int direction)
        {
            ChannelSettings settings = CurrentSettings(channelId);
            bool isNeedDirVal = (settings != null) && settings.PluginUseDirection;
            string dirVal = EnumDescriptionUtils.GetEnumDescriptionFromIntValue(typeof(Directions), direction, LocalizationManager.LocManager).ToString();

            return isNeedDirVal ? dirVal : "";
        }
        /// <summary>
        /// Asks each recognition engine in turn for this channel's settings and stops at the first
        /// that has channel-specific settings. If none does, including when the engine list is
        /// empty, default settings are returned. The final as cast gives null for settings of
        /// another type, which GetDirectionDescr treats as direction disabled.
        /// </summary>
        private ChannelSettings CurrentSettings(Guid channelId)
        {
            PluginSettings configSettings = new PluginSettings();
            configSettings.channelSpecificSettings = null;
            configSettings.generalSettings = null;
            foreach (var engineId in PlateRecognitionCommon.RecognitionEnginesIds)
            {
                configSettings = configReader.GetFullPluginSettingsForChannel(engineId, channelId);
                if (configSettings.channelSpecificSettings != null)
                    break;
            }
            if (configSettings.channelSpecificSettings == null)
                return ChannelSettings.GetDefaultSettings();
            return configSettings.channelSpecificSettings as ChannelSettings;
        }
    }
}
