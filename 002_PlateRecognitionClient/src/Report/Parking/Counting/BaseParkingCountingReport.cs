/*
 * Builds a parking counting report: the number of cars over time in the selected parking zones,
 * taken from archived zone status events. Initialize checks its inputs, creates the car context
 * and calls CreateSettingsReport, which builds the zone map, the settings and presentation views
 * with their view models, the exporter and the data generator. A build runs ApplyFilter on a
 * long-running task. ApplyFilter collects the cameras of the chosen zones, reloads the car
 * records, reads the events, converts them into chart data and hands that data to the
 * presentation. The last built data is kept for export, and changing the database in the settings
 * rebuilds everything through Reinitialize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.GUI;
using Gardalor.GUI.Reports;
using Gardalor.RealTimeFrameProviding;
using AutoVPRSPlugin;
using GUISDK.Controls;
using GUISDK.Helpers;
using GUISDK.Reports;
using Localization;
using Microsoft.Win32;
using PlateRecognition.Client.Common;
using PlateRecognition.Common;
using PlateRecognition.Events;
using PlateRecognition.Export;
using PlateRecognition.Report.Parking.Common;
using PlateRecognition.Report.Parking.Counting;
using PlateRecognition.Settings;
using AutoVpRs = Localization.Strings.AutoVPRSPlugin;

namespace PlateRecognition.Client.Report.Parking.Counting
{
    /// <summary>
    /// Holds all report logic; the concrete reports below differ only in their plugin id.
    /// </summary>
    internal abstract class BaseParkingCountingReport:BasePluginReport<ParkingCountingReportFilterParams>
    {
        /// <summary>
        /// Keyed by ZoneId and rebuilt on each CreateSettingsReport call, so a duplicate ZoneId in
        /// the settings throws on Add.
        /// </summary>
        private Dictionary<Guid,ParkingZoneSettings> _parkingZones;
        /// <summary>
        /// Created once in Initialize and passed to the data generator; ApplyFilter clears and
        /// refills this same instance rather than replacing it.
        /// </summary>
        private Dictionary<string, CarRecord> _carRecords;
        private DateTime _dateTimeBeginUtc;
        private DateTime _dateTimeEndUtc;
        private Task _applyFilter;
        private ParkingCountingReportSettings _parkingCountingReportSettings;
        private ParkingCountingReportSettingsVm _reportSettingsVm;
        private ParkingCountingReportPresentation _presentation;
        private ParkingCountingReportPresentationVm _presentationVm;
        private ParkingCountingReportExporter _exporter;
        private ICarContext _carContext;
        private IPluginClientToolSet _pluginToolSet;
        private CountingReportDataGenerator _reportDataGenerator;
        /// <summary>
        /// Result of the last successful build and the data that export writes; null until a build
        /// has finished.
        /// </summary>
        private ParkingCountingReportData _parkingEntries;
       
        public override string ButtonReportText => AutoVpRs.Reports.CarReportButton;

        public override bool IsAutoBuildReportAtStartup => false;

        public override bool IsReportContentScrollDisabled => true;

        public override object GetSettingsControl()
        {
            return _parkingCountingReportSettings;
        }

        public override object GetPresentationControl()
        {
            return _presentation ;
        }

        /// <summary>
        /// Must run before any build. The context and _carRecords are created before
        /// CreateSettingsReport because the settings view model and the data generator take them in
        /// their constructors.
        /// </summary>
        public override void Initialize(IPluginClientToolSet pluginToolSet, IPluginReportSettings pluginReportSettings, IFullScreenController reportFullScreenController)
        {
            if (pluginToolSet == null)
            {
                throw new CarException("pluginToolSet is null");
            }
            if (pluginReportSettings == null)
            {
                throw  new CarException("pluginReportSettings is null");
            }

            _pluginToolSet = pluginToolSet;
            _carContext = CarContext.Create(_pluginToolSet, Guid.Empty, PluginId);
            _carRecords = new Dictionary<string, CarRecord>();
            CreateSettingsReport();
        }

       
        protected override bool IsInvalidInputParams(out ReportBuildingException exception)
        {
            return !_reportSettingsVm.IsSearchReady(out exception);
        }

        protected override ParkingCountingReportFilterParams CreateReportState()
        {
            return _reportSettingsVm.GetSearchOptions();
        }

        protected override void BuildReportInBackgroundThread(ParkingCountingReportFilterParams workTimeReportFilterParams, IReportBuildingContext reportBuildingContext)
        {
            // Cleared first and set again only at the end of a successful ApplyFilter, so a failed
            // or cancelled build leaves it false.
            _reportSettingsVm.IsReportCreated = false; 
            // The lambda is async, so the Task started here completes at the first await inside
            // ApplyFilter, not when the report is done; the inner task is waited on below, and
            // errors are logged inside the lambda and passed on to the caller.
            _applyFilter = new Task<Task>(async () =>
            {
                try
                {
                    await ApplyFilter(workTimeReportFilterParams, reportBuildingContext);
                   
                }
                catch (Exception e)
                {
                    PlateRecognitionCommon.Logger?.LogException(e, "732F085E-5B37-4273-9C01-CBA946AF9B06, An error occurred while generating ParkingCountingReport");
                    throw;
                }
            }, TaskCreationOptions.LongRunning);
            // The caller thread blocks on the unwrapped inner task, so any exception from
            // ApplyFilter is rethrown here.
            _applyFilter.Start();
            ((Task<Task>)_applyFilter).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Also called from Reinitialize, so every object it builds is replaced, including both
        /// view models and both views.
        /// </summary>
        private void CreateSettingsReport()
        {
            // Missing general settings or a null zone list both end up as an empty list, giving an
            // empty zone map instead of a null reference.
            List<ParkingZoneSettings> parkingZones = ((_pluginToolSet.ConfigReader.FindGeneralPluginSettings(PluginId) as GeneralSettings))?.ParkingZones;
            
            if (parkingZones == null)
            {
                parkingZones = new List<ParkingZoneSettings>();
            }

            _parkingZones = new Dictionary<Guid, ParkingZoneSettings>();
            foreach (ParkingZoneSettings parkingZoneSettings in parkingZones)
            {
                _parkingZones.Add(parkingZoneSettings.ZoneId,parkingZoneSettings);
            }
            // Detaches the old view model before it is replaced, so it can no longer trigger
            // Reinitialize.
            if (_reportSettingsVm != null)
            {
                _reportSettingsVm.ReportChanging -= Reinitialize;
            }
            _reportSettingsVm = new ParkingCountingReportSettingsVm(_carContext,_parkingZones, PluginId);
            _reportSettingsVm.ReportChanging += Reinitialize;
            _parkingCountingReportSettings = new ParkingCountingReportSettings { DataContext = _reportSettingsVm };
            _reportSettingsVm.GetChannels();
            _presentationVm = new ParkingCountingReportPresentationVm();
            _presentation = new ParkingCountingReportPresentation { DataContext = _presentationVm};
            if (_exporter != null)
            {
                _reportSettingsVm.ReportExporting -= ExportReportAsync;  
            }
            _exporter = new ParkingCountingReportExporter();
            // Export requests from the settings view arrive at ExportReportAsync.
            _reportSettingsVm.ReportExporting += ExportReportAsync;
            // The generator resolves zones and plates through these two dictionaries.
            _reportDataGenerator = new CountingReportDataGenerator(_parkingZones, _carRecords);
        }

        /// <summary>
        /// Async void event handler: every exception is caught, logged and shown in an error box,
        /// because nothing awaits this method.
        /// </summary>
        private async void ExportReportAsync()
        {
            try
            {
                // The file name ends in a local timestamp so that repeated exports get distinct
                // default names.
                string fileDefaultName = $"{Strings.FaceRecognitionPlugin.Reports.SaveDialogFileName}_{ AutoVpRs.Reports.CountingReportTitle}_{DateTime.Now:dd-MM-yy_HH-mm-ss}";
                var dlg = new SaveFileDialog
                {
                    CheckPathExists = true,
                    OverwritePrompt = true,
                    Title = AutoVpRs.ExportControlMain.Header,
                    FileName = fileDefaultName,
                    Filter = "(*.csv)|*.csv|(*.xlsx)|*.xlsx"
                };

                // ShowDialog returns a nullable bool, so both cancel and a null result end the
                // export without writing anything.
                if (dlg.ShowDialog() != true)
                    return;

                string path = dlg.FileName;
                // FilterIndex is 1-based (1 for csv, 2 for xlsx) and is cast straight to
                // ReportExportFormat, so the enum values must match the order of the filter
                // entries.
                ReportExportFormat exportFormat = (ReportExportFormat)dlg.FilterIndex;

                // Writes the data of the last successful build, not the values now set in the
                // settings view.
                await _exporter.ExportReportAsync(_parkingEntries, exportFormat ,path);

                McMessageBox.Show(
                    owner: AncestorHelper.FindActiveWindow(),
                    messageBoxText: Strings.FaceRecognitionPlugin.Reports.ExportData,
                    caption: Strings.GUI.Archive.Report.Export,
                    buttons: McMessageBoxButton.OK,
                    type: MessageBoxType.Information);
            }
            catch (Exception e)
            {
                var errorText = Strings.FaceRecognitionPlugin.Reports.SaveDialogErrorMsg;
                PlateRecognitionCommon.Logger?.LogException(e, errorText);
                McMessageBox.Show(
                    owner: AncestorHelper.FindActiveWindow(),
                    messageBoxText: Strings.FaceRecognitionPlugin.Reports.ExportDataError,
                    caption: Strings.GUI.Archive.Report.Export,
                    buttons: McMessageBoxButton.OK,
                    type: MessageBoxType.Error);
            }
        }
        /// <summary>
        /// With null parameters it returns early, without setting IsReportCreated or raising
        /// completion.
        /// </summary>
        private async Task ApplyFilter(ParkingCountingReportFilterParams reportFilterParams, IReportBuildingContext reportBuildingContext)
        {
            if (reportFilterParams == null)
            {
                return;
            }
            // The filter holds local times, while the archive query and the presentation use UTC.
            _dateTimeEndUtc = reportFilterParams.DateTimeEndLocal.ToUniversalTime();
            _dateTimeBeginUtc = reportFilterParams.DateTimeBeginLocal.ToUniversalTime();
            IReadOnlyList<Guid> zoneIds = reportFilterParams.ZoneIds;
            List<Guid> cameras = new List<Guid>();
            // Merges the channels of every selected zone without repeats. For example, zones with
            // channels {c1, c2} and {c2, c3} give [c1, c2, c3].
            foreach (var parkingZoneSettings in _parkingZones.Values.Where(z => zoneIds.Contains(z.ZoneId)).ToList())
            {
                IEnumerable<Guid> perimeterCameras = parkingZoneSettings.AllChannels.Where(zonesCamera => !cameras.Contains(zonesCamera));
                cameras.AddRange(perimeterCameras);
            }
            // A cancellation check before the slower cache load and archive query.
            reportBuildingContext.ThrowIfCancellationRequested();
            // Blocks on the async cache read; this is acceptable only because the method runs on
            // the dedicated background task.
            List<CarRecord> records = _carContext.ClientCache.GetRecordsAsync().Result.ToList();
            _carRecords.Clear();
            foreach (CarRecord carRecord in records)
            {
                // Keyed by plate number, so two cached records with the same plate make Add throw
                // and fail the build.
                _carRecords.Add(carRecord.LicensePlateNumber, carRecord);
            }

            reportBuildingContext.ThrowIfCancellationRequested();
            // Limits the archive query to the cameras collected above.
            var channelsFilter = SelectedItemsStrict<Guid>.CreateStrictSelective(cameras);
            // The GUID of the event type selects which archived events are read.
            var guid = typeof(ParkingZoneStatusUpdatedEvent).GUID;
            List<RawQueryOptions> queryOptions = await _reportSettingsVm.GetQueryOptions();
            var archiveEventsReader = _carContext.PluginToolSet.ArchiveEventsReader;
            // Returns only zone status events inside the UTC period, using the query options the
            // settings view model supplies.
            List<IArchiveEvent> eventEntries = DbEventFinder.GetAllEventsInTimePeriod(archiveEventsReader, channelsFilter, guid, queryOptions, _dateTimeBeginUtc, _dateTimeEndUtc);
            ChartStep selectedChartStep = reportFilterParams.SelectedChartStep;
            // Groups the events into chart points at the selected step; the result is also what
            // export writes.
            _parkingEntries = _reportDataGenerator.ConvertRawEventsToParkingData(eventEntries, selectedChartStep);
            _presentationVm.FillReportResult(_parkingEntries, selectedChartStep,_dateTimeBeginUtc,_dateTimeEndUtc);
            // The flag is set before completion is raised, so export is available by the time
            // listeners hear that the build succeeded.
            _reportSettingsVm.IsReportCreated = true;
            RaiseSuccesCompletedSync();
        }

        
        /// <summary>
        /// Runs when the settings view model reports a change: it creates a context for the chosen
        /// database, rebuilds the views and then tells the host that the settings changed.
        /// </summary>
        private void Reinitialize()
        {
            _carContext = CarContext.Create(_reportSettingsVm.CurrentDatabase, _pluginToolSet, PluginId);
            CreateSettingsReport();
            base.RaiseSettingsChanged();
        }
    } 

    /// <summary>
    /// The GUID in the attribute and the one returned by PluginId are the same literal and must
    /// stay equal.
    /// </summary>
    [Gardalor.GUI.Reports.ReportAttachToPlugin("B102C212-4E53-3BA0-83A3-E761274BCBA9")]
    [Gardalor.GUI.Reports.ReportLocalizedName("AutoVPRSPlugin.Reports.CountingReportCompleteTitle")]
    internal class ParkingCountingCompleteReport:BaseParkingCountingReport
    {
        public override Guid PluginId => Guid.Parse("B102C212-4E53-3BA0-83A3-E761274BCBA9");
    }

    /// <summary>
    /// Row view model for a single counting record, showing the UTC timestamp in local time.
    /// </summary>
    internal class ParkingCountingDetailedReportItemVm:BaseViewModel
    {
        public ParkingCountingDetailedReportItemVm(ParkingCountingCompactRecord record)
        {
            TimeStamp = record.TimeStampUtc.ToLocalTime();
            CarCount = record.CarCount;
        }

        public DateTime TimeStamp { get;}

        public int CarCount { get;}
    }

    [Gardalor.GUI.Reports.ReportLocalizedName("AutoVPRSPlugin.Reports.CountingReportLightTitle")]
    [Gardalor.GUI.Reports.ReportAttachToPlugin("5E779E1C-6AC9-4561-A004-1F4B11760B31")]
    internal class ParkingCountingLightReport:BaseParkingCountingReport
    {
        public override Guid PluginId => Guid.Parse("5E779E1C-6AC9-4561-A004-1F4B11760B31");
    }

    /// <summary>
    /// Immutable snapshot of the search options; ApplyFilter reads the zones, period and chart step
    /// from it.
    /// </summary>
    internal class ParkingCountingReportFilterParams
    {
        public ParkingCountingReportFilterParams(IReadOnlyList<Guid> zoneIds, IReadOnlyList<Guid> groupsIds, DateTime dateTimeBeginLocal, DateTime dateTimeEndLocal, string filterPlateString,ChartStep selectedChartStep)
        {
            ZoneIds = zoneIds;
            GroupIds = groupsIds;
            DateTimeBeginLocal = dateTimeBeginLocal;
            DateTimeEndLocal = dateTimeEndLocal;
            FilterPlateString = filterPlateString;
            SelectedChartStep = selectedChartStep;
        }

        public IReadOnlyList<Guid> ZoneIds { get;  }
                
        public IReadOnlyList<Guid> GroupIds { get;}

        public DateTime DateTimeBeginLocal { get; }

        public DateTime DateTimeEndLocal { get; }

        public string FilterPlateString { get; }

        public ChartStep SelectedChartStep { get; }
    }
}
