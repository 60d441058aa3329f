/*
 * Code-behind for the car report export view. It exposes start and close commands, holds a report
 * settings view model bound to the settings panel, and runs the export. A start first builds
 * search options from the settings, then asks for a target file, then runs the export inside a
 * wait dialog. IsExportStarted stays raised for that whole span and is lowered on every exit path,
 * so the command can run again. UpdateFilters lets another view push its settings into this one.
 */
using System;
using System.Windows;
using System.Windows.Input;
using GUISDK.Controls;
using GUISDK.Helpers;
using Localization.Strings;
using PlateRecognition.Client.Common;
using PlateRecognition.Client.Report.Export;
using PlateRecognition.Common;
using Visibility = System.Windows.Visibility;
using Gardalor.GUI;
using Gardalor;
using Gardalor.RealTimeFrameProviding;
using System.Threading.Tasks;

namespace PlateRecognition.Client.Report {
    internal partial class CarReportExport {
        public static readonly DependencyProperty StartExportCommandProperty =
            DependencyProperty.Register("StartExportCommand", typeof(ICommand), typeof(CarReportExport), new PropertyMetadata(null));

        public ICommand StartExportCommand {
            get { return (ICommand)GetValue(StartExportCommandProperty); }
            set { SetValue(StartExportCommandProperty, value); }
        }

        public static readonly DependencyProperty CloseCommandProperty =
            DependencyProperty.Register("CloseCommand", typeof(ICommand), typeof(CarReportExport), new PropertyMetadata(null));

        public ICommand CloseCommand {
            get { return (ICommand)GetValue(CloseCommandProperty); }
            set { SetValue(CloseCommandProperty, value); }
        }

        /// <summary>
        /// Defaults to false. StartExport reads it as a re-entry guard and also exposes it for
        /// binding while an export runs.
        /// </summary>
        public static readonly DependencyProperty IsExportStartedProperty =
            DependencyProperty.Register("IsExportStarted", typeof(bool), typeof(CarReportExport), new PropertyMetadata(false));

        public bool IsExportStarted {
            get { return (bool)GetValue(IsExportStartedProperty); }
            set { SetValue(IsExportStartedProperty, value); }
        }

        private ReportExport _reportExport;
        private readonly CarReportSettingsVm _carReportSettingsVm;

        /// <summary>
        /// The pluginId is only passed on to the settings view model. The archive events reader
        /// from the plugin tool set feeds the exporter.
        /// </summary>
        public CarReportExport(ICarContext carContext, Guid pluginId) {
            InitializeComponent();
            StartExportCommand = new RelayCommand(StartExport);
            CloseCommand = new RelayCommand(CloseWindow);
            var archiveEventsReader = carContext.PluginToolSet.ArchiveEventsReader;
            _reportExport = new ReportExport(carContext,archiveEventsReader);
            _carReportSettingsVm = new CarReportSettingsVm(carContext, pluginId);
            CarReportSettings.DataContext = _carReportSettingsVm;
        }

        /// <summary>
        /// Closes the enclosing styled window if one is found up the visual tree; otherwise nothing
        /// happens.
        /// </summary>
        private void CloseWindow(object o) {
            var window = AncestorHelper.FindAncestor<McStyledWindow>(this);
            window?.Close();
        }

        private async void StartExport(object o) {
            try {
                // A second invocation, while a previous one is still awaiting options or running
                // the export, returns here without doing anything.
                if(IsExportStarted) {
                    return;
                }
                IsExportStarted = true;
                var filters = await GetSearchOptions();
                var isFileDialogResult = _reportExport.ShowFileSaveDialogSynchronously();
                // A cancelled save dialog resets IsExportStarted, and the user can start
                // again.
                if(!isFileDialogResult) {
                    IsExportStarted = false;
                    return;
                }
                // The export task is blocked on inside the dialog's work delegate, so Run returns
                // only after the export ends. Wait rethrows an export failure as an
                // AggregateException inside that delegate.
                using(var msgDlg = new WaitDialog(null, Localization.Strings.AutoVPRSPlugin.Reports.ExportStarting,
                   host => {
                       _reportExport.ExportAsync(filters).Wait();
                       return null;
                   })) {
                    msgDlg.Run();
                }
                IsExportStarted = false;
            } catch (Exception e) {
                IsExportStarted = false;
                PlateRecognitionCommon.Logger.LogException(e, "Error exporting autonomer report {5C452AAF-428C-4A74-99A7-7BBF2D1D1B10}");
            }
        }

        private async Task<CarReportSearchOptions> GetSearchOptions() {
            var channelsFilter = _carReportSettingsVm.GetSelectedChannels();
            var rawQueryOptions = await _carReportSettingsVm.GetQueryOptions();
            // With the time filter off, the range runs from DateTime.MinValue to the current UTC
            // time. With it on, both local bounds are converted to UTC; for example, a local start
            // of 10:00 at UTC+3 becomes 07:00 UTC.
            var archiveEventSearchOptions = new Gardalor.Archiving.UnifiedLogEventsSearchParams(
                channelsFilter,
                SelectedItems<EventCategories>.CreateNothing(),
                SelectedItemsStrict<Guid>.CreateStrictSelective( new[] { CarReportArchiveProvider.EventId }),
                _carReportSettingsVm.IsUseTimeFilter ? _carReportSettingsVm.FilterDateTimeLocalStart.ToUniversalTime() : DateTime.MinValue,
                _carReportSettingsVm.IsUseTimeFilter ? _carReportSettingsVm.FilterDateTimeLocalEnd.ToUniversalTime() : DateTime.UtcNow,
                SelectedItems<EventInitiatorTypes>.CreateNothing(),
                SelectedItems<Guid>.CreateNothing(),
                _carReportSettingsVm.FilterIsUseBackwardOrder
            );
            return new CarReportSearchOptions(rawQueryOptions, archiveEventSearchOptions);
        }

        /// <summary>
        /// Copies another settings view model's values into the one bound here, so the next export
        /// uses them.
        /// </summary>
        public void UpdateFilters(CarReportSettingsVm reportSettingsVm) {
            _carReportSettingsVm.CopyReportSettings(reportSettingsVm);
        }
    }
}
