/*
 * Shows the car report results list, tracks the selected record, and exposes the commands the XAML
 * binds to. StartSearch stops any running search on the UI dispatcher, builds a fresh
 * CarReportArchiveProvider from the search options, and hands it to ScrollableListView. When the
 * list raises EndingRequest, the first item is selected and SearchFinished fires. SelectionChanged
 * copies the chosen record's flags into dependency properties and stores it in _selectedItem,
 * which the database commands and the full-screen preview read. Export opens a modal window around
 * one CarReportExport instance whose filters are refreshed from the settings view model each time.
 */
using System;
using System.Windows.Input;
using Gardalor.Archiving;
using Gardalor.GUI;
using GUISDK;
using GUISDK.Controls;
using System.Windows.Controls;
using GUISDK.Helpers;

namespace PlateRecognition.Client.Report
{
    internal partial class CarReportPresentation : UserControl
    {
        /// <summary>
        /// Starts false and is set to true by the provider's LicenseErrorDetected handler in
        /// StartSearch; nothing in this class sets it back to false.
        /// </summary>
        public static readonly System.Windows.DependencyProperty IsLicenseErrorProperty = System.Windows.DependencyProperty.Register("IsLicenseError", typeof(bool), typeof(CarReportPresentation), new System.Windows.PropertyMetadata(false));
        /// <summary>
        /// Nullable so it can be null when there is no selection; otherwise SelectionChanged sets
        /// it from the record's HasInCarDatabase.
        /// </summary>
        public static readonly System.Windows.DependencyProperty SelectedCarIsIdetifiedProperty = System.Windows.DependencyProperty.Register("SelectedCarIsIdetified", typeof(bool?), typeof(CarReportPresentation), new System.Windows.PropertyMetadata(null));
        /// <summary>
        /// The default is false for this bool property;
        /// changing this registration affects the control's type initializer.
        /// </summary>
        public static readonly System.Windows.DependencyProperty SelectedCarIsRecognizedProperty = System.Windows.DependencyProperty.Register("SelectedCarIsRecognized", typeof(bool), typeof(CarReportPresentation), new System.Windows.PropertyMetadata(false));
        /// <summary>
        /// SelectionChanged sets this to true when a record is selected and false when there is
        /// none.
        /// </summary>
        public static readonly System.Windows.DependencyProperty SelectedItemNotNullProperty = System.Windows.DependencyProperty.Register("SelectedItemNotNull", typeof(bool), typeof(CarReportPresentation), new System.Windows.PropertyMetadata(false));
        /// <summary>
        /// The four command properties are assigned once in the constructor; as dependency
        /// properties the XAML can bind to them.
        /// </summary>
        public static readonly System.Windows.DependencyProperty StartExportCommandProperty = System.Windows.DependencyProperty.Register("StartExportCommand", typeof(ICommand), typeof(CarReportPresentation), new System.Windows.PropertyMetadata(null));
        public static readonly System.Windows.DependencyProperty EditCarDatabaseCommandProperty = System.Windows.DependencyProperty.Register("EditCarDatabaseCommand", typeof(ICommand), typeof(CarReportPresentation), new System.Windows.PropertyMetadata(null));
        public static readonly System.Windows.DependencyProperty AddToCarDatabaseCommandProperty = System.Windows.DependencyProperty.Register("AddToCarDatabaseCommand", typeof(ICommand), typeof(CarReportPresentation), new System.Windows.PropertyMetadata(null));
        public static readonly System.Windows.DependencyProperty ShowPreviewCommandProperty = System.Windows.DependencyProperty.Register("ShowPreviewCommand", typeof(ICommand), typeof(CarReportPresentation), new System.Windows.PropertyMetadata(null));
        /// <summary>
        /// Null whenever the list selection is not a CarReportRecordVm; the preview, add and edit
        /// handlers return early in that case.
        /// </summary>
        private CarReportRecordVm _selectedItem;
        private readonly PlateRecognition.Client.Common.ICarContext _carContext;
        private readonly IFullScreenController _fullScreenController;
        private readonly Gardalor.IPluginClientToolSet _pluginToolSet;
        private readonly Guid _pluginId;
        private readonly CarReportSettingsVm _reportSettingsVm;
        /// <summary>
        /// Created once in the constructor and reused as the content of every export dialog.
        /// </summary>
        private readonly CarReportExport _carReportExport;
        private readonly Gardalor.IPluginClientRights _pluginClientRights;
        /// <summary>
        /// One viewer is reused for every preview; it is visible only between ShowPreviewFullScreen
        /// and the full-screen close.
        /// </summary>
        private readonly ArchiveVideoViewer _archiveVideoViewer = new ArchiveVideoViewer();

        #region Public members

        /// <summary>
        /// Raised after the list's EndingRequest, once the first item (or the item at the stored
        /// index) has been selected.
        /// </summary>
        public event Action SearchFinished;

        public bool IsLicenseError
        {
            get { return (bool)(this.GetValue(IsLicenseErrorProperty)); }
            set { this.SetValue(IsLicenseErrorProperty, value); }
        }

        public bool? SelectedCarIsIdetified
        {
            get { return (bool?)(this.GetValue(SelectedCarIsIdetifiedProperty)); }
            set { this.SetValue(SelectedCarIsIdetifiedProperty, value); }
        }

        public bool SelectedCarIsRecognized
        {
            get { return (bool)(this.GetValue(SelectedCarIsRecognizedProperty)); }
            set { this.SetValue(SelectedCarIsRecognizedProperty, value); }
        }

        public bool? SelectedItemNotNull
        {
            get { return (bool?)(this.GetValue(SelectedItemNotNullProperty)); }
            set { this.SetValue(SelectedItemNotNullProperty, value); }
        }

        public ICommand StartExportCommand
        {
            get { return (ICommand)(this.GetValue(StartExportCommandProperty)); }
            set { this.SetValue(StartExportCommandProperty, value); }
        }

        public ICommand EditCarDatabaseCommand
        {
            get { return (ICommand)(this.GetValue(EditCarDatabaseCommandProperty)); }
            set { this.SetValue(EditCarDatabaseCommandProperty, value); }
        }

        public ICommand AddToCarDatabaseCommand
        {
            get { return (ICommand)(this.GetValue(AddToCarDatabaseCommandProperty)); }
            set { this.SetValue(AddToCarDatabaseCommandProperty, value); }
        }
        public ICommand ShowPreviewCommand
        {
            get { return (ICommand)(this.GetValue(ShowPreviewCommandProperty)); }
            set { this.SetValue(ShowPreviewCommandProperty, value); }
        }

        /// <summary>
        /// Read from the rights object on each access, not cached as a bool.
        /// </summary>
        public bool CanUseDatabase => _pluginClientRights.CanUseDatabase;

        public CarReportPresentation(PlateRecognition.Client.Common.ICarContext carContext, IFullScreenController fullScreenController, Gardalor.IPluginClientToolSet pluginToolSet, Guid pluginId, CarReportSettingsVm reportSettingsVm)
        {
            _carContext = carContext;
            _fullScreenController = fullScreenController;
            _pluginToolSet = pluginToolSet;
            _pluginId = pluginId;
            _reportSettingsVm = reportSettingsVm;
            _carReportExport = new CarReportExport(carContext, pluginId);
            // The rights come from carContext.PluginToolSet, not from the pluginToolSet argument.
            _pluginClientRights = _carContext.PluginToolSet.PluginClientRights;

            // Must run before ScrollableListView is touched, because the XAML-named element is
            // assigned during InitializeComponent.
            InitializeComponent();

            // Read once here, so the add and edit can-execute predicates keep returning this value
            // for the control's lifetime.
            var canEdit = _pluginClientRights.CanAccessEditingAnalystPluginsInClient;
            ScrollableListView.SelectionChanged += SelectionChanged;
            ScrollableListView.EndingRequest += EndingRequest;

            AddToCarDatabaseCommand = new RelayCommand(AddToCarDatabase, o => canEdit);
            EditCarDatabaseCommand = new RelayCommand(GoToCarDatabase, o => canEdit);
            ShowPreviewCommand = new RelayCommand(ShowPreviewFullScreenOnCommand);
            StartExportCommand = new RelayCommand(StartExport);
        }

        private void StartExport(object o)
        {
            // Filters are copied from the settings view model before every dialog, so the export
            // reflects the settings as they are at that moment.
            _carReportExport.UpdateFilters(_reportSettingsVm);
            // ShowDialog blocks until the 520×685 non-resizable window closes; its owner is
            // whatever window AncestorHelper reports as active.
            new McStyledWindow
            {
                Content = _carReportExport,
                Width = 520,
                Height = 685,
                Title = Localization.Strings.AutoVPRSPlugin.Reports.ExportHeader,
                Owner = AncestorHelper.FindActiveWindow(),
                ResizeMode = System.Windows.ResizeMode.NoResize
            }.ShowDialog();
        }

        /// <summary>
        /// Does nothing when _selectedItem is null; ShowPreviewCommand can call it with no selection.
        /// </summary>
        private void ShowPreviewFullScreen()
        {
            var recordVm = this._selectedItem;
            if (recordVm == null)
                return;
            // Made visible before presenting; FullScreenControllerOnClosed collapses it again.
            _archiveVideoViewer.Visibility = System.Windows.Visibility.Visible;
            // The viewer jumps to the record's channel at the record's timestamp and is then asked
            // to visualize the plate event at that same time.
            _archiveVideoViewer.SwitchToChannel(recordVm.ChannelId, recordVm.DateTime);
            _archiveVideoViewer.VisualizeEventAfterFrameCame(PluginDefinition.PlateEventId, recordVm.DateTime);
            _fullScreenController.Present(_archiveVideoViewer, false, true, true);
            // The handler removes itself when it runs, so each presentation is paired with one
            // close notification.
            _fullScreenController.FullScreenClosed += this.FullScreenControllerOnClosed;
        }

        /// <summary>
        /// Adapts the command's object-parameter signature; the parameter is ignored.
        /// </summary>
        private void ShowPreviewFullScreenOnCommand(object o)
        {
            ShowPreviewFullScreen();
        }

        private void FullScreenControllerOnClosed()
        {
            _archiveVideoViewer.Visibility = System.Windows.Visibility.Collapsed;
            // Unsubscribing here keeps the next preview from adding a second active handler.
            this._fullScreenController.FullScreenClosed -= this.FullScreenControllerOnClosed;
        }

        /// <summary>
        /// Sends the selected record's plate string to the database presenter as a new record; does
        /// nothing without a selection.
        /// </summary>
        private void AddToCarDatabase(object o)
        {
            if (_selectedItem == null)
                return;
            _carContext.DatabasePresenter.AddNewRecord(_selectedItem.PlateStr);
        }

        /// <summary>
        /// Asks the database presenter to update the record for the selected plate string; does
        /// nothing without a selection.
        /// </summary>
        private void GoToCarDatabase(object o)
        {
            if (_selectedItem == null)
                return;
            _carContext.DatabasePresenter.UpdateRecord(_selectedItem.PlateStr);
        }

        private void EndingRequest()
        {
            ScrollableListView.SelectFirstItemOrByIndex();
            SearchFinished?.Invoke();
        }

        /// <summary>
        /// Null options are ignored. Dispatcher.Invoke runs synchronously on the UI thread, so the
        /// previous search is stopped and the sort order is set before the new provider exists. For
        /// example, IsSearchFromBegin false gives SortDesc true.
        /// </summary>
        public void StartSearch(CarReportSearchOptions queryOptions)
        {
            if (queryOptions == null)
                return;

            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                ScrollableListView.StopSearch();
                ScrollableListView.SortDesc = !queryOptions.UnifiedLogEventsSearchParams.IsSearchFromBegin;
            });

            // A new provider is created for every search, and its handlers are attached before
            // SetParams and before the list starts pulling from it.
            CarReportArchiveProvider carReportArchiveProvider = new CarReportArchiveProvider(_carContext, _pluginToolSet, _pluginId);
            carReportArchiveProvider.LicenseErrorDetected += () => { IsLicenseError = true; };
            // The provider can request a preview; it shows whatever record is selected at that
            // moment.
            carReportArchiveProvider.NeedShowFullScreen += ShowPreviewFullScreen;

            carReportArchiveProvider.SetParams(queryOptions.UnifiedLogEventsSearchParams, queryOptions.RawQueryOptions);

            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                // Starting the list also happens on the UI thread, after the provider has its
                // parameters.
                ScrollableListView.StartSearch(carReportArchiveProvider);
            });
        }

        #endregion

        /// <summary>
        /// Any item that is not a CarReportRecordVm, including null, resets all selection state:
        /// the selection and the not-null flag to false or null, and the recognized flag to false.
        /// </summary>
        private void SelectionChanged(IScrollableListViewItem item)
        {
            CarReportRecordVm selected = item as CarReportRecordVm;
            if (selected != null)
            {
                SelectedCarIsIdetified = selected.HasInCarDatabase;
                SelectedCarIsRecognized = selected.IsRecognized;
                SelectedItemNotNull = true;
                _selectedItem = selected;
            }
            else
            {
                _selectedItem = null;
                SelectedCarIsIdetified = null;
                SelectedCarIsRecognized = false;
                SelectedItemNotNull = false;
            }
        }
    }
}
