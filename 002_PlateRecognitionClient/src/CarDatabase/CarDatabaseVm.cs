/*
 * Backs a WPF view for browsing, filtering and editing car records held in a
 * PlateDatabaseClientCache. ReloadRecordsAsync pulls records and groups from the cache, wraps each
 * record in a CarDatabaseRecordVm inside _allRecords, builds a group filter list and exposes a
 * default collection view whose filter predicate reads the filter text properties. Searching and
 * clearing only re-run that predicate, while add, save and delete change _allRecords and the cache
 * together and then refresh the view. Editing works on SelectedRecord in place, with a snapshot in
 * _lastSelectedItem for cancelling and _isNewRecord deciding between add and update. Long
 * operations toggle IsLoadingData, and changes to stored data raise CarDatabaseModified.
 */
namespace PlateRecognition.Client.CarDatabase
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Input;
    using Gardalor;
    using Gardalor.GUI;
    using Gardalor.GUI.Reports;
    using Common;
    using PlateRecognition.Common;
    using GUISDK;
    using GUISDK.Controls;
    using GUISDK.Helpers;
    using ImportExport;
    using Localization.Strings.AutoVPRSPlugin;
    using Report;
    using Common = PlateRecognition.Client.Common;

    /// <summary>
    /// Records are not loaded at construction; a caller must await ReloadRecordsAsync before the
    /// grid has data. Commands that change data are gated by _canEdit, while search, export,
    /// reports and cache refresh are always enabled.
    /// </summary>
    internal class CarDatabaseVm : BaseViewModel, IDisposable
    {
        #region Fields

        /// <summary>
        /// Read once from the client rights in the constructor; every CanExecute lambda checks this
        /// field, so a rights change after construction is not picked up.
        /// </summary>
        private readonly bool _canEdit;
        private readonly IPluginClientToolSet _pluginToolSet;

        private readonly Guid _carAnalystId;
        
        /// <summary>
        /// Unfiltered list of every record view model. Records is the default view over this same
        /// list, so adding or removing here and then refreshing Records is how the grid changes. It
        /// is cleared and refilled on each reload.
        /// </summary>
        private readonly List<CarDatabaseRecordVm> _allRecords;
        private readonly PlateDatabaseClientCache _databaseClientCache;

        /// <summary>
        /// True from OpenRecordEditorWithNewRecordAsync until save or close; it makes
        /// SaveRecordAsync insert into _allRecords and call AddRecordAsync instead of
        /// UpdateRecordAsync.
        /// </summary>
        private bool _isNewRecord;
        /// <summary>
        /// When editing an existing record this holds a copy taken before editing, which
        /// CloseRecordEditor writes back; when adding it holds the previously selected item.
        /// </summary>
        private CarDatabaseRecordVm _lastSelectedItem;
        /// <summary>
        /// Non-empty only while PrepareDatabaseToEditingRecord runs.
        /// </summary>
        private string _plateNumberToEdit;

        #endregion

        /// <summary>
        /// The group editor starts loading as soon as the view model is built, and every
        /// GroupsUpdated from it triggers a full record reload.
        /// </summary>
        public CarDatabaseVm(IPluginClientToolSet pluginToolSet, PlateDatabaseClientCache databaseClientCache, Guid pluginId)
        {
            this.SelectedRecordList = new List<CarDatabaseRecordVm>();
            this._pluginToolSet = pluginToolSet;
            this._databaseClientCache = databaseClientCache;

            this.GroupsEditorVm = new CarDatabaseGroupsEditorVm(this._databaseClientCache);
            // Record view models carry group data, so any group change rebuilds all records
            // through OnGroupsUpdated.
            this.GroupsEditorVm.GroupsUpdated += this.OnGroupsUpdated;
            // The loading flag raised here is cleared by the reload that GroupsUpdated starts.
            this.GroupsEditorVm.GroupsUpdating += () => { this.IsLoadingData = true; };
            this.GroupsEditorVm.ShowErrorInfo += s => { this.ShowInfo?.Invoke(s); };
            this.GroupsEditorVm.StartLoadingGroups();

            this._canEdit = pluginToolSet.PluginClientRights.CanAccessEditingAnalystPluginsInClient;
            this.ExportCommand = new RelayCommand(this.ExportRecordsToCsvAsync);
            this.ImportCommand = new RelayCommand(this.ImportRecordsFromCsvAsync, o => this._canEdit);

            this.SearchCommand = new RelayCommand(this.FilterRecordsAsync);
            this.ClearSearchFiltersCommand = new RelayCommand(this.ClearRecordsFiltersAsync);
            this.AddNewRecordCommand = new RelayCommand(this.OpenRecordEditorWithNewRecordAsync, o => this._canEdit);
            this.SaveRecordCommand = new RelayCommand(this.SaveRecordAsync, o => this._canEdit);
            this.EditRecordCommand = new RelayCommand(this.OpenRecordEditor, o => this._canEdit);
            this.DeleteRecordCommand = new RelayCommand(this.DeleteSelectedRecordAsync, o => this._canEdit);
            this.ExitEditModeCommand = new RelayCommand(this.CloseRecordEditor);

            this.OpenGroupsEditorCommand = new RelayCommand(this.OpenGroupsEditor, o => this._canEdit);

            this.OpenReportsCommand = new RelayCommand(this.OpenReports);
            this.UpdateCacheCommand = new RelayCommand(this.UpdateCacheAsync);

            var descriptionsProvider = new PlateDatabaseDescriptionProvider(pluginToolSet, pluginId);

            this.CarDatabases = new ObservableCollection<PlateDatabaseDescription>();
            this.CarDatabases = descriptionsProvider.GetAllDescriptions();
            // Goes through NotifyPropertySet directly instead of the SelectedCarDatabase setter,
            // so CarDatabaseUpdated is not raised for the initial value.
            this.NotifyPropertySet(() => this.SelectedCarDatabase, databaseClientCache.PlateDatabaseDescription);

            this.GroupsFilter = new ComboWithCheckBoxesItems<CarGroupComboWithCheckBoxesVm>();
            this._allRecords = new List<CarDatabaseRecordVm>();
        }

        public event Action CarDatabaseUpdated;
        public event Action CarDatabaseClosed;
        public event Action CarDatabaseModified;
        public event Action<string> ShowInfo;
        /// <summary>
        /// Set by the view; while it is true the double-click command cannot execute, so a
        /// Ctrl-click used for multi-selection does not open the editor.
        /// </summary>
        public bool IsCtrlPressed { get; set; }
        public CarDatabaseRecordVm SelectedRecord
        {
            get => this.NotifyPropertyGet(() => this.SelectedRecord);
            set => this.NotifyPropertySet(() => this.SelectedRecord, value);
        }

        /// <summary>
        /// The list instance is kept for the lifetime of the view model; DeleteSelectedRecordAsync
        /// drains it, and a double-click opens the editor only when it holds exactly one item.
        /// </summary>
        public List<CarDatabaseRecordVm> SelectedRecordList
        {
            get => this.NotifyPropertyGet(() => this.SelectedRecordList);
            private set => this.NotifyPropertySet(() => this.SelectedRecordList, value);
        }

        /// <summary>
        /// Default view over _allRecords with FilterRecords as its predicate; it is null while a
        /// reload rebuilds the data and briefly while RefreshRecordsAsync re-filters.
        /// </summary>
        public ICollectionView Records
        {
            get => this.NotifyPropertyGet(() => this.Records);
            private set => this.NotifyPropertySet(() => this.Records, value);
        }

        public string Description
        {
            get => this.NotifyPropertyGet(() => this.Description);
            private set => this.NotifyPropertySet(() => this.Description, value);
        }

        public bool IsFilteringEnabled
        {
            get => this.NotifyPropertyGet(() => this.IsFilteringEnabled);
            set => this.NotifyPropertySet(() => this.IsFilteringEnabled, value);
        }

        public bool IsInGroupEditingMode
        {
            get => this.NotifyPropertyGet(() => this.IsInGroupEditingMode);
            set => this.NotifyPropertySet(() => this.IsInGroupEditingMode, value);
        }

        public bool IsLoadingViewModels
        {
            get => this.NotifyPropertyGet(() => this.IsLoadingViewModels);
            set => this.NotifyPropertySet(() => this.IsLoadingViewModels, value);
        }

        public bool IsLoadingData
        {
            get => this.NotifyPropertyGet(() => this.IsLoadingData);
            set => this.NotifyPropertySet(() => this.IsLoadingData, value);
        }

        public string LicenseFilter
        {
            get => this.NotifyPropertyGet(() => this.LicenseFilter);
            set => this.NotifyPropertySet(() => this.LicenseFilter, value);
        }

        public string CarModelFilter
        {
            get => this.NotifyPropertyGet(() => this.CarModelFilter);
            set => this.NotifyPropertySet(() => this.CarModelFilter, value);
        }

        public string CarColorFilter
        {
            get => this.NotifyPropertyGet(() => this.CarColorFilter);
            set => this.NotifyPropertySet(() => this.CarColorFilter, value);
        }

        public string FirstNameFilter
        {
            get => this.NotifyPropertyGet(() => this.FirstNameFilter);
            set => this.NotifyPropertySet(() => this.FirstNameFilter, value);
        }

        public ComboWithCheckBoxesItems<CarGroupComboWithCheckBoxesVm> GroupsFilter
        {
            get => this.NotifyPropertyGet(() => this.GroupsFilter);
            set => this.NotifyPropertySet(() => this.GroupsFilter, value);
        }

        public string SecondNameFilter
        {
            get => this.NotifyPropertyGet(() => this.SecondNameFilter);
            set => this.NotifyPropertySet(() => this.SecondNameFilter, value);
        }

        public string ThirdNameFilter
        {
            get => this.NotifyPropertyGet(() => this.ThirdNameFilter);
            set => this.NotifyPropertySet(() => this.ThirdNameFilter, value);
        }

        public bool IsInRecordEditingMode
        {
            get => this.NotifyPropertyGet(() => this.IsInRecordEditingMode);
            set => this.NotifyPropertySet(() => this.IsInRecordEditingMode, value);
        }

        public bool IsLicenseErrorDetected
        {
            get => this.NotifyPropertyGet(() => this.IsLicenseErrorDetected);
            set => this.NotifyPropertySet(() => this.IsLicenseErrorDetected, value);
        }

        public bool IsLoading
        {
            get => this.NotifyPropertyGet(() => this.IsLoading);
            set => this.NotifyPropertySet(() => this.IsLoading, value);
        }

        public bool AreSavingAvailable
        {
            get => this.NotifyPropertyGet(() => this.AreSavingAvailable);
            set => this.NotifyPropertySet(() => this.AreSavingAvailable, value);
        }

        /// <summary>
        /// Storing a new value always raises CarDatabaseUpdated afterwards.
        /// </summary>
        public Common.PlateDatabaseDescription SelectedCarDatabase
        {
            get => this.NotifyPropertyGet(() => this.SelectedCarDatabase);

            set
            {
                this.NotifyPropertySet(() => this.SelectedCarDatabase, value);

                this.CarDatabaseUpdated?.Invoke();
            }
        }

        public IReadOnlyCollection<Common.PlateDatabaseDescription> CarDatabases { get; }

        public CarDatabaseGroupsEditorVm GroupsEditorVm { get; }

        public ICommand ExportCommand { get; }

        public ICommand ImportCommand { get; }

        public ICommand SearchCommand { get; }

        public ICommand ClearSearchFiltersCommand { get; }

        public ICommand AddNewRecordCommand { get; }

        public ICommand OpenGroupsEditorCommand { get; }

        public ICommand SaveRecordCommand { get; }

        public ICommand EditRecordCommand { get; }

        public ICommand DeleteRecordCommand { get; }

        public ICommand ExitEditModeCommand { get; }

        public ICommand OpenReportsCommand { get; }

        public ICommand UpdateCacheCommand { get; }

        /// <summary>
        /// Exceptions are logged and swallowed because async void has no caller to observe them.
        /// </summary>
        public async void RefreshGroups()
        {
            try
            {
                await this.GroupsEditorVm.LoadGroupsAsync();
            }
            catch (Exception ex)
            {
                PlateRecognitionCommon.Logger.LogException(ex, "Failed to refresh group");
            }
        }

        /// <summary>
        /// AreSavingAvailable stays false if the reload fails. A license exception only sets
        /// IsLicenseErrorDetected; any other exception propagates after the finally block clears
        /// IsLoadingData.
        /// </summary>
        public async Task ReloadRecordsAsync()
        {
            try
            {
                this.AreSavingAvailable = false;
                // Passes false because PrepareDataAsync replaces Records anyway, so re-filtering
                // the old view first would be wasted.
                await this.ClearRecordsFiltersAsync(false);

                await this.PrepareDataAsync();
                this.AreSavingAvailable = true;
            }
            catch (CarCommandLicenseException ex)
            {
                PlateRecognitionCommon.Logger.LogException(ex, nameof(CarDatabaseVm));

                this.IsLicenseErrorDetected = true;
            }

            finally
            {
                this.IsLoadingData = false;
            }
        }

        /// <summary>
        /// Builds an unsaved record pre-filled with plateText and makes it SelectedRecord; it joins
        /// _allRecords only when SaveRecordAsync succeeds. The finally block switches to editing
        /// mode even when fetching groups throws, and the exception then reaches the caller.
        /// </summary>
        public async Task OpenRecordEditorWithNewRecordAsync(string plateText)
        {
            this.IsLoadingData = true;

            this._isNewRecord = true;

            try
            {
                var groups = await this._databaseClientCache.GetGroupsAsync();

                var record = new CarRecord
                {
                    LicensePlateNumber = plateText
                };

                this._lastSelectedItem = this.SelectedRecord;
                this.SelectedRecord = new CarDatabaseRecordVm(record, groups, false, true)
                {
                    DoubleClickCommand = new RelayCommand(this.OnCarPlatesGridDoubleClick, o => this._canEdit && !this.IsCtrlPressed)
                };
            }
            finally
            {
                this.IsInRecordEditingMode = true;
                this.Description = CarCatalog.AddRecordToCatalog;
                this.IsLoadingData = false;
            }
        }

        /// <summary>
        /// If no record matches, SelectedRecord ends up null and OpenRecordEditor returns without
        /// entering editing mode.
        /// </summary>
        public void PrepareDatabaseToEditingRecord(string plateNumber)
        {
            this._plateNumberToEdit = plateNumber;

            this.SelectAndEditRecord(this._plateNumberToEdit);
            this.OpenRecordEditor(null);

            this._plateNumberToEdit = string.Empty;
        }

        /// <summary>
        /// Matches plates with all spaces removed but otherwise exactly, including case: "AB 123 C"
        /// finds a record stored as "AB123C" but not "ab123c". With no records loaded the current
        /// selection is left unchanged; otherwise a miss sets SelectedRecord to null.
        /// </summary>
        public void SelectAndEditRecord(string plateText)
        {
            if (!this._allRecords.Any())
            {
                return;
            }

            var trimmedPlate = plateText.Replace(" ", string.Empty);
            var result = this._allRecords.FirstOrDefault(r =>
                r != null &&
                r.LicensePlateNumber.Replace(" ", string.Empty) == trimmedPlate);

            this.SelectedRecord = result;
        }

        /// <summary>
        /// Only drops CarDatabaseModified subscribers; the other events and the group editor
        /// subscriptions remain.
        /// </summary>
        public void Dispose()
        {
            this.CarDatabaseModified = null;
        }

        /// <summary>
        /// Command entry point: a string parameter becomes the initial plate text, and anything
        /// else gives an empty plate.
        /// </summary>
        private async void OpenRecordEditorWithNewRecordAsync(object obj)
        {
            try
            {
                var plateText = obj as string ?? string.Empty;
                await this.OpenRecordEditorWithNewRecordAsync(plateText);
            }
            catch (Exception ex)
            {
                PlateRecognitionCommon.Logger.LogException(ex, "Failed open record editor with new record");
            }
        }

        /// <summary>
        /// CarDatabaseModified is raised in the finally block, so listeners are notified even when
        /// the reload fails.
        /// </summary>
        private async void OnGroupsUpdated()
        {
            try
            {
                await this.ReloadRecordsAsync();
            }
            catch (CarCommandLicenseException ex)
            {
                PlateRecognitionCommon.Logger.LogException(ex, "Failed to update groups");
            }

            finally
            {
                this.CarDatabaseModified?.Invoke();
            }
        }

        /// <summary>
        /// A non-empty string parameter is stripped of spaces and passed as report settings, so the
        /// reports open pre-filtered to that plate; otherwise null settings are passed.
        /// CarDatabaseClosed is raised afterwards so the owner can close this view.
        /// </summary>
        private void OpenReports(object obj)
        {
            var plateNumber = obj as string;
            IPluginReportSettings pluginSettings = null;
            if (!string.IsNullOrEmpty(plateNumber))
            {
                plateNumber = plateNumber.Replace(" ", string.Empty);
                pluginSettings = new CarPluginReportSettings(plateNumber);
            }

            // Fixed identifier of the report opened through the interaction controller.
            var reportShortId = new Guid("B102C212-4E53-3BA0-83A3-E761274BCBA9");
            this._pluginToolSet.InteractionController.OpenReports(reportShortId, pluginSettings);
            this.CarDatabaseClosed?.Invoke();
        }
        /// <summary>
        /// The save dialog runs synchronously; if it returns false the exporter's message, when
        /// present, is shown and nothing is exported. Export exceptions are only logged, with no
        /// message shown.
        /// </summary>
        private async void ExportRecordsToCsvAsync(object obj)
        {
            var exporter = new CarDatabaseExporter(this._databaseClientCache);

            if (!exporter.ShowCsvSaveFileDialogSynchronously())
            {
                if (!string.IsNullOrEmpty(exporter.Msg))
                {
                    this.ShowInfo?.Invoke(exporter.Msg);
                }

                return;
            }

            try
            {
                await exporter.ExportAsync();
                this.ShowInfo?.Invoke(exporter.Msg);
            }
            catch (Exception ex)
            {
                PlateRecognitionCommon.Logger.LogException(ex, "Failed to export csv ");
            }
        }

        /// <summary>
        /// IsLoading covers both the file dialog and the import. After any import attempt,
        /// successful or not, all records are reloaded from the cache so the grid reflects what was
        /// stored.
        /// </summary>
        private async void ImportRecordsFromCsvAsync(object obj)
        {
            this.IsLoading = true;

            var importer = new CarDatabaseImporter(this._databaseClientCache);
            if (!importer.ShowCsvFileImportDialogSynchronously())
            {
                if (!string.IsNullOrEmpty(importer.Msg))
                {
                    this.ShowInfo?.Invoke(importer.Msg);
                }

                this.IsLoading = false;

                return;
            }

            try
            {
                await importer.ImportAsync();
                this.ShowInfo?.Invoke(importer.Msg);
            }
            catch (Exception ex)
            {
                PlateRecognitionCommon.Logger.LogException(ex, "Failed to import csv");
            }

            this.IsLoading = false;

            await this.ReloadRecordsAsync();
        }

        /// <summary>
        /// IsFilteringEnabled becomes true when any text filter is non-empty or any group is
        /// checked. The view's predicate reads the filter properties live, so refreshing it is
        /// enough to apply them.
        /// </summary>
        private async void FilterRecordsAsync(object obj)
        {
            try
            {
                var isAllFiltersNullOrEmpty = string.IsNullOrEmpty(this.LicenseFilter)
                                              && string.IsNullOrEmpty(this.CarModelFilter)
                                              && string.IsNullOrEmpty(this.CarColorFilter)
                                              && string.IsNullOrEmpty(this.FirstNameFilter)
                                              && string.IsNullOrEmpty(this.SecondNameFilter)
                                              && string.IsNullOrEmpty(this.ThirdNameFilter)
                                              && this.GroupsFilter.All(a => !a.IsSelected);

                this.IsFilteringEnabled = !isAllFiltersNullOrEmpty;
                this.IsLoadingData = true;

                await this.RefreshRecordsAsync();
            }
            catch (Exception ex)
            {
                PlateRecognitionCommon.Logger.LogException(ex, "Error while filtering autoplate records");
            }

            this.IsLoadingData = false;
        }

        /// <summary>
        /// Command entry point; it clears the filters and re-filters the view, logging any failure.
        /// </summary>
        private async void ClearRecordsFiltersAsync(object obj)
        {
            try
            {
                await this.ClearRecordsFiltersAsync(true);
            }
            catch (Exception ex)
            {
                PlateRecognitionCommon.Logger.LogException(ex, "Error while clearing autoplates filter");
            }

            this.IsLoadingData = false;
        }

        /// <summary>
        /// Resets every text filter and group checkbox. needRefresh is false when the caller is
        /// about to rebuild Records anyway.
        /// </summary>
        private async Task ClearRecordsFiltersAsync(bool needRefresh)
        {
            this.LicenseFilter = string.Empty;
            this.CarModelFilter = string.Empty;
            this.CarColorFilter = string.Empty;
            this.FirstNameFilter = string.Empty;
            this.SecondNameFilter = string.Empty;
            this.ThirdNameFilter = string.Empty;

            this.IsFilteringEnabled = false;

            foreach (var item in this.GroupsFilter)
            {
                item.IsSelected = false;
            }

            if (!needRefresh)
            {
                return;
            }

            await this.RefreshRecordsAsync();
        }

        /// <summary>
        /// Order matters: the fetch finishes before anything is cleared, Records is set to null
        /// before _allRecords is refilled, and the view is recreated last over the refilled list.
        /// IsLoadingData is left true here and cleared by ReloadRecordsAsync.
        /// </summary>
        private async Task PrepareDataAsync()
        {
            this.IsLoadingViewModels = false;
            this.IsLoadingData = true;

            var records = await this._databaseClientCache.GetRecordsAsync();
            var groups = await this._databaseClientCache.GetGroupsAsync();

            this._allRecords.Clear();
            this.Records = null;
            // The old GroupsFilter is emptied and then replaced by a new instance built from the
            // fresh groups.
            this.GroupsFilter.Clear();

            this.IsLoadingViewModels = true;
            await this.FillAllRecordsAsync(records, groups);
            this.GroupsFilter = await this.GetGroupsFilterAsync(groups);

            this.Records = await this.GetRecordsAsync();
        }

        /// <summary>
        /// Builds the view models on a pool thread; Records was set to null beforehand, so no bound
        /// view observes _allRecords while it is filled.
        /// </summary>
        private async Task FillAllRecordsAsync(List<CarRecord> records, List<CarGroup> groups)
        {
            await Task.Run(() =>
            {
                // Every record gets the same double-click command, which is disabled without edit
                // rights or while Ctrl is held.
                var data = records.Select(carRecord => new CarDatabaseRecordVm(carRecord, groups, false, true)
                {
                    DoubleClickCommand = new RelayCommand(this.OnCarPlatesGridDoubleClick, o => this._canEdit && !this.IsCtrlPressed)
                });
                foreach (var item in data)
                {
                    this._allRecords.Add(item);
                }
            });
        }

        /// <summary>
        /// Every group starts unchecked, with its integer colour converted for display.
        /// </summary>
        private async Task<ComboWithCheckBoxesItems<CarGroupComboWithCheckBoxesVm>> GetGroupsFilterAsync(List<CarGroup> groups)
        {
            var groupsFilter = new ComboWithCheckBoxesItems<CarGroupComboWithCheckBoxesVm>();

            await Task.Run(() =>
            {
                foreach (var g in groups)
                {
                    groupsFilter.Add(new CarGroupComboWithCheckBoxesVm(g, false, Common.BrushColorIntConverterHelper.GetColorFromInt(g.Color)));
                }
            });

            return groupsFilter;
        }

        /// <summary>
        /// The view is obtained for the _allRecords instance, and its Filter is set so each item is
        /// tested by FilterRecords.
        /// </summary>
        private async Task<ICollectionView> GetRecordsAsync()
        {
            ICollectionView recordsCollectionView = null;
            await Task.Run(() =>
            {
                recordsCollectionView = CollectionViewSource.GetDefaultView(this._allRecords);
                recordsCollectionView.Filter = vi => this.FilterRecords((CarDatabaseRecordVm)vi);
            });

            return recordsCollectionView;
        }

        /// <summary>
        /// Each text criterion passes when its filter is empty, otherwise by a case-insensitive
        /// substring match; all criteria must pass. Spaces are removed from the license filter but
        /// not from the plate, so filter "ab 12" becomes "ab12" and matches plate "XAB123". The
        /// group criterion passes when no group is checked or when the record belongs to at least
        /// one checked group.
        /// </summary>
        private bool FilterRecords(CarDatabaseRecordVm vi)
        {
            var isLicenseNullOrEmpty = string.IsNullOrEmpty(this.LicenseFilter) ||
                                       vi.LicensePlateNumber.ToLower().Contains(PlateNumberHelper.RemoveSpaces(this.LicenseFilter.ToLower()));
            var isCarModelNullOrEmpty = string.IsNullOrEmpty(this.CarModelFilter) ||
                                        vi.CarModel.ToLower().Contains(this.CarModelFilter.ToLower());

            var isFirstNameNullOrEmpty = string.IsNullOrEmpty(this.FirstNameFilter) ||
                                         vi.CarOwnerFirstName.ToLower().Contains(this.FirstNameFilter.ToLower());
            var isSecondNameNullOrEmpty = string.IsNullOrEmpty(this.SecondNameFilter) ||
                                          vi.CarOwnerSecondName.ToLower().Contains(this.SecondNameFilter.ToLower());
            var isThirdNameNullOrEmpty = string.IsNullOrEmpty(this.ThirdNameFilter) ||
                                         vi.CarOwnerThirdName.ToLower().Contains(this.ThirdNameFilter.ToLower());

            var isColorNullOrEmpty = string.IsNullOrEmpty(this.CarColorFilter) ||
                                     vi.CarColor.ToLower().Contains(this.CarColorFilter.ToLower());

            var selectedGroupsIds = this.GroupsFilter.Where(a => a.IsSelected)
                                                      .Select(a => a.GroupVm.Id).ToList();
            var isGroupNullOrEqualNotFound = !selectedGroupsIds.Any() ||
                                              vi.GetRecord().Groups.Any(carGroup => selectedGroupsIds.Contains(carGroup.Id));

            return isLicenseNullOrEmpty
                   && isCarModelNullOrEmpty
                   && isFirstNameNullOrEmpty
                   && isSecondNameNullOrEmpty
                   && isThirdNameNullOrEmpty
                   && isColorNullOrEmpty
                   && isGroupNullOrEqualNotFound;
        }

        private void OpenGroupsEditor(object sender)
        {
            this.IsInGroupEditingMode = true;
        }

        /// <summary>
        /// With one selected record the confirmation names its plate; with several it shows the
        /// count. Nothing happens if the selection is empty or the user declines.
        /// </summary>
        private async void DeleteSelectedRecordAsync(object obj)
        {
            string mesage = string.Empty;

            if (this.SelectedRecordList.Count == 0)
            {
                return;
            }

            if (this.SelectedRecordList.Count == 1)
            {
                mesage = string.Format(CarCatalog.SureRemoveCatalog, this.SelectedRecord.LicensePlateNumber);
            }
            else if (this.SelectedRecordList.Count > 1)
            {
                mesage = string.Format(CarCatalog.SureRemoveCatalogAll, this.SelectedRecordList.Count);
            }

            if (!McMessageBox.ConfirmDlg(AncestorHelper.FindActiveWindow(), mesage))
            {
                return;
            }

            this.IsLoadingData = true;
            try
            {
                // Takes records from the front of the selection one at a time, removing each from
                // the cache before the local lists. If a cache removal throws, earlier records
                // stay deleted, the rest remain selected, and the refresh and CarDatabaseModified
                // are skipped.
                while (this.SelectedRecordList.Count > 0)
                {
                    var recordVm = this.SelectedRecordList.First();
                    var record = recordVm.GetRecord();
                    await this._databaseClientCache.RemoveRecordAsync(record);
                    _ = this._allRecords.Remove(recordVm);
                    _ = this.SelectedRecordList.Remove(recordVm);
                }

                await this.RefreshRecordsAsync();
                this.CarDatabaseModified?.Invoke();
            }
            catch (Exception ex)
            {
                PlateRecognitionCommon.Logger.LogException(ex, "Error while deleting autoplate record");
            }
            finally
            {
                this.IsLoadingData = false;
            }
        }

        /// <summary>
        /// Opens the editor only for a single selection, so a double-click during multi-selection
        /// does nothing.
        /// </summary>
        private void OnCarPlatesGridDoubleClick(object obj)
        {
            if (this.SelectedRecordList.Count == 1)
            {
                this.OpenRecordEditor(obj);
            }
        }

        /// <summary>
        /// The editor binds to SelectedRecord itself, so a copy is taken first to let
        /// CloseRecordEditor undo the in-place edits. With nothing selected it does nothing.
        /// </summary>
        private void OpenRecordEditor(object obj)
        {
            if (this.SelectedRecord == null)
            {
                return;
            }

            this._lastSelectedItem = this.SelectedRecord.GetCopy();
            this.Description = CarCatalog.CardEditing;
            this.IsInRecordEditingMode = true;
        }

        /// <summary>
        /// Writes the snapshot values back into SelectedRecord, discarding unsaved edits, then
        /// leaves editing mode and raises CarDatabaseModified.
        /// </summary>
        private void CloseRecordEditor(object obj)
        {
            if (this._lastSelectedItem != null)
            {
                this.SelectedRecord.FillItemFromAnother(this._lastSelectedItem);
            }

            this._isNewRecord = false;
            this._lastSelectedItem = null;
            this.IsInRecordEditingMode = false;
            this.CarDatabaseModified?.Invoke();
        }

        /// <summary>
        /// Exact string comparison, so plates differing only in case or spaces are not treated as
        /// duplicates. Records with the same Id are excluded so an existing record does not match
        /// itself.
        /// </summary>
        private async Task<bool> AreThereTheSameAutoPlatesAsync()
        {
            return await Task.Run(() => this._allRecords.Any(a => a.LicensePlateNumber == this.SelectedRecord.LicensePlateNumber && a.Id != this.SelectedRecord.Id));
        }

        /// <summary>
        /// Detaches Records while re-running the filter and then reassigns it, so bindings receive
        /// a change notification for the same view. When Records is null nothing is refreshed.
        /// IsLoadingData is raised here and left for the caller to clear.
        /// </summary>
        private async Task RefreshRecordsAsync()
        {
            this.IsLoadingData = true;
            if (this.Records != null)
            {
                var col = this.Records;
                this.Records = null;

                await Task.Run(() =>
                {
                    col.Refresh();
                });

                this.Records = col;
            }
        }

        /// <summary>
        /// Editing mode closes before validation, so on a duplicate plate the info message is shown
        /// and the edits remain in SelectedRecord with _isNewRecord unchanged.
        /// </summary>
        private async void SaveRecordAsync(object obj)
        {
            this.IsInRecordEditingMode = false;
            this.IsLoadingData = true;

            if (await this.AreThereTheSameAutoPlatesAsync())
            {
                this.ShowInfo?.Invoke(CarCatalog.ErorrTheSamePlate);
                this.IsLoadingData = false;
                return;
            }

            // Copies the group selections from the view model into the underlying record before it
            // is read for saving.
            this.SelectedRecord.UpdateGroupsInRecord();

            if (this._isNewRecord)
            {
                // A new record is added locally before the cache call and removed again if that
                // call throws.
                this._allRecords.Add(this.SelectedRecord);
            }

            var record = this.SelectedRecord.GetRecord();

            try
            {
                if (this._isNewRecord)
                {
                    await this._databaseClientCache.AddRecordAsync(record);
                }
                else
                {
                    await this._databaseClientCache.UpdateRecordAsync(record);
                }

                this.CarDatabaseModified?.Invoke();
            }
            catch (Exception ex)
            {
                PlateRecognitionCommon.Logger.LogException(ex, nameof(this.SaveRecordAsync));
                if (this._isNewRecord)
                {
                    this._allRecords.Remove(this.SelectedRecord);
                }
            }

            // After adding, the selection is cleared.
            if (this._isNewRecord)
            {
                this.SelectedRecord = null;
            }

            this._isNewRecord = false;
            this._lastSelectedItem = null;
            try
            {
                await this.RefreshRecordsAsync();
            }
            catch (Exception ex)
            {
                PlateRecognitionCommon.Logger.LogException(ex, "Error while refreshing autoplate records while saving record");
            }

            this.IsLoadingData = false;
        }

        /// <summary>
        /// Asks the cache to update itself, then rebuilds every view model from the updated cache.
        /// </summary>
        private async void UpdateCacheAsync(object obj)
        {
            try
            {
                this.IsLoadingData = true;
                await this._databaseClientCache.UpdateCacheAsync();
                await this.ReloadRecordsAsync();
                this.IsLoadingData = false;
            }
            catch (Exception ex)
            {
                PlateRecognitionCommon.Logger.LogException(ex, "29149970-fc91-4814-b827-656a6d54666b, cache update error");
            }
        }
    }
}
