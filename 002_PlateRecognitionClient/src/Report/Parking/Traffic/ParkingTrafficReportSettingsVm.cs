/*
 * Holds the filter settings for the parking traffic report and turns them into archive queries.
 * The constructor fills the group, zone and direction pick lists, defaults the period to the last
 * 24 hours and selects the cache's current plate database. GetSearchOptions packs the selected
 * values into a filter object, and IsSearchReady checks zones and intervals first. GetQueryOptions
 * builds a list of RawQueryOptions: one query per block of group car ids, or one empty query if no
 * group is picked, and then adds the zone, plate and unrecognized conditions to every query in
 * that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.GUI;
using GUISDK.Helpers;
using GUISDK.Reports;
using Localization;
using PlateRecognition.Client.Common;
using PlateRecognition.Client.CarDatabase;
using PlateRecognition.Common;
using PlateRecognition.Client.Report.Parking.Common;
using PlateRecognition.Settings;

namespace PlateRecognition.Client.Report.Parking.Traffic
{
    /// <summary>
    /// Вью-модель настроек формирования отчета по проездам на парковке
    /// </summary>
    internal class ParkingTrafficReportSettingsVm : BaseViewModel
    {
        /// <summary>
        /// Largest number of car ids put into one query by FillGroupOptions; for example, 45 ids
        /// become three queries of 20, 20 and 5 ids.
        /// </summary>
        private const int CarIdsPartSize = 20;

        private readonly ICarContext _carContext;
        /// <summary>
        /// Maps channels and this plugin to database descriptions; it supplies the Databases list
        /// and is the equality key used by GetChannels.
        /// </summary>
        private readonly PlateDatabaseDescriptionProvider _databaseDescriptionProvider;

        public ParkingTrafficReportSettingsVm(ICarContext carContext, Dictionary<Guid, ParkingZoneSettings> zones, Guid pluginId)
        {
            _carContext = carContext;
            // The default period is the 24 hours before the model was built, taken from local
            // time.
            FilterDateTimeLocalStart = DateTime.Now.AddDays(-1);
            FilterDateTimeLocalEnd = DateTime.Now;
            FilterGroups = new GUISDK.ComboWithCheckBoxesItems<CarGroupComboWithCheckBoxesVm>();
            InitGroups();
            // Rebuilds the group list each time the car database is closed, so groups that no
            // longer exist do not stay selectable.
            carContext.DatabasePresenter.CarDatabaseClosed += InitGroups;
            ParkingZones = new GUISDK.ComboWithCheckBoxesItems<ParkingZoneComboWithCheckBoxesVm>();
            foreach (var zone in zones.Values)
            {
                ParkingZones.Add(new ParkingZoneComboWithCheckBoxesVm(zone, false));
            }
            // Offers three direction values, 0, -1 and 1, each starting unselected.
            var directions = new GUISDK.ComboWithCheckBoxesItems<CarDirectionComboWithCheckBoxesVm>();
            directions.Add(new CarDirectionComboWithCheckBoxesVm(0));
            directions.Add(new CarDirectionComboWithCheckBoxesVm(-1));
            directions.Add(new CarDirectionComboWithCheckBoxesVm(1));
            FilterDirections = directions;
            // Starts as valid because no interval has been set through the setters yet.
            AreIntervalsValid = true;
            ClearFiltersCommand = new RelayCommand(ClearFilters);
            ExportCommand = new RelayCommand(o => ReportExporting?.Invoke());
            _databaseDescriptionProvider = new PlateDatabaseDescriptionProvider(_carContext.PluginToolSet, pluginId);
            Databases = _databaseDescriptionProvider.GetAllDescriptions();
            // Sets the backing value directly instead of going through the CurrentDatabase setter,
            // so ReportChanging is not raised during construction.
            NotifyPropertySet(() => CurrentDatabase, _carContext.ClientCache.PlateDatabaseDescription);
        }

        /// <summary>
        /// Начался процесс экспорта отчета
        /// </summary>
        public event Action ReportExporting;

        /// <summary>
        /// Изменились параметры формирования отчета
        /// </summary>
        public event Action ReportChanging;

        #region Свойства

        /// <summary>
        /// Команда удаления всех фильтров
        /// </summary>
        public ICommand ClearFiltersCommand { get; }

        /// <summary>
        /// Команда создания отчета
        /// </summary>
        public ICommand ExportCommand { get; }

        /// <summary>
        /// True при ошибке лицензии
        /// </summary>
        public bool IsLicenseError
        {
            get { return NotifyPropertyGet(() => IsLicenseError); }
            set { NotifyPropertySet(() => IsLicenseError, value); }
        }

        /// <summary>
        /// Начальная дата
        /// </summary>
        public DateTime FilterDateTimeLocalStart
        {
            get { return NotifyPropertyGet(() => FilterDateTimeLocalStart); }
            set { NotifyPropertySet(() => FilterDateTimeLocalStart, value); }
        }

        /// <summary>
        /// Конечная дата
        /// </summary>
        public DateTime FilterDateTimeLocalEnd
        {
            get { return NotifyPropertyGet(() => FilterDateTimeLocalEnd); }
            set { NotifyPropertySet(() => FilterDateTimeLocalEnd, value); }
        }

        /// <summary>
        /// Выбранные параметры для фильтра
        /// </summary>
        public GUISDK.ComboWithCheckBoxesItems<CarGroupComboWithCheckBoxesVm> FilterGroups
        {
            get { return NotifyPropertyGet(() => FilterGroups); }
            set { NotifyPropertySet(() => FilterGroups, value); }
        }

        /// <summary>
        /// Список парковочных зон
        /// </summary>
        public GUISDK.ComboWithCheckBoxesItems<ParkingZoneComboWithCheckBoxesVm> ParkingZones
        {
            get { return NotifyPropertyGet(() => ParkingZones); }
            set { NotifyPropertySet(() => ParkingZones, value); }
        }

        /// <summary>
        /// Строка, выбранная в фильтре "номер авто"
        /// </summary>
        public string FilterPlateString
        {
            get { return NotifyPropertyGet(() => FilterPlateString); }
            set { NotifyPropertySet(() => FilterPlateString, value); }
        }

        /// <summary>
        /// True, если отчет был создан
        /// </summary>
        public bool IsReportCreated
        {
            get { return NotifyPropertyGet(() => IsReportCreated); }
            set { NotifyPropertySet(() => IsReportCreated, value); }
        }

        /// <summary>
        /// Выбран ли фильтр "Истекал интервал"
        /// </summary>
        public bool OnlyOverdueEntries
        {
            get { return NotifyPropertyGet(() => OnlyOverdueEntries); }
            set { NotifyPropertySet(() => OnlyOverdueEntries, value); }
        }

        /// <summary>
        /// Выбран ли фильтр "Нераспознанные"
        /// </summary>
        public bool OnlyUnrecognized
        {
            get { return NotifyPropertyGet(() => OnlyUnrecognized); }
            set { NotifyPropertySet(() => OnlyUnrecognized, value); }
        }

        public GUISDK.ComboWithCheckBoxesItems<CarDirectionComboWithCheckBoxesVm> FilterDirections
        {
            get { return NotifyPropertyGet(() => FilterDirections); }
            set { NotifyPropertySet(() => FilterDirections, value); }
        }

        public PlateDatabaseDescription CurrentDatabase
        {
            get { return NotifyPropertyGet(() => CurrentDatabase); }
            set
            {
                NotifyPropertySet(() => CurrentDatabase, value);
                // Raised after the value is stored, so handlers already read the new database.
                ReportChanging?.Invoke();
            }
        }

        public IReadOnlyCollection<PlateDatabaseDescription> Databases { get; }

        public TimeSpan MinInterval
        {
            get { return NotifyPropertyGet(() => MinInterval); }
            set
            {
                NotifyPropertySet(() => MinInterval, value);
                // Checked again after every change to either bound; equal bounds, such as both
                // zero after ClearFilters, count as valid, while Min 10 minutes with Max 5 minutes
                // does not.
                AreIntervalsValid = MaxInterval >= MinInterval;
            }
        }

        public TimeSpan MaxInterval
        {
            get { return NotifyPropertyGet(() => MaxInterval); }
            set
            {
                NotifyPropertySet(() => MaxInterval, value);
                AreIntervalsValid = MaxInterval >= MinInterval;
            }
        }
        public bool AreIntervalsValid
        {
            get { return NotifyPropertyGet(() => AreIntervalsValid); }
            set { NotifyPropertySet(() => AreIntervalsValid, value); }
        }

        #endregion

        /// <summary>
        /// Получить параметры отчета
        /// </summary>
        public ParkingTrafficReportFilterParams GetSearchOptions()
        {
            // Takes only the selected items from each pick list, so an empty list means no item
            // was chosen. Dates, plate text, the overdue flag and the interval bounds are passed
            // through unchanged.
            var zonesIds = ParkingZones.Where(z => z.IsSelected).Select(z => z.Zone.ZoneId).ToList();
            var groupIds = FilterGroups
                .Where(a => a.IsSelected)
                .Select(a => a.GroupVm.Id)
                .ToList();
            var directions = FilterDirections
                .Where(d => d.IsSelected)
                .Select(d => d.Direction)
                .ToList();
            return new ParkingTrafficReportFilterParams(
                groupIds,
                zonesIds, 
                FilterDateTimeLocalStart,
                FilterDateTimeLocalEnd,
                FilterPlateString,
                OnlyOverdueEntries,
                directions,
                MinInterval,
                MaxInterval);
        }


        /// <summary>
        /// Checks zones before intervals, so when both are wrong only the zone message is returned.
        /// The out exception is null exactly when the method returns true.
        /// </summary>
        public bool IsSearchReady(out ReportBuildingException exception)
        {
            // Fails both when no zones are configured and when zones exist but none is selected.
            if (ParkingZones.Count == 0 || !ParkingZones.Any(z => z.IsSelected))
            {
                exception = new ReportBuildingException(Strings.Plugins.WorkTimeTracking.MessageNoZones);
                return false;
            }
            if (!AreIntervalsValid)
            {
                exception = new ReportBuildingException(Strings.Plugins.WorkTimeTracking.IntervalsAreInvalid);
                return false;
            }

            exception = null;
            return true;
        }

        public IEnumerable<IChannelDescription> GetChannels()
        {
            // The channel list is built at once, but the Where runs lazily. The CurrentDatabase
            // value used is therefore the one current when the result is enumerated, not when this
            // method is called.
            return _carContext.PluginToolSet.ConfigReader
                .GetChannels()
                .ToList()
                .Where(channel => Equals(_databaseDescriptionProvider.GetDescription(channel.Id), CurrentDatabase));
        }

        /// <summary>
        /// Получить выбранные фильтры в виде списка objectQuery
        /// </summary>
        public async System.Threading.Tasks.Task<List<RawQueryOptions>> GetQueryOptions() 
        {
            var queryOptionsList = new List<RawQueryOptions>();

            // With groups selected, each block of car ids becomes its own query. Without a group
            // filter, one query with no conditions is the base that the later steps add to.
            if (FilterGroups.Count > 0 && FilterGroups.Any(a => a.IsSelected))
            {
                var groupFilterCarIds = await GetQueryPlatesForGroupFilter();
                FillGroupOptions(groupFilterCarIds, queryOptionsList);
            }
            else
            {
                queryOptionsList.Add(new RawQueryOptions());
            }
            

            if (ParkingZones.Count > 0 && ParkingZones.Any(a => a.IsSelected))
            {
                var zoneIds = ParkingZones
                    .Where(z => z.IsSelected)
                    .Select(z => z.Zone.ZoneId)
                    .ToList();
                // Adds a zone condition only when some zones are selected and some are not. When
                // every zone is selected, the filter would not narrow anything, so it is left out.
                if (zoneIds.Count != ParkingZones.Count)
                {
                    FillZoneOptions(zoneIds, queryOptionsList);
                }
            }

            if (!string.IsNullOrEmpty(FilterPlateString))
            {
                // Spaces are removed and the text is wrapped in % wildcards, so the Like
                // comparison finds the text anywhere in the value; for example, "A 12" becomes
                // "%A12%".
                var plateNumber = PlateNumberHelper.RemoveSpaces(FilterPlateString);
                foreach (var query in queryOptionsList)
                {
                    // The condition is added to every group block query, so each block is filtered
                    // the same way.
                    query.AddComparison(1, ArchiveDbDataComparisonTypes.Like, @"%" + plateNumber + @"%");
                }
            }

            if (OnlyUnrecognized)
            {
                foreach (var query in queryOptionsList)
                {
                    // Applied to each query, like the plate condition. OnlyUnrecognized affects
                    // only these queries and is not part of GetSearchOptions.
                    query.AddComparison(6, ArchiveDbDataComparisonTypes.Equal, false);
                }
            }

            return queryOptionsList;
        }

        /// <summary>
        /// Получить объекты транспорта, полходящие под фильтр групп
        /// </summary>
        private async System.Threading.Tasks.Task<List<string>> GetQueryPlatesForGroupFilter()
        {
            // Returns an empty list when no group is selected; GetQueryOptions only calls this
            // method after it has checked that a selection exists.
            var curCarIds = new List<string>();
            if (FilterGroups.Count <= 0 || !FilterGroups.Any(a => a.IsSelected))
                return curCarIds;

            List<CarRecord> records;
            try
            {
                // If loading the records fails, the error is logged and the empty record list is
                // used. FillGroupOptions then receives no ids and builds its placeholder query.
                records = await _carContext.ClientCache.GetRecordsAsync();
            }
            catch (Exception e)
            {
                PlateRecognitionCommon.Logger.LogException(e, $"ReportSettings-searchCarByGroup");
                records = new List<CarRecord>();
            }

            foreach (CarRecord rec in records)
            {
                if (FilterByGroup(rec.Groups) && !curCarIds.Contains(rec.LicensePlateNumber))
                {
                    // Adds plate numbers with whitespace removed, the same form in which the plate
                    // filter text is compared.
                    curCarIds.Add(rec.GetLicensePlateNumberWithOutWhitespace());
                }
            }

            return curCarIds;
        }

        /// <summary>
        /// Проверка попадания объекта транспорта в выбранные фильтры групп
        /// </summary>
        private bool FilterByGroup(List<CarGroup> groups)
        {
            // Returns true as soon as any group of the record matches a selected filter group. A
            // record with no groups never matches.
            foreach (var group in groups)
            {
                foreach (var a in FilterGroups)
                {
                    if (a.GroupVm.Id == group.Id && a.IsSelected)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Builds parallel lists of field index, comparison type and value, one entry per car id.
        /// Each block of CarIdsPartSize entries becomes its own query, and every new query is
        /// appended to queryOptionsList.
        /// </summary>
        private static void FillGroupOptions(List<string> groupFilterCarIds, List<RawQueryOptions> queryOptionsList)
        {
            var possibleActions = new List<ArchiveDbDataComparisonTypes>();
            var actions = new List<int>();

            for (var i = 0; i < groupFilterCarIds.Count; i++)
            {
                actions.Add(1);
                possibleActions.Add(ArchiveDbDataComparisonTypes.Equal);
            }

            // With no matching cars, partsCount would be 0 and no query would be produced. A
            // single "-1" criterion keeps one query, so the group restriction still applies
            // instead of disappearing.
            if (!groupFilterCarIds.Any())
            {
                actions.Add(1);
                possibleActions.Add(ArchiveDbDataComparisonTypes.Equal);
                groupFilterCarIds.Add("-1");
            }

            // Rounds up so that a partial last block still gets a query; for example, 41 ids give
            // Ceiling(2.05) = 3 parts.
            var partsCount = (int)Math.Ceiling(groupFilterCarIds.Count / (double)CarIdsPartSize);
            for (var i = 0; i < partsCount; i++)
            {
                var query = new RawQueryOptions();
                var innerActions = new List<int>();
                var innerPossibleActions = new List<ArchiveDbDataComparisonTypes>();
                var innerCriteriaList = new List<object>();
                for (var j = i * CarIdsPartSize; j < (i + 1) * CarIdsPartSize; j++)
                {
                    // Stops the last block at the end of the list instead of reading past it.
                    if (j < groupFilterCarIds.Count)
                    {
                        innerActions.Add(actions[j]);
                        innerPossibleActions.Add(possibleActions[j]);
                        innerCriteriaList.Add(groupFilterCarIds[j]);
                    }
                }
                query.AddComparison(innerActions, innerPossibleActions, innerCriteriaList);
                queryOptionsList.Add(query);
            }
        }

        /// <summary>
        /// Заполнить запрос для указанных зон
        /// </summary>
        private void FillZoneOptions(List<Guid> zoneIds, List<RawQueryOptions> queryOptionsList)
        {
            // One entry per selected zone, with field index 0 and Equal comparison. The zone Guids
            // are boxed so they fit the object criteria list.
            var actions = Enumerable.Repeat(0, zoneIds.Count).ToList();
            var types = Enumerable.Repeat(ArchiveDbDataComparisonTypes.Equal, zoneIds.Count).ToList();
            var criteria = zoneIds.Select(i => (object) i).ToList();
            foreach (var query in queryOptionsList)
            {
                // The same three list objects are passed to every query.
                query.AddComparison(actions, types, criteria);
            }
        }

        /// <summary>
        /// Builds one Equal comparison on field index 16 for each selected direction and adds the
        /// full set to every query. If no direction is selected, the lists passed are empty.
        /// </summary>
        private void AddDirectionOptions(List<RawQueryOptions> queryOptionsList)
        {
            var criteria = new List<object>();
            foreach (var direction in FilterDirections)
            {
                if (direction.IsSelected)
                {
                    criteria.Add(direction.Direction);
                }
            }
            var actions = new List<int>();
            var types = new List<ArchiveDbDataComparisonTypes>();
            foreach (var direction in FilterDirections)
            {
                if (direction.IsSelected)
                {
                    actions.Add(16);
                    types.Add(ArchiveDbDataComparisonTypes.Equal);
                }
            }

            foreach (var query in queryOptionsList)
            {
                query.AddComparison(actions, types, criteria);
            }
        }

        /// <summary>
        /// Очистка списка выбранных фильтров
        /// </summary>
        private void ClearFilters(object o)
        {
            // Clears every selection, sets the plate text to empty, sets both interval bounds to
            // zero (which the setters treat as valid) and turns off both flags. The dates and the
            // selected database are not changed.
            foreach (var forClear in FilterGroups)
            {
                forClear.IsSelected = false;
            }
            foreach (var forClear in ParkingZones)
            {
                forClear.IsSelected = false;
            }
            foreach (var forClear in FilterDirections)
            {
                forClear.IsSelected = false;
            }
            foreach (var forClear in FilterDirections)
            {
                forClear.IsSelected = false;
            }
            FilterPlateString = "";
            MinInterval = TimeSpan.Zero;
            MaxInterval = TimeSpan.Zero;
            OnlyOverdueEntries = false;
            OnlyUnrecognized = false;
        }

        /// <summary>
        /// Async void, so exceptions cannot reach the caller; all of them are caught and logged
        /// here.
        /// </summary>
        private async void InitGroups()
        {
            try
            {
                var carGroups = await _carContext.ClientCache.GetGroupsAsync();
                // Clears the list only after the new groups have loaded, so the old items stay if
                // loading throws. Every rebuilt item starts unselected.
                FilterGroups.Clear();
                foreach (var carGroup in carGroups)
                {
                    var carGroupVm = new CarGroupComboWithCheckBoxesVm(carGroup, false);
                    FilterGroups.Add(carGroupVm);
                }
            }
            catch (CarCommandLicenseException e)
            {
                // A licence failure also sets IsLicenseError, in addition to being logged like any
                // other failure.
                IsLicenseError = true;
                PlateRecognitionCommon.Logger?.LogException(e, "Failed to init groups for ParkingTrafficReport");
            }
            catch (Exception e)
            {
                PlateRecognitionCommon.Logger?.LogException(e, "Failed to init groups for ParkingTrafficReport");
            }
        }
    }
}
