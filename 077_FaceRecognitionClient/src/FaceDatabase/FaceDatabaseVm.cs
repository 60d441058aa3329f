/*
 * Backs the face database window: it loads face records and groups from a shared client cache,
 * wraps each record in a view model, and exposes filtered and sorted lists, selection, editing and
 * group operations to the view through bindable properties and commands. PrepareDataAsync rebuilds
 * everything from the cache into _allRecords, the full set, while Records holds a filtered and
 * sorted copy that RefreshRecordsAsync recomputes from FiltersVm and CurrentSortingType.
 * FaceDatabaseState drives what selection and saving do: a state change saves the record being
 * edited and may clear filters, and choosing another record saves the previous one. Saves,
 * deletions and group changes are written through the cache and mirrored in the local collections,
 * then FaceDatabaseModified is raised. Failed saves and group edits trigger a full reload, which
 * first cancels any load in progress through a shared CancellationTokenSource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Gardalor.GUI;
using FaceRecognition.Client.Common;
using FaceRecognition.Client.Report;
using FaceRecognition.Common;
using FaceRecognition.Commands;
using GUISDK;
using GUISDK.GuiEngine;
using GUISDK.Helpers;
using Localization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;
using System.Collections.ObjectModel;
using Gardalor;
using Gardalor.GUI.Reports;

namespace FaceRecognition.Client.FaceDatabase {
  internal class FaceDatabaseVm : BaseViewModel, IDisposable {
    [InjectableField]
    private readonly IUserInteractiveService _userInteractiveService;

    #region Constants

    /// <summary>
    /// Record cap for the light analyst (see SetMaxRecordsCount); PrepareDataAsync also reuses it
    /// as the batch size when building record view models.
    /// </summary>
    private const int MaxLicenseLight = 500;

    #endregion

    #region Private Fields

    /// <summary>
    /// Upper bound on the number of records; -1 means no cap, which IsNotEnoughLicenses treats as
    /// never reached.
    /// </summary>
    private int _maxRecordsCount;
    /// <summary>
    /// Ids returned by the last photo search in FilterRecordsAsync; FilterRecord consults it only
    /// while a face photo is loaded in the filters.
    /// </summary>
    private HashSet<Guid> _recordIdsFoundByPhoto;

    #endregion
    
    #region Tools
    /// <summary>
    /// Every loaded record view model, unfiltered; Records is a filtered, sorted copy built from
    /// it, so additions and removals must reach both or be followed by a refresh.
    /// </summary>
    private ObservableCollection<FaceDatabaseRecordVm> _allRecords;
    private readonly IPluginClientToolSet _pluginToolSet;
    private readonly IPluginClientRights _pluginClientRights;
    private readonly Guid _faceAnalystId;
    /// <summary>
    /// Set when OpenRecordEditorWithNewRecordAsync creates a record; the next SaveRecordAsync then
    /// only appends the view model to _allRecords and clears the flag, and writing to the cache
    /// waits for a later save that finds changes.
    /// </summary>
    private bool _isNewRecord;
    private readonly FaceDatabaseClientCache _faceDatabaseCache;
    private readonly FaceDatabaseGroupEditorVm _groupEditorVm;
    /// <summary>
    /// Records as last read from the cache, keyed by record id; SaveRecordAsync uses membership
    /// here to choose between adding and updating.
    /// </summary>
    private Dictionary<Guid, FaceRecord> _records;
    /// <summary>
    /// Record id waiting to be selected and opened by SelectAndEditRecord; Guid.Empty means nothing
    /// is pending.
    /// </summary>
    private Guid _recordIdToEdit;
    /// <summary>
    /// Photo waiting to be attached to an existing record; SetPhotoForAddingForSelectedRecord moves
    /// it into FacePhotoToAdd and clears it.
    /// </summary>
    private BitmapFrame _frameToAdding;
    /// <summary>
    /// Token source for the current data load; reload paths cancel it and replace it, so a
    /// PrepareDataAsync still running with the old token stops at its next check.
    /// </summary>
    private CancellationTokenSource _cancellationTokenSource;

    #endregion

    #region Properties and Indexers
    

    public FaceGroupsSelectionPanelVm FaceGroupsSelectionPanelVm {
      get { return NotifyPropertyGet(() => FaceGroupsSelectionPanelVm); }
      set { NotifyPropertySet(() => FaceGroupsSelectionPanelVm, value); }
    }

    public bool IsLicenseErrorDetected {
      get { return NotifyPropertyGet(() => IsLicenseErrorDetected); }
      set { NotifyPropertySet(() => IsLicenseErrorDetected, value); }
    }

    public FaceDatabaseRecordVm SelectedRecord {
      get { return NotifyPropertyGet(() => SelectedRecord); }
      set {
        if (SelectedRecord == value) {
          return;
        }

        // Choosing a record while searching switches to editing; that runs the FaceDatabaseState
        // setter's side effects before this assignment continues.
        if (FaceDatabaseState == FaceDatabaseState.Search && value != null) {
          FaceDatabaseState = FaceDatabaseState.EditingRecord;
        }

        // Outside the two editing states the assignment is dropped and the property keeps its old
        // value.
        if (FaceDatabaseState != FaceDatabaseState.EditingRecord && FaceDatabaseState != FaceDatabaseState.AddingPhotoToExistingRecord) {
          return;
        }

        // Detach the outgoing record's handlers so deletion or duplicate search on it no longer
        // reaches this view model; when a different record is chosen, the outgoing one is saved.
        if (SelectedRecord != null) {
          SelectedRecord.RecordDeleting -= DeleteSelectedRecordAsync;
          SelectedRecord.PhotoDuplicatesFinding -= FindPhotoDuplicatesAsync;
          if (value != null) {
            Invoking.BeginInvokeIfRequired(async () => { // Не надо ждать сохранения записи
              await SaveRecordAsync();
            });
          }
        }

        NotifyPropertySet(() => SelectedRecord, value);

        // A null selection leaves no record to subscribe to.
        if (SelectedRecord == null) {
          return;
        }
        SelectedRecord.RecordDeleting += DeleteSelectedRecordAsync;
        SelectedRecord.PhotoDuplicatesFinding += FindPhotoDuplicatesAsync;
      }
    }

    public bool IsDatabaseAvailableForAdding {
      get { return NotifyPropertyGet(() => IsDatabaseAvailableForAdding); }
      private set { NotifyPropertySet(() => IsDatabaseAvailableForAdding, value); }
    }

    public bool IsCompleteEmbeddingsUpdateAvailable {
      get { return NotifyPropertyGet(() => IsCompleteEmbeddingsUpdateAvailable); }
      private set { NotifyPropertySet(() => IsCompleteEmbeddingsUpdateAvailable, value); }
    }

    public bool CanAccessForEditingDataBase {
      get { return NotifyPropertyGet(() => CanAccessForEditingDataBase); }
      private set { NotifyPropertySet(() => CanAccessForEditingDataBase, value); }
    }

    public ObservableCollection<FaceDatabaseRecordVm> Records {
      get { return NotifyPropertyGet(() => Records); }
      private set { NotifyPropertySet(() => Records, value); }
    }

    public FaceDatabaseState FaceDatabaseState {
      get { return NotifyPropertyGet(() => FaceDatabaseState); }
      set {
        // Repeating the current state is ignored, so it runs no save, filter reset or event.
        if (FaceDatabaseState == value) {
          return;
        }
        Invoking.BeginInvokeIfRequired(async () => { // Отпускаем интерфейс и поиск продолжается в фоне.
          await ClearFilterIfNeededAsync(value);
        });

        // The state is published before the switch because SelectedRecord's setter only accepts
        // values in editing states; group-related states raise GroupOperationModeModeActivated,
        // Search drops the selection, and EditingRecord picks a record if none is selected.
        NotifyPropertySet(() => FaceDatabaseState, value);

        switch (value) {
          case FaceDatabaseState.EditingGroups:
          case FaceDatabaseState.SearchInGroupMode:
          case FaceDatabaseState.GroupExclusionMode:
          case FaceDatabaseState.GroupInclusionMode:
            GroupOperationModeModeActivated?.Invoke();
            break;
          case FaceDatabaseState.Search:
            SelectedRecord = null;
            break;
          case FaceDatabaseState.EditingRecord:
            SelectFirstRecordIfNeeded();
            break;
        }
      }
    }

    public bool AreFiltersApplied {
      get { return NotifyPropertyGet(() => AreFiltersApplied); }
      set { NotifyPropertySet(() => AreFiltersApplied, value); }
    }

    public bool IsFilterResultEmpty {
      get { return NotifyPropertyGet(() => IsFilterResultEmpty); }
      set { NotifyPropertySet(() => IsFilterResultEmpty, value); }
    }

    public BitmapFrame FacePhotoToAdd {
      get { return NotifyPropertyGet(() => FacePhotoToAdd); }
      set { NotifyPropertySet(() => FacePhotoToAdd, value); }
    }

    public bool IsLoadingData {
      get { return NotifyPropertyGet(() => IsLoadingData); }
      set { NotifyPropertySet(() => IsLoadingData, value); }
    }

    public bool IsLoadingViewModels {
      get { return NotifyPropertyGet(() => IsLoadingViewModels); }
      set { NotifyPropertySet(() => IsLoadingViewModels, value); }
    }

    public SortingType CurrentSortingType {
      get { return NotifyPropertyGet(() => CurrentSortingType); }
      set {
        if (CurrentSortingType == value) {
          return;
        }
        NotifyPropertySet(() => CurrentSortingType, value);
        // A changed sort order re-filters and re-sorts Records in the background; the call is not
        // awaited.
        RefreshRecordsAsync();
      }
    }

    public bool NeedSelectSortingType {
      get { return NotifyPropertyGet(() => NeedSelectSortingType); }
      set { NotifyPropertySet(() => NeedSelectSortingType, value); }
    }

    public int RecordsCount {
      get { return NotifyPropertyGet(() => RecordsCount); }
      set {
        NotifyPropertySet(() => RecordsCount, value);
        // Each count change recomputes whether adding is allowed; e.g. for the light analyst's 500
        // cap, 499 records keep adding enabled and 500 disables it, and edit rights are required
        // either way.
        IsDatabaseAvailableForAdding = !IsNotEnoughLicenses() && CanAccessForEditingDataBase;
      }
    }

    public int RecordsWithUnrecognizedFacesCount {
      get { return NotifyPropertyGet(() => RecordsWithUnrecognizedFacesCount); }
      set {
        NotifyPropertySet(() => RecordsWithUnrecognizedFacesCount, value);
        // The unrecognized-faces banner shows whenever the count is nonzero; the add and delete
        // handlers adjust it by one, while reloads and saves overwrite it with the cache's count.
        NeedShowUnrecognizedRecordsInfo = RecordsWithUnrecognizedFacesCount != 0;
      }
    }

    public bool NeedShowUnrecognizedRecordsInfo {
      get { return NotifyPropertyGet(() => NeedShowUnrecognizedRecordsInfo); }
      set { NotifyPropertySet(() => NeedShowUnrecognizedRecordsInfo, value); }
    }

    public int TotalRecordsCount {
      get { return NotifyPropertyGet(() => TotalRecordsCount); }
      set { NotifyPropertySet(() => TotalRecordsCount, value); }
    }

    public bool CanUseReports {
      get { return _pluginClientRights.CanUseReports; }
    }


    public bool NeedToUpdateCompleteIndices {
      get { return NotifyPropertyGet(() => NeedToUpdateCompleteIndices); }
      set { NotifyPropertySet(() => NeedToUpdateCompleteIndices, value); }
    }

    public FaceDatabaseDescription SelectedFaceDatabase {
      get { return NotifyPropertyGet(() => SelectedFaceDatabase); }
      set {
        NotifyPropertySet(() => SelectedFaceDatabase, value);
        // Setting a database raises FaceDatabaseUpdated; the constructor bypasses this setter so
        // construction raises nothing.
        FaceDatabaseUpdated?.Invoke();
      }
    }

    public IReadOnlyCollection<FaceDatabaseDescription> FaceDatabases { get; }


    public int SelectedRecordsCount {
      get { return NotifyPropertyGet(() => SelectedRecordsCount); }
      set {
        NotifyPropertySet(() => SelectedRecordsCount, value);
      }
    }

    public FaceDatabaseFiltersVm FiltersVm {
      get { return NotifyPropertyGet(() => FiltersVm); }
      set { NotifyPropertySet(() => FiltersVm, value); }
    }

    public bool IsCompleteAnalyst {
      // Any analyst id other than the light analyst counts as complete.
      get { return _faceAnalystId != ClientFaceUtils.LightAnalystId; }
    }

    #endregion

    #region EventsDeclaration

    public event Action RecordsLoaded;
    public event Action FaceDatabaseModified;
    public event Action FaceDatabaseClosed;
    public event Action FaceDatabaseUpdated;

    public event Action FaceDatabaseOnSelectedRecordOpened;
    public event Action GroupOperationModeModeActivated;
    public event Action GroupOperationsModeDeactivated;

    #endregion

    public FaceDatabaseGroupEditorVm GroupEditorVm {
      get { return _groupEditorVm; }
    }

    #region RelayCommands
    public ICommand FilterRecordsCommand { get; }
    public ICommand ShowAllRecordsCommand { get; }
    public ICommand AddNewRecordCommand { get; }
    public ICommand SelectSortingRecordsTypeCommand { get; }
    public ICommand OpenGroupsEditorCommand { get; }
    public ICommand GoToGroupOperationsModeCommand { get; }
    public ICommand GoBackToGroupOperationsModeCommand { get; }
    public ICommand SaveRecordCommand { get; }
    public ICommand BuildReportForSelectedRecordCommand { get; }
    public ICommand FindRecordInArchiveCommand { get; }
    public ICommand SelectRecordForUpdateCommand { get; }
    public ICommand UpdateRecordsCommand { get; }
    public ICommand ShowHideSearchPanelCommand { get; }
    public ICommand ShowUnrecognizedRecordsCommand { get; }
    public ICommand CloseUnrecognizedRecordsInfoCommand { get; }
    public ICommand SelectAllRecordsCommand { get; }
    public ICommand UnselectAllRecordsCommand { get; }
    public ICommand DeleteSelectedRecordsCommand { get; }
    public ICommand GoToGroupInclusionModeCommand { get; }
    public ICommand GoToGroupExclusionModeCommand { get; }
    public ICommand IncludeInGroupsCommand { get; }
    public ICommand ExcludeFromGroupsCommand { get; }

    #endregion

    #region Constructors
    /// <summary>
    /// Wires cache and group editor events, builds every command, then sets the initial state and
    /// database; records are loaded later by Initialize or by a completed cache load.
    /// </summary>
    public FaceDatabaseVm(FaceDatabaseClientCache faceDatabaseCache, IPluginClientToolSet pluginToolSet, Guid faceAnalystId, IWindowPresenter windowPresenter) {
      _pluginToolSet = pluginToolSet;
      _faceAnalystId = faceAnalystId;

      _faceDatabaseCache = faceDatabaseCache;
      _faceDatabaseCache.IsCacheLoadingChanged += NotifyCacheLoadingChangedAsync;
      _cancellationTokenSource = new CancellationTokenSource();

      _groupEditorVm = new FaceDatabaseGroupEditorVm(faceDatabaseCache);
      _groupEditorVm.GroupsUpdated += OnGroupsUpdatedAsync;

      _pluginClientRights = _pluginToolSet.PluginClientRights;

      CanAccessForEditingDataBase = _pluginClientRights.CanAccessEditingAnalystPluginsInClient;

      FilterRecordsCommand = new AsyncRelayCommand(FilterRecordsAsync, e => LogManager.LogException(e, "Error while filtering records {44900358-5189-42E8-9C75-21AD8FDB478B}"));
      ShowAllRecordsCommand = new AsyncRelayCommand(ShowAllRecordsAsync, e => LogManager.LogException(e, "Error trying to show all the records. {C83E70E3-9828-408F-8791-17E53DD80071}"));
      // Adding is gated on IsDatabaseAvailableForAdding, which RecordsCount keeps current; saving
      // and opening the group editor need edit rights.
      AddNewRecordCommand = new RelayCommand(AddNewRecord, o => IsDatabaseAvailableForAdding);
      SelectSortingRecordsTypeCommand = new RelayCommand(SelectSortingType);
      SaveRecordCommand = new RelayCommand(SaveRecordAsync, o => CanAccessForEditingDataBase);
      OpenGroupsEditorCommand = new RelayCommand(OpenGroupsEditor, o => CanAccessForEditingDataBase);
      GoToGroupOperationsModeCommand = new RelayCommand(GoToGroupOperationsModeAsync);
      GoBackToGroupOperationsModeCommand = new RelayCommand(GoBackToGroupOperationsModeAsync);
      BuildReportForSelectedRecordCommand = new RelayCommand(BuildReportForSelectedRecord);
      FindRecordInArchiveCommand = new RelayCommand(FindRecordInArchiveAsync);
      SelectRecordForUpdateCommand = new RelayCommand(SelectRecordForUpdate);
      UpdateRecordsCommand = new RelayCommand(UpdateRecords);
      ShowHideSearchPanelCommand = new RelayCommand(ShowHideSearchPanel);
      ShowUnrecognizedRecordsCommand = new RelayCommand(ShowUnrecognizedRecordsAsync);
      CloseUnrecognizedRecordsInfoCommand = new RelayCommand(CloseUnrecognizedRecordsInfo);
      SelectAllRecordsCommand = new RelayCommand(SelectAllRecordsAsync);
      UnselectAllRecordsCommand = new RelayCommand(UnselectAllRecordsAsync);
      GoToGroupExclusionModeCommand = new RelayCommand(o => GoToGroupExclusionModeAsync());
      GoToGroupInclusionModeCommand = new RelayCommand(o => GoToGroupInclusionModeAsync());
      ExcludeFromGroupsCommand = new RelayCommand(o => ExcludeFromGroupsAsync());
      IncludeInGroupsCommand = new RelayCommand(o => IncludeInGroupsAsync());
      DeleteSelectedRecordsCommand = new RelayCommand(DeleteSelectedRecordsAsync);

      IsCompleteEmbeddingsUpdateAvailable = true;
      _allRecords = new ObservableCollection<FaceDatabaseRecordVm>();
      FiltersVm = new FaceDatabaseFiltersVm(faceDatabaseCache, windowPresenter);

      // Sets the starting state through the setter, so its side effects run before any records are
      // loaded.
      FaceDatabaseState = FaceDatabaseState.EditingRecord;

      FaceDatabaseDescriptionProvider provider = new FaceDatabaseDescriptionProvider(pluginToolSet);
      FaceDatabases = new ObservableCollection<FaceDatabaseDescription>();
      FaceDatabases = provider.GetAllDescriptions(_faceAnalystId);
      // Uses NotifyPropertySet directly instead of the SelectedFaceDatabase setter, so
      // FaceDatabaseUpdated is not raised during construction.
      NotifyPropertySet(() => SelectedFaceDatabase, faceDatabaseCache.FaceDatabaseDescription);


      // Must follow the _faceAnalystId assignment, since the cap depends on it.
      SetMaxRecordsCount();
    }
    #endregion

    #region Methods

    /// <summary>
    /// Cache event handler; being async void, any exception from the reload is logged here instead
    /// of escaping to the code that raised the event.
    /// </summary>
    public async void NotifyCacheLoadingChangedAsync(object sender, CacheLoadingChangedEventArgs args) {
      try {
        await OnCacheLoadingAsync(args.IsCacheLoading, args.CacheLoadingCompleted);
      } catch (Exception e) {
        LogManager.LogException(e, "Error booting a cache. {C83E70E3-9828-408F-8791-17E53DD80071}");
      }
    }

    public void Initialize() {
      CurrentSortingType = SortingType.NewRecordsFirst;
      // The sort type is set first so the load below sorts newest first; the load is started but
      // not awaited, so Initialize returns before records arrive.
      PrepareDataAsync(_cancellationTokenSource.Token);
    }

    public async void UpdateRecords(object o) {
      try {
        // On success the reload clears IsLoadingData itself, so the catch only resets it on
        // failure.
        IsLoadingData = true;
        // Сохраняем запись перед переиндексацией базы, если потом что-то подвиснет у нас останутся сохраненные записи
        await SaveRecordAsync();
        // Cancelling stops a PrepareDataAsync already running with the old token at its next
        // check; the new source gives the reload a live token.
        _cancellationTokenSource.Cancel();
        _cancellationTokenSource = new CancellationTokenSource();
        await ReloadRecordsAsync();
      } catch (Exception e) {
        LogManager.LogException(e, "Failed to update records");
        IsLoadingData = false;
      }
    }

    public  async Task ReloadRecordsAsync() {
      // needUpdateCache makes the cache refresh itself before records are read; afterwards all
      // filters are cleared so Records shows the full set.
      await PrepareDataAsync(_cancellationTokenSource.Token, true);
      FaceDatabaseModified?.Invoke();
      await ShowAllRecordsAsync();
    }

    public void PreparePhotoForAddingForSelectedRecord(BitmapFrame frame) {
      // With no records shown there is nothing to attach the photo to, so the user is told and the
      // frame is dropped.
      if (!Records.Any()) {
        _userInteractiveService.ShowInfo(Strings.FaceRecognitionPlugin.Catalog.RecordsAreEmpty);
        return;
      }

      // Stores the frame, then moves it into FacePhotoToAdd and switches to
      // AddingPhotoToExistingRecord so the user can pick the target record.
      _frameToAdding = frame;
      SetPhotoForAddingForSelectedRecord();
    }

    public void PrepareDatabaseToEditingRecord(Guid recordId){
      _recordIdToEdit = recordId;
      SelectAndEditRecord();
    }

    /// <summary>
    /// Creates an unsaved record view model, optionally seeded with a photo, and makes it the
    /// selection; a Guid.Empty faceId gets a fresh id, and nothing is created once the light
    /// analyst's cap is reached.
    /// </summary>
    public async void OpenRecordEditorWithNewRecordAsync(Guid faceId, BitmapFrame frame) {
      if (IsNotEnoughLicenses()) {
        _userInteractiveService.ShowError(Strings.FaceRecognitionPlugin.LicenseCountExceed);
        return;
      }

      IsLoadingData = true;
      try {
        List<FaceGroup> groups = await _faceDatabaseCache.GetGroupsAsync();
        FaceRecord faceRecord = new FaceRecord {
          Id = faceId == Guid.Empty ? Guid.NewGuid() : faceId
        };

        // Assigning SelectedRecord saves the previously selected record first when the current
        // state allows the change.
        SelectedRecord = new FaceDatabaseRecordVm(_faceDatabaseCache, faceRecord, groups, SaveRecordCommand, IsDatabaseAvailableForAdding) {
          OpenGroupsEditorCommand = new RelayCommand(OpenGroupsEditor)
        };

        SelectedRecord.SelectedRecordChanged += OnSelectedRecordChangedAsync;

        // Unrecognized-face counters are wired only when a photo is supplied.
        if (frame != null) {
          SelectedRecord.AddFacePhotoFromFrame(frame);
          SelectedRecord.UnrecognizedPhotoAdding += UnrecognizedFacesAdded;
          SelectedRecord.UnrecognizedPhotoDeleting += UnrecognizedFacesDeleted;
        }
      } catch (FaceCommandLicenseException e) {
        LogManager.LogException(e, "FaceDatabaseVm");
        IsLicenseErrorDetected = true;
      } finally {
        // The finally block marks the record new, returns to editing and calls SaveRecordAsync,
        // which appends the selected view model to _allRecords and clears _isNewRecord; this also
        // runs after a license error.
        _isNewRecord = true;
        FaceDatabaseState = FaceDatabaseState.EditingRecord;
        IsLoadingData = false;
        await SaveRecordAsync();
      }
    }


    /// <summary>
    /// Detaches from the selected record, drops FaceDatabaseModified subscribers and disposes every
    /// loaded record view model.
    /// </summary>
    public void Dispose() {
      if (SelectedRecord != null) {
        SelectedRecord.PhotoDuplicatesFinding -= FindPhotoDuplicatesAsync;
      }

      FaceDatabaseModified = null;
      DisposeRecords();
    }

    public void SelectFirstRecordIfNeeded() {
      // Auto-selects the first shown record only when nothing is selected, the last filter did not
      // come back empty and Records exists; the face selector's photo state is then aligned with
      // the selected photo.
      if (SelectedRecord != null || IsFilterResultEmpty || Records == null) return;
      SelectedRecord = Records.FirstOrDefault();

      if (SelectedRecord != null && SelectedRecord.SelectedItem != null) {
        SelectedRecord.FaceSelectorVm.PhotoState = SelectedRecord.SelectedItem.PhotoState;
      }
    }

    public async Task FilterRecordsAsync() {
      // With a face photo loaded, its search index is matched against the cache first and the
      // resulting ids feed FilterRecord; the refresh is started without awaiting, so
      // AreFiltersApplied is updated before Records changes.
      if (FiltersVm.IsFacePhotoLoaded) {
        List<FaceCompressedIndex> similarIndices = new List<byte[]> { FiltersVm.SearchIndex }.Select(i => new FaceCompressedIndex(i, 1)).ToList();
        _recordIdsFoundByPhoto = await _faceDatabaseCache.FindSimilarRecordsAsync(similarIndices, FiltersVm.UnknownFaceThreshold);
      }

      RefreshRecordsAsync();
      AreFiltersApplied = FiltersVm.AreFiltersApplied;
    }

    public async Task CloseGroupsEditorAsync() {
      // Groups are saved before leaving the editor; the view returns to search if filters are
      // active, otherwise to editing.
      await GroupEditorVm.SaveGroupAsync();
      FaceDatabaseState = AreFiltersApplied ? FaceDatabaseState.Search : FaceDatabaseState.EditingRecord;
    }

    public async Task CloseGroupOperationsModeAsync() {
      // Clears every checkbox across all loaded records before returning to editing.
      await ChangeSelectedRecordsAsync(isSelected: false);
      FaceDatabaseState = FaceDatabaseState.EditingRecord;
    }
    #endregion

    #region PrivateMethods

    private async void ShowUnrecognizedRecordsAsync(object obj) {
      try {
        // Turns on the unrecognized filter, applies it and switches to search mode.
        FiltersVm.IsUnrecognizedFilterApplied = true;
        await FilterRecordsAsync();
        FaceDatabaseState = FaceDatabaseState.Search;
      } catch (Exception e) {
        LogManager.LogException(e, "Error while showing unrecognized records {764F0808-286A-494D-B608-D63CB50C7F0F}");
      }
    }

    private void CloseUnrecognizedRecordsInfo(object obj) {
      NeedShowUnrecognizedRecordsInfo = false;
    }

    private async void SelectAllRecordsAsync(object obj) {
      try {
        await ChangeSelectedRecordsAsync(isSelected: true);
      } catch (Exception e) {
        LogManager.LogException(e, "Error while selecting records {2D06DF3F-B233-4A66-A7B6-BE26593DA561}");
      }
    }

    private async void UnselectAllRecordsAsync(object obj = null) {
      try {
        await ChangeSelectedRecordsAsync(isSelected: false);
      } catch (Exception e) {
        LogManager.LogException(e, "Error while unselecting records {4A24D04A-5A8E-4767-AB33-F8708515426C}");
      }
    }

    private async Task ChangeSelectedRecordsAsync(bool isSelected) {
      // Sets IsSelected on every loaded record, not only the shown ones, on a thread-pool thread,
      // then recounts so SelectedRecordsCount matches.
      await Task.Run(() => {
        foreach (FaceDatabaseRecordVm record in _allRecords) {
          record.IsSelected = isSelected;
        }
      });
      await CountSelectedRecordsAsync();
    }

    private async void OnGroupsUpdatedAsync() {
      try {
        // After group edits the record list is rebuilt from an updated cache, cancelling any load
        // in progress first.
        _cancellationTokenSource.Cancel();
        _cancellationTokenSource = new CancellationTokenSource();
        await ReloadRecordsAsync();
        FaceDatabaseModified?.Invoke();
      } catch (Exception e) {
        LogManager.LogException(e, "Error updating list list. {C83E70E3-9828-408F-8791-17E53DD80071}");
      }
    }

    private async Task ClearFilterIfNeededAsync(FaceDatabaseState newFaceDatabaseState) {
      // Saves the record being edited, then, only if filters are applied, decides from the current
      // and target state whether to drop them; e.g. while FaceDatabaseState reads
      // AddingPhotoToExistingRecord, a move to EditingRecord shows all records again, whereas from
      // Search the filtered list is kept.
      if (FaceDatabaseState == FaceDatabaseState.EditingRecord) {
        await SaveRecordAsync();
      }
      if (!AreFiltersApplied) {
        return;
      }
      bool needShowAllRecords = false;
      switch (newFaceDatabaseState) {
        case FaceDatabaseState.EditingRecord: {
          needShowAllRecords = (FaceDatabaseState == FaceDatabaseState.SearchInGroupMode || FaceDatabaseState == FaceDatabaseState.AddingPhotoToExistingRecord);
          break;
        }
        case FaceDatabaseState.SearchInGroupMode: {
          needShowAllRecords = FaceDatabaseState != FaceDatabaseState.GroupExclusionMode
                            || !(FaceDatabaseState == FaceDatabaseState.GroupInclusionMode);
          break;
        }
      }
      if (needShowAllRecords) {
        await ShowAllRecordsAsync();
      }
    }

    private void SetPhotoForAddingForSelectedRecord() {
      // No-op when no frame is pending; otherwise the frame moves into FacePhotoToAdd and the
      // pending field is cleared so it is used once.
      if (_frameToAdding == null) {
        return;
      }

      FacePhotoToAdd = _frameToAdding;
      FaceDatabaseState = FaceDatabaseState.AddingPhotoToExistingRecord;
      _frameToAdding = null;
    }

    private void SelectAndEditRecord() {
      // Returns early, keeping the pending id, when no id is pending or nothing is loaded;
      // otherwise assigns the matching record (or null if none matches) to SelectedRecord, opens
      // the editor and clears the pending id.
      if (_recordIdToEdit == Guid.Empty) {
        return;
      }

      if (!_allRecords.Any()) {
        return;
      }

      SelectedRecord = _allRecords.FirstOrDefault(a => a != null && a.Id == _recordIdToEdit);

      OpenRecordEditor();
      _recordIdToEdit = Guid.Empty;
    }

    private async Task OnCacheLoadingAsync(bool isLoadingCache, bool cacheLoadingCompleted) {
      // Mirrors the cache's loading flag; a completed load triggers a full reload including a
      // cache update.
      IsLoadingData = isLoadingCache;

      if (cacheLoadingCompleted) {
        await ReloadRecordsAsync();
      }
    }

    private Task DisposeRecordsAsync() {
      // Runs the disposal loop on a thread-pool thread so PrepareDataAsync can await it.
      return Task.Run(() => {
        DisposeRecords();
      });
    }

    private void DisposeRecords() {
      // Unsubscribes this view model's handlers from each record before disposing it, so disposed
      // records no longer call back here.
      foreach (FaceDatabaseRecordVm faceDatabaseRecordVm in _allRecords) {
        faceDatabaseRecordVm.SelectedRecordChanged -= OnSelectedRecordChangedAsync;
        faceDatabaseRecordVm.GroupsAttachStatusChanged -= OnGroupsAttachStatusChanged;
        faceDatabaseRecordVm.UnrecognizedPhotoAdding -= UnrecognizedFacesAdded;
        faceDatabaseRecordVm.UnrecognizedPhotoDeleting -= UnrecognizedFacesDeleted;
        faceDatabaseRecordVm.Dispose();
      }
    }

    private void SetMaxRecordsCount() {
      // Only the light analyst is capped (500 records); every other analyst gets -1, meaning no
      // cap.
      if (_faceAnalystId == ClientFaceUtils.LightAnalystId) {
        _maxRecordsCount = MaxLicenseLight;
      } else {
        _maxRecordsCount = -1;
      }
    }

    private bool IsNotEnoughLicenses() {
      // Both conditions must hold: with _maxRecordsCount at -1 this is always false, and with 500
      // it turns true once RecordsCount reaches 500.
      return RecordsCount >= _maxRecordsCount && _maxRecordsCount > 0;
    }

    private void BuildReportForSelectedRecord(object obj) {
      // A non-Guid parameter yields Guid.Empty in the report settings.
      Guid? recordId = obj as Guid?;
      FacePluginReportSettings reportSettings = new FacePluginReportSettings(recordId ?? Guid.Empty);
      _pluginToolSet.InteractionController.OpenReports(_faceAnalystId, reportSettings);
      //на время обработки отчета окно предыдущей вкладки закрываем
      FaceDatabaseClosed?.Invoke();
    }

    private void FindRecordInArchiveAsync(object obj) {
      // Same report opening as above, with errors logged and cancellation ignored; the finally
      // block closes the database window even when opening fails.
      try {
        Guid? recordId = obj as Guid?;
        FacePluginReportSettings reportSettings = new FacePluginReportSettings(recordId ?? Guid.Empty);
        _pluginToolSet.InteractionController.OpenReports(_faceAnalystId, reportSettings);
      } catch (OperationCanceledException) {
        // Empty
      } catch (Exception e) {
        LogManager.LogException(e, "FaceDatabaseVm {23100154-F703-46AE-A1DF-33666D4BB377}");
      } finally {
        //закрыть окно базы идентификации
        FaceDatabaseClosed?.Invoke();
      }
    }

    private async Task ShowAllRecordsAsync() {
      // Resets every filter and re-runs filtering so Records shows all loaded records in the
      // current sort order.
      ClearRecordsFilters();
      await FilterRecordsAsync();
    }

    private void ClearRecordsFilters() {
      // Clears both the filter inputs and the flags derived from the last result.
      FiltersVm.ClearFilters();
      IsFilterResultEmpty = false;
      AreFiltersApplied = false;
    }

    private void SelectSortingType(object obj) {
      // Only asks the view to offer the sort choice; the choice itself arrives through
      // CurrentSortingType.
      NeedSelectSortingType = true;
    }

    /// <summary>
    /// Rebuilds all record view models from the cache: clears the selection, disposes old view
    /// models, optionally refreshes the cache, reads records and groups, refreshes groups and
    /// filters, builds view models in batches on a long-running task, then publishes a sorted
    /// Records. Cancellation ends quietly, and the finally block always reselects, clears loading
    /// flags and raises RecordsLoaded.
    /// </summary>
    private async Task PrepareDataAsync(CancellationToken cancellationToken, bool needUpdateCache = false) {
      List<FaceRecord> recordValues;
      List<FaceGroup> groups;
      List<FaceDatabaseRecordVm> recordVms;
      int recordsWithUnrecognizedFacesCount;

      try {
        IsLoadingViewModels = false;
        IsLoadingData = true;

        // Detaches and clears the selection through NotifyPropertySet, bypassing the setter so the
        // outgoing record is not saved and no state rule applies.
        if (SelectedRecord != null) {
          SelectedRecord.RecordDeleting -= DeleteSelectedRecordAsync;
          SelectedRecord.PhotoDuplicatesFinding -= FindPhotoDuplicatesAsync;
          NotifyPropertySet(() => SelectedRecord, (FaceDatabaseRecordVm)null);
        }
        // Old view models are disposed before both collections are replaced with empty ones, so
        // the view shows nothing while loading.
        await DisposeRecordsAsync();
        _allRecords = new ObservableCollection<FaceDatabaseRecordVm>();
        Records = _allRecords;

        if (needUpdateCache) {
          await _faceDatabaseCache.UpdateCacheAsync();
        }

        _records = await _faceDatabaseCache.GetRecordsAsync();
        // Early returns on cancellation still pass through the finally block.
        if (cancellationToken.IsCancellationRequested) {
          return;
        }
        groups = await _faceDatabaseCache.GetGroupsAsync();
        if (cancellationToken.IsCancellationRequested) {
          return;
        }

        FaceGroupsSelectionPanelVm = new FaceGroupsSelectionPanelVm(groups);

        //обновляем данные о группах
        await _groupEditorVm.UpdateGroupsListAsync();
        FiltersVm.GroupsFilter.Clear();
        // RecordsCount restarts at zero and grows during batching, updating
        // IsDatabaseAvailableForAdding as it goes.
        RecordsCount = 0;
        recordValues = _records.Values.ToList();
        TotalRecordsCount = recordValues.Count;
        NeedToUpdateCompleteIndices = await _faceDatabaseCache.NeedUpdateIndices();

        // A cancellation here throws and is swallowed by the OperationCanceledException handler
        // below.
        cancellationToken.ThrowIfCancellationRequested();

        FiltersVm.UpdateGroups(groups);

        recordVms = new List<FaceDatabaseRecordVm>();

        IsLoadingViewModels = true;

        await Task.Factory.StartNew(() => {
          // Builds view models in batches of MaxLicenseLight, checking the token before each
          // batch; e.g. 1,200 records give recordsPartCount 2, parts 0 and 1 take 500 each and the
          // last part takes 1,200 % 500 = 200, while exactly 1,000 records leave the last part
          // empty.
          int recordsPartCount = _records.Count / MaxLicenseLight;
          for (int partIndex = 0; partIndex <= recordsPartCount; partIndex++) {
            cancellationToken.ThrowIfCancellationRequested();

            int currentPartSection = MaxLicenseLight;
            if (partIndex == recordsPartCount) {
              currentPartSection = _records.Count % MaxLicenseLight;
            }

            // Each batch covers indices from partIndex * 500 up to but not including rightBorder,
            // indexing recordValues, which holds the dictionary's values in order.
            int rightBorder = partIndex * MaxLicenseLight + currentPartSection;
            for (int i = partIndex * MaxLicenseLight; i < rightBorder; i++) {

              FaceRecord faceRecord = recordValues[i];

              // All view models share the same groups list and save command;
              // IsDatabaseAvailableForAdding is read as it stands after the previous batch's count
              // update.
              FaceDatabaseRecordVm faceDatabaseRecordVm = new FaceDatabaseRecordVm(_faceDatabaseCache, faceRecord, groups, SaveRecordCommand, IsDatabaseAvailableForAdding) {
                OpenGroupsEditorCommand = new RelayCommand(OpenGroupsEditor)
              };
              faceDatabaseRecordVm.SelectedRecordChanged += OnSelectedRecordChangedAsync;
              faceDatabaseRecordVm.GroupsAttachStatusChanged += OnGroupsAttachStatusChanged;
              faceDatabaseRecordVm.UnrecognizedPhotoAdding += UnrecognizedFacesAdded;
              faceDatabaseRecordVm.UnrecognizedPhotoDeleting += UnrecognizedFacesDeleted;
              recordVms.Add(faceDatabaseRecordVm);
            }
            //Костыль, для ленивой подгрузки записей и отображения их в таблице
            RecordsCount = recordVms.Count;
          }
        }, cancellationToken, TaskCreationOptions.LongRunning, TaskScheduler.Default);

        // The unsorted list becomes the full set; Records gets a separate copy sorted by the
        // current sort type.
        _allRecords = new ObservableCollection<FaceDatabaseRecordVm>(recordVms);

        RecordsCount = _allRecords.Count;

        List<FaceDatabaseRecordVm> sortedCollection = SortRecords(_allRecords, CurrentSortingType);
        Records = new ObservableCollection<FaceDatabaseRecordVm>(sortedCollection);

        recordsWithUnrecognizedFacesCount = await _faceDatabaseCache.CountRecordsWithUnrecognizableFaces();
        // The count is assigned through InvokeIfRequired so the banner updates on the UI thread.
        Invoking.InvokeIfRequired(() => RecordsWithUnrecognizedFacesCount = recordsWithUnrecognizedFacesCount);

      } catch (FaceCommandLicenseException e) {
        LogManager.LogException(e, "FaceDatabaseVm {5F42967D-B84D-4E65-A751-D4B66DC7BF3E}");
        // A license error flags the view instead of surfacing the exception.
        IsLicenseErrorDetected = true;
      } catch (OperationCanceledException) {
        //empty
      } catch (Exception ex) {
        LogManager.LogException(ex, "FaceDatabaseVm {3F3C0603-B7DC-4FE2-8ED7-A6EB49197945}");
      } finally {
        // Runs on every outcome, including cancellation, so loading indicators are always cleared
        // and listeners always hear RecordsLoaded.
        SelectFirstRecordIfNeeded();
        IsLoadingData = false;
        IsLoadingViewModels = false;
        RecordsLoaded?.Invoke();
      }
    }

    private void OnGroupsAttachStatusChanged(GroupsAttachEventArgs eventArgs) {
      // Forwards group attach changes so the group editor's face counters stay in step.
      _groupEditorVm.UpdateGroupsFacesCounter(eventArgs);
    }

    private void UnrecognizedFacesAdded() {
      // The counter moves by one per event; a reload or save replaces it with the cache's count.
      RecordsWithUnrecognizedFacesCount++;
    }

    private void UnrecognizedFacesDeleted() {
      RecordsWithUnrecognizedFacesCount--;
    }

    /// <summary>
    /// Recomputes Records from _allRecords: filters on a thread-pool thread with the current filter
    /// values, sorts, then replaces Records with a new collection; errors are logged and
    /// IsLoadingData is cleared in every case.
    /// </summary>
    private async void RefreshRecordsAsync() {
      try {
        NeedSelectSortingType = false;
        IsLoadingData = true;
        // The group ids are read once here; the other filter values are read inside the lambda for
        // each record.
        List<Guid> selectedGroupsIds = FiltersVm.SelectedGroupsIds;
        List<FaceDatabaseRecordVm> sortedCollection = new List<FaceDatabaseRecordVm>();

        await Task.Run(() => {
          IEnumerable<FaceDatabaseRecordVm> filteredCollection = _allRecords.Where(r => FilterRecord(r, selectedGroupsIds, FiltersVm.FullNameFilter,
                  FiltersVm.AdditionalInfoFilter, FiltersVm.IsUnrecognizedFilterApplied));

          sortedCollection = SortRecords(filteredCollection, CurrentSortingType);
        });
        
        Records = new ObservableCollection<FaceDatabaseRecordVm>(sortedCollection);
         
      } catch (Exception e) {
        LogManager.LogException(e, "Error while filter or sorting record {0DDEABA8-A0E6-4212-9894-32E25603E4A6}");
      } finally {
        IsLoadingData = false;
      }
    }

    private List<FaceDatabaseRecordVm> SortRecords(IEnumerable<FaceDatabaseRecordVm> filteredCollection, SortingType currentSortingType) {
      // NewRecordsFirst and OldRecordsFirst order by local creation time, the alphabet options by
      // full name; an unrecognized sort type yields an empty list.
      switch (currentSortingType) {
        case SortingType.NewRecordsFirst:
          return filteredCollection.OrderByDescending(i => i.CreationTimeLocal).ToList();
        case SortingType.OldRecordsFirst:
          return filteredCollection.OrderBy(i => i.CreationTimeLocal).ToList();
        case SortingType.FromBeginningAlphabet:
          return filteredCollection.OrderBy(i => i.UserFullName).ToList();
        case SortingType.FromEndAlphabet:
          return filteredCollection.OrderByDescending(i => i.UserFullName).ToList();
      }

      return new List<FaceDatabaseRecordVm>();
    }

    private bool FilterRecord(FaceDatabaseRecordVm faceDatabaseRecordVm, ICollection<Guid> selectedGroupsIds, string fullNameFilter, string additionalInfoFilter, bool unrecognizedFilter) {
      // A non-empty name filter requires every entry of FullNameFilters to occur in the first
      // name, second name or patronymic; selected groups then require membership in at least one.
      // After that the first active filter among photo, additional info and unrecognized decides
      // alone, and if none is active the selected-records filter applies.
      if (!string.IsNullOrEmpty(fullNameFilter) && FiltersVm.FullNameFilters.Any(filter => !ContainsInFilters(filter, faceDatabaseRecordVm))) {
        return false;
      }

      if (selectedGroupsIds.Any()) {
        if (selectedGroupsIds.Count != 0
          && !faceDatabaseRecordVm.GetRecord().Groups.Any(faceGroup => selectedGroupsIds.Contains(faceGroup.Id))) {
          return false;
        }
      }

      if (FiltersVm.IsFacePhotoLoaded) {
        // Photo search matches by record id against the ids found by the last FilterRecordsAsync.
        return _recordIdsFoundByPhoto.Any(f => f == faceDatabaseRecordVm.Id);
      }

      if (!string.IsNullOrEmpty(additionalInfoFilter)) {
        return faceDatabaseRecordVm.AdditionalInfo.ContainsInvariantIgnoreCase(additionalInfoFilter);
      }

      if (unrecognizedFilter) {
        // Blocks on the cache query for each record; this runs on the thread-pool thread started
        // by RefreshRecordsAsync.
        return !_faceDatabaseCache.IsAllFacesRecognizable(faceDatabaseRecordVm.Id).Result;
      }

      // With the selected-records filter off every remaining record passes; with it on only
      // checked records do.
      return !FiltersVm.IsSelectedRecordsFilterEnabled || faceDatabaseRecordVm.IsSelected;
    }

    private bool ContainsInFilters(string filter, FaceDatabaseRecordVm faceDatabaseRecordVm) {
      // Case-insensitive substring match against any of the three name parts; e.g. the filter
      // "ann" matches a first name "Anna".
      bool containsInName = faceDatabaseRecordVm.FirstName.ContainsInvariantIgnoreCase(filter);
      bool containsInSecondName = faceDatabaseRecordVm.SecondName.ContainsInvariantIgnoreCase(filter);
      bool containsInPatronymic = faceDatabaseRecordVm.Patronymic.ContainsInvariantIgnoreCase(filter);

      return containsInName || containsInSecondName || containsInPatronymic;
    }

    private async void AddNewRecord(object obj) {
      try {
        // Returns to editing with all records shown, asks for a photo file and, when one is given,
        // starts creating a new record from it without awaiting.
        FaceDatabaseState = FaceDatabaseState.EditingRecord;
        await ShowAllRecordsAsync();

        BitmapFrame frame = BitmapImageUtils.TryGetPhotoFromFile(true);
        if (frame == null) {
          return;
        }

        OpenRecordEditorWithNewRecordAsync(Guid.Empty, frame);
        RecordsCount = _allRecords.Count;
      } catch (Exception e) {
        LogManager.LogException(e, "Error when creating a new entry. {BD3C0BBA-DCEA-48F6-B474-64C973CA47D0}");
      }
    }

    private void OpenGroupsEditor(object sender) {
      FaceDatabaseState = FaceDatabaseState.EditingGroups;
    }

    private void GoToGroupOperationsModeAsync(object o) {
      FaceDatabaseState = FaceDatabaseState.SearchInGroupMode;
    }

    private async void GoBackToGroupOperationsModeAsync(object o) {
      try {
        FaceDatabaseState = FaceDatabaseState.SearchInGroupMode;
      } catch (Exception e) {
        LogManager.LogException(e, "Error return to group operations mode. {C83E70E3-9828-408F-8791-17E53DD80071}");
      }
    }

    private async void DeleteSelectedRecordAsync() {
      // Raised by the selected record view model. After confirmation the record leaves _allRecords
      // and _records, is deleted in the cache, then leaves Records; finally a neighbouring record
      // is selected by the position taken before removal.
      string confirmSentence = string.Format(Strings.FaceRecognitionPlugin.Catalog.SureRemoveRecord, SelectedRecord.UserFullName);
      bool isOk = _userInteractiveService.GetUserConfirmation(confirmSentence);
      if (!isOk) {
        return;
      }

      int selectedRecordIndex = 0;
      try {
        IsLoadingData = true;

        FaceRecord faceRecord = SelectedRecord.GetRecord();

        FaceDatabaseRecordVm recordToRemove = SelectedRecord;
        // The index is taken in _allRecords, where it is used again after deletion.
        selectedRecordIndex = Math.Max(0, _allRecords.IndexOf(recordToRemove));

        _allRecords.Remove(recordToRemove);
        _records.Remove(faceRecord.Id);

        await _faceDatabaseCache.RemoveRecordsAsync(new List<Guid> { faceRecord.Id });
        Records.Remove(recordToRemove);

        RecordsCount = _allRecords.Count;
        FaceDatabaseModified?.Invoke();
        int recordsWithUnrecognizedFacesCount = await _faceDatabaseCache.CountRecordsWithUnrecognizableFaces();
        Invoking.InvokeIfRequired(() => RecordsWithUnrecognizedFacesCount = recordsWithUnrecognizedFacesCount);
      } finally {
        IsLoadingData = false;
        SelectPreviousRecordIfPossible(selectedRecordIndex);
      }
    }

    private async void DeleteSelectedRecordsAsync(object obj) {
      // Deletes every checked record across all loaded records, not only the shown ones, after a
      // confirmation quoting SelectedRecordsCount; the cache delete runs first and the local
      // collections are trimmed only after it returns.
      List<FaceDatabaseRecordVm> selectedRecords = _allRecords.Where(a => a.IsSelected).ToList();
      if (!selectedRecords.Any()) {
        return;
      }

      bool needDeleteRecords = _userInteractiveService.GetUserConfirmation(string.Format(Strings.FaceRecognitionPlugin.Catalog.DeleteSelectedRecordsMessage, SelectedRecordsCount));
      if (!needDeleteRecords) {
        return;
      }

      try {
        IsLoadingData = true;
        List<Guid> selectedRecordsIds = selectedRecords.Select(a => a.Id).ToList();
        await _faceDatabaseCache.RemoveRecordsAsync(selectedRecordsIds);

        foreach (FaceDatabaseRecordVm selectedRecord in selectedRecords) {
          FaceRecord faceRecord = selectedRecord.GetRecord();

          _allRecords.Remove(selectedRecord);
          _records.Remove(faceRecord.Id);
        }

        FaceDatabaseModified?.Invoke();

        RecordsWithUnrecognizedFacesCount = await _faceDatabaseCache.CountRecordsWithUnrecognizableFaces();
        RecordsCount = _allRecords.Count;
        // Group operations end when no records remain.
        if (RecordsCount == 0) {
          GroupOperationsModeDeactivated?.Invoke();
        }
        // Recounts the checkboxes and rebuilds Records from the trimmed _allRecords with filters
        // cleared.
        await CountSelectedRecordsAsync();
        await ShowAllRecordsAsync();
      } finally {
        IsLoadingData = false;
      }
    }

    private void SelectPreviousRecordIfPossible(int index) {
      // The index is the deleted record's old position; e.g. deleting position 2 of 5 leaves 4 and
      // selects the record now at 2, its former successor, deleting position 4 of 5 selects
      // position 3, the new last one, and an empty list clears the selection.
      int records = _allRecords.Count;
      if (records == 0) {
        SelectedRecord = null;
        return;
      }
      if (index < records) {
        SelectedRecord = _allRecords[index];
        return;
      }
      SelectedRecord = _allRecords[index - 1];
    }

    private void OpenRecordEditor() {
      // Always returns to editing; the opened event fires only when a record is selected.
      FaceDatabaseState = FaceDatabaseState.EditingRecord;

      if (SelectedRecord == null) {
        return;
      }

      FaceDatabaseOnSelectedRecordOpened?.Invoke();
    }

    private async void SaveRecordAsync(object obj) {
      try {
        // Command wrapper: exceptions are caught and logged because this method is async void.
        await SaveRecordAsync();
      } catch  {
        LogManager.LogError("Error while saving record");
      }
    }

    private async Task SaveRecordAsync() {
      // A new record is only appended to _allRecords and Records refreshed. Otherwise, if the
      // record reports changes and has at least one index and one face pattern, it is added to the
      // cache when its id is missing from _records or updated there otherwise, then counts are
      // refreshed and FaceDatabaseModified is raised; a record without indices or patterns is not
      // written.
      if (SelectedRecord == null) {
        return;
      }

      bool success = true;

      try {
        if (_isNewRecord) {
          _allRecords.Add(SelectedRecord);
          RecordsCount = _allRecords.Count;
          FaceDatabaseOnSelectedRecordOpened?.Invoke();
          RefreshRecordsAsync();
        } else {
          if (SelectedRecord.IsFaceDataBaseRecordChanged()) {
            SelectedRecord.UpdateGroupsInRecord();
            FaceRecord faceRecord = SelectedRecord.GetRecord();
            FacePatterns facePatterns = SelectedRecord.GetFacePatterns();
            List<byte[]> indices = SelectedRecord.Indices;

            if (indices.Count > 0 && facePatterns.Array.Count > 0) {
              if (!_records.ContainsKey(SelectedRecord.Id)) {
                PersonsCommandResult result = await _faceDatabaseCache.AddRecordAsync(faceRecord, facePatterns, indices);
                // An error message from the cache discards the view model and marks the save
                // failed, which forces a full reload in the finally block.
                if (!string.IsNullOrWhiteSpace(result?.ErrorMessage)) {
                  _userInteractiveService.ShowError(result.ErrorMessage);
                  _allRecords.Remove(SelectedRecord);
                  success = false;
                }
                // _records takes the id even when the add reported an error; the reload that
                // follows rebuilds _records from the cache.
                if (!_records.ContainsKey(faceRecord.Id)) {
                  _records.Add(faceRecord.Id, faceRecord);
                }
              } else {
                await _faceDatabaseCache.UpdateRecordAsync(faceRecord, facePatterns, indices);
                // After the cache update the view model refreshes its own state from the saved
                // record.
                SelectedRecord.UpdateFaceDatabaseRecord();
              }

              RecordsCount = _allRecords.Count;

              int recordsWithUnrecognizedFacesCount = await _faceDatabaseCache.CountRecordsWithUnrecognizableFaces();
              Invoking.InvokeIfRequired(() => RecordsWithUnrecognizedFacesCount = recordsWithUnrecognizedFacesCount);

              FaceDatabaseModified?.Invoke();
            }
          }
        }

      } catch (FaceCommandProcessingException e) {
        LogManager.LogException(e, "Error in SAVERECORDASYNC: Failed to create an index. {7831898B-E9AD-493F-8626-7E0F06883F34}");
        _userInteractiveService.ShowError(e.Message);
        success = false;
      } catch (Exception ex) {
        LogManager.LogException(ex, "Error in saverecordasync. {0938299C-14FC-409E-BE15-3A5E58970E20}");
        _userInteractiveService.ShowError(Strings.FaceRecognitionPlugin.Catalog.ErrorAdding);
        success = false;
      } finally {
        // Success clears the new-record flag; any failure reloads everything from the cache,
        // discarding unsaved local changes.
        if (success) {
          _isNewRecord = false;
        } else {
          await ReloadRecordsAsync();
        }
      }
    }

    private async void OnSelectedRecordChangedAsync(FaceDatabaseRecordVm faceDatabaseRecordVm) {
      try {
        // Record view models raise this on selection; in SearchInGroupMode only the checked count
        // is refreshed, otherwise the record becomes SelectedRecord.
        if (FaceDatabaseState == FaceDatabaseState.SearchInGroupMode) {
          await CountSelectedRecordsAsync();
        } else {
          SelectedRecord = faceDatabaseRecordVm;
        }
      } catch (Exception e) {
        LogManager.LogException(e, "Error while selected record changed. {328357D8-F33B-4139-B31E-5AA9D27BC3FF}");
      }
    }

    private async Task CountSelectedRecordsAsync() {
      int selectedRecordsCount = 0;

      // Counts checked records across all loaded records on a thread-pool thread, then sets the
      // property after the await.
      await Task.Run(() => {
        selectedRecordsCount = _allRecords.Count(i => i.IsSelected);
      });
      SelectedRecordsCount = selectedRecordsCount;
    }

    private void SelectRecordForUpdate(object obj) {
      // Finishes AddingPhotoToExistingRecord: a missing photo or selection just leaves the mode;
      // otherwise the selected record is looked up by id in _allRecords, receives the pending
      // photo, and the editor opens on it.
      if (FacePhotoToAdd == null || SelectedRecord == null) {
        ExitFindingRecordMode();
        return;
      }
      if (_allRecords == null || !_allRecords.Any()) {
        return;
      }

      FaceDatabaseRecordVm recordVm = _allRecords.FirstOrDefault(a => a != null && a.Id == SelectedRecord.Id);
      if (recordVm == null) {
        return;
      }

      SelectedRecord = recordVm;
      SelectedRecord.AddFacePhotoFromFrame(FacePhotoToAdd);
      ExitFindingRecordMode();
      OpenRecordEditor();
    }

    private void ShowHideSearchPanel(object obj) {
      // Toggles between Search and EditingRecord; from any other state it enters Search.
      FaceDatabaseState = FaceDatabaseState == FaceDatabaseState.Search ? FaceDatabaseState.EditingRecord : FaceDatabaseState.Search;
    }

    private void ExitFindingRecordMode() {
      // Drops the pending photo and returns to editing.
      FacePhotoToAdd = null;
      FaceDatabaseState = FaceDatabaseState.EditingRecord;
    }

    private async void FindPhotoDuplicatesAsync() {
      try {
        // Raised by the selected record: its selected photo becomes a face filter and a search
        // runs; on failure the view returns to editing.
        FacePhotoVm faceSelectedPhotoVm = SelectedRecord.SelectedItem;
        // Prefers the face selector's index and falls back to the stored pattern's binary index
        // when that is null.
        byte[] getIndex = faceSelectedPhotoVm.FaceSelectorVm.FaceData.Index ?? faceSelectedPhotoVm.FacePattern.BinaryIndex.Bytes;
        BitmapFrame searchPhoto = faceSelectedPhotoVm.Photo;
        FiltersVm.FaceFilterPanelVm.SetFacePhoto(searchPhoto, getIndex);
        await FilterRecordsAsync();
        FaceDatabaseState = FaceDatabaseState.Search;
      } catch (Exception e) {
        LogManager.LogException(e, "Error while finding record duplicates. {2A492022-F392-4DDA-B94A-1BA0C3B658FE}");
        FaceDatabaseState = FaceDatabaseState.EditingRecord;
      }
    }

    private async void IncludeInGroupsAsync() {
      try {
        await ChangeMembershipInGroupsForRecords(true);
        FaceDatabaseState = FaceDatabaseState.SearchInGroupMode;
      } catch (Exception e) {
        LogManager.LogException(e, "Bow-on error in group. {C83E70E3-9828-408F-8791-17E53DD80071}");
      }
    }

    private async void ExcludeFromGroupsAsync() {
      try {
        await ChangeMembershipInGroupsForRecords(false);
        FaceDatabaseState = FaceDatabaseState.SearchInGroupMode;
      } catch (Exception e) {
        LogManager.LogException(e, "Error with batch exclusion from groups. {C83E70E3-9828-408F-8791-17E53DD80071}");
      }
    }

    /// <summary>
    /// Applies the chosen groups to every record in Records, one cache update per record in
    /// sequence; after PrepareForGroupManipulationAsync, Records holds only checked records. A
    /// failure stops the loop, leaving earlier records already updated.
    /// </summary>
    private async Task ChangeMembershipInGroupsForRecords(bool isMember) {
      IsLoadingData = true;
      try {
        foreach (FaceDatabaseRecordVm recordVm in Records) {
          recordVm.ChangeMembershipInGroups(FaceGroupsSelectionPanelVm.SelectedGroupIds, isMember);
          FaceRecord faceRecord = recordVm.GetRecord();
          FacePatterns facePatterns = recordVm.GetFacePatterns();
          List<byte[]> indices = recordVm.Indices;
          await _faceDatabaseCache.UpdateRecordAsync(faceRecord, facePatterns, indices);
        }
      } finally {
        IsLoadingData = false;
      }
    }

    private async void GoToGroupExclusionModeAsync() {
      // Only enters the mode when at least one shown record is checked.
      if (!AreAnyRecordsSelected) {
        return;
      }
      FaceDatabaseState = FaceDatabaseState.GroupExclusionMode;
      await PrepareForGroupManipulationAsync();
    }

    private async void GoToGroupInclusionModeAsync() {
      if (!AreAnyRecordsSelected) {
        return;
      }
      FaceDatabaseState = FaceDatabaseState.GroupInclusionMode;
      await PrepareForGroupManipulationAsync();
    }

    /// <summary>
    /// Narrows Records to the checked records: clears other filters, enables the selected-records
    /// filter, refilters, and clears the group checkboxes so groups are picked afresh.
    /// </summary>
    private async Task PrepareForGroupManipulationAsync() {
      ClearRecordsFilters();
      FiltersVm.IsSelectedRecordsFilterEnabled = true;
      await FilterRecordsAsync();
      FaceGroupsSelectionPanelVm.UnselectAllGroups();
    }

    private bool AreAnyRecordsSelected {
      // Checks the shown Records, so checked records hidden by a filter do not count.
      get { return Records.Any(r => r.IsSelected); }
    }
    #endregion
  }
}
