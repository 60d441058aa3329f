/*
 * Builds parking traffic reports: it sets up the settings and presentation views, queries parking
 * zone status events for the selected zones and period, turns them into parking entries and
 * exports them. Initialize checks its arguments, creates the car context and an empty plate
 * dictionary, then CreateSettingsReport builds the zone map, view models, views, exporter and data
 * generator. Reinitialize repeats this when the settings switch database. A build runs
 * IsInvalidInputParams, then CreateReportState, then BuildReportInBackgroundThread, which blocks
 * until ApplyFilter ends. ApplyFilter stores its result in _parkingEntries, which
 * ExportReportAsync later writes to file, and the presentation can ask to open the archive viewer
 * full screen.
 */
using Gardalor;
using Gardalor.Archiving;
using Gardalor.GUI;
using Gardalor.GUI.Reports;
using Gardalor.RealTimeFrameProviding;
using GUISDK;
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
using PlateRecognition.Report.Parking.Traffic;
using PlateRecognition.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace PlateRecognition.Client.Report.Parking.Traffic
{
    internal abstract class BaseParkingTrafficReport: BasePluginReport<ParkingTrafficReportFilterParams>
    {
	    public override string ButtonReportText
	    {
		    get { return Strings.AutoVPRSPlugin.Reports.CarReportButton; }
	    }

	    public override bool IsAutoBuildReportAtStartup
	    {
		    get { return false; }
	    }

	    public override bool IsReportContentScrollDisabled
	    {
		    get { return true; }
	    }

	    public override object GetSettingsControl()
	    {
		    return _parkingTrafficReportSettings;
	    }

	    public override object GetPresentationControl()
	    {
		    return _presentation;

	    }

	    /// <summary>
	    /// Must run before the other members, since the context, view models and views they read
	    /// are created here or in CreateSettingsReport.
	    /// </summary>
	    public override void Initialize(IPluginClientToolSet pluginToolSet, IPluginReportSettings pluginReportSettings, IFullScreenController reportFullScreenController)
        {
	        _reportFullScreenController = reportFullScreenController;
			if (pluginToolSet == null)
			{
				throw new CarException("pluginToolSet is null");
			}
			if (pluginReportSettings == null)
			{
				throw new CarException("pluginReportSettings is null");
			}

			_pluginToolSet = pluginToolSet;
			_carContext = CarContext.Create(_pluginToolSet, Guid.Empty, PluginId);

			// The data generator receives this same dictionary in CreateSettingsReport, so
			// ApplyFilter refills it in place instead of replacing it.
			_carRecords = new Dictionary<string, CarRecord>();

			CreateSettingsReport();
        }

	    protected override bool IsInvalidInputParams(out ReportBuildingException exception)
	    {
		    return !_reportSettingsVm.IsSearchReady(out exception);
	    }

		protected override ParkingTrafficReportFilterParams CreateReportState()
	    {
		    return _reportSettingsVm.GetSearchOptions();
	    }

	    protected override void BuildReportInBackgroundThread(ParkingTrafficReportFilterParams workTimeReportFilterParams, IReportBuildingContext reportBuildingContext)
	    {
		    // Cleared before building and set back to true only at the end of ApplyFilter, so it
		    // stays false after a failure, a cancellation or null parameters.
		    _reportSettingsVm.IsReportCreated = false;
		    // An async lambda passed to new Task makes the task finish at the first await, so the
		    // inner task is waited on below; failures are logged in the catch below and passed on
		    // to the caller.
		    _applyFilter = new Task<Task>(async () =>
		    {
			    try
			    {
				    await ApplyFilter(workTimeReportFilterParams, reportBuildingContext);
			    }
			    catch (Exception ex)
			    {
				    var logger = PlateRecognitionCommon.Logger;
				    logger?.LogException(ex, "F77848B4-B6C7-4CA2-86D4-8206B6CF11C3, An error occurred while generating ParkingTrafficReport");
				    throw;
			    }
		    }, TaskCreationOptions.LongRunning);

			// GetAwaiter().GetResult() on the unwrapped task rethrows the original exception, not
			// an AggregateException.
			_applyFilter.Start();
			((Task<Task>)_applyFilter).Unwrap().GetAwaiter().GetResult();
	    }

	    private void CreateSettingsReport()
	    {
		    // If the general settings are missing or of another type, the report works with no
		    // zones. A repeated ZoneId makes Dictionary.Add throw.
		    var zoneSettings = (_pluginToolSet.ConfigReader.FindGeneralPluginSettings(PluginId) as AutoVPRSPlugin.GeneralSettings)?.ParkingZones;
		    if (zoneSettings == null)
				zoneSettings = new List<ParkingZoneSettings>();

			_parkingZones = new Dictionary<Guid, ParkingZoneSettings>();
		    foreach (var parkingZone in zoneSettings)
		    {
			    _parkingZones.Add(parkingZone.ZoneId, parkingZone);
		    }

		    // Handlers come off the previous view models before new ones replace them, so
		    // Reinitialize leaves no old object wired to this report.
		    if (_reportSettingsVm != null)
				_reportSettingsVm.ReportChanging -= Reinitialize;

		    _reportSettingsVm = new ParkingTrafficReportSettingsVm(_carContext, _parkingZones, PluginId);
		    _reportSettingsVm.ReportChanging += Reinitialize;

		    _parkingTrafficReportSettings = new ParkingTrafficReportSettings()
			{
				DataContext = _reportSettingsVm
			};

		    if (_presentationVm != null)
			    _presentationVm.ArchiveOpening -= OpenArchive;

		    _presentationVm = new ParkingTrafficReportPresentationVm(_pluginToolSet.ArchiveEventsReader);
		    _presentationVm.ArchiveOpening += OpenArchive;

		    _presentation = new ParkingTrafficReportPresentation
		    {
			    DataContext = _presentationVm
		    };

		    if (_exporter != null)
				_reportSettingsVm.ReportExporting -= ExportReportAsync;

		    _exporter = new ParkingTrafficReportExporter();
		    _reportSettingsVm.ReportExporting += ExportReportAsync;

			// The generator keeps the zone map and the plate dictionary built here.
			_reportDataGenerator = new TrafficReportDataGenerator(_parkingZones, _carRecords);
	    }

	    private async void ExportReportAsync()
	    {
		    try
		    {
			    string fileName = 
						$"{Strings.FaceRecognitionPlugin.Reports.SaveDialogFileName}_{Strings.AutoVPRSPlugin.Reports.TrafficReportTitle}_{DateTime.Now:dd-MM-yy_HH-mm-ss}";
				var saveFileDialog = new SaveFileDialog
			    {
				    CheckPathExists = true,
				    OverwritePrompt = true,
				    Title = Strings.AutoVPRSPlugin.ExportControlMain.Header,
				    FileName = fileName,
				    Filter = "(*.csv)|*.csv|(*.xlsx)|*.xlsx"
			    };

			    var result = saveFileDialog.ShowDialog();
			    if (result != true)
			    {
				    return;
			    }

			    var path = saveFileDialog.FileName;
			    // FilterIndex is 1-based: the CSV entry gives 1 and the XLSX entry gives 2, and
			    // that number is cast straight to ReportExportFormat.
			    var format = (ReportExportFormat)saveFileDialog.FilterIndex;

			    // Writes the entries of the last report that ApplyFilter built.
			    await _exporter.ExportReportAsync(_parkingEntries, format, path);

			    McMessageBox.Show(AncestorHelper.FindActiveWindow(),
				    Strings.FaceRecognitionPlugin.Reports.ExportData, Strings.GUI.Archive.Report.Export);
		    }
		    catch (Exception ex)
		    {
			    var errorMsg = Strings.FaceRecognitionPlugin.Reports.SaveDialogErrorMsg;
			    PlateRecognitionCommon.Logger?.LogException(ex, errorMsg);

				// Any failure, from the dialog or the export, is logged and shown in an error box
				// instead of escaping this async void handler.
				McMessageBox.Show(AncestorHelper.FindActiveWindow(), Strings.FaceRecognitionPlugin.Reports.ExportDataError,
					Strings.GUI.Archive.Report.Export, McMessageBoxButton.Ok, MessageBoxType.Error);
		    }
		}

	    private async Task ApplyFilter(ParkingTrafficReportFilterParams reportFilterParams, IReportBuildingContext reportBuildingContext)
	    {
		    // With null parameters nothing is queried, IsReportCreated stays false and no
		    // completion is raised.
		    if (reportFilterParams == null)
		    {
			    return;
		    }

		    _dateTimeEndUtc = reportFilterParams.DateTimeEndLocal.ToUniversalTime();
		    _dateTimeBeginUtc = reportFilterParams.DateTimeBeginLocal.ToUniversalTime();

		    var zoneIds = reportFilterParams.ZoneIds;
		    var cameras = new List<Guid>();
		    // Collects each channel of the selected zones once: zones with channels {A, B} and {B,
		    // C} give [A, B, C].
		    foreach (var zone in this._parkingZones.Values.Where(z => zoneIds.Contains(z.ZoneId)).ToList())
		    {
			    var zonesCameras = zone.AllChannels.Where(zonesCamera => !cameras.Contains(zonesCamera));
			    cameras.AddRange(zonesCameras);
		    }

			reportBuildingContext.ThrowIfCancellationRequested();

		    // This runs on the task started in BuildReportInBackgroundThread, so Result blocks
		    // that worker thread. Plates are the keys, so two records with the same
		    // LicensePlateNumber make Add throw and the build fails.
		    var carRecords = _carContext.ClientCache.GetRecordsAsync().Result.ToList();
		    _carRecords.Clear();
		    foreach (CarRecord r in carRecords)
		    {
			    this._carRecords.Add(r.LicensePlateNumber, r);
		    }

			reportBuildingContext.ThrowIfCancellationRequested();

			// Only parking zone status events on the collected channels between the two UTC bounds
			// are fetched.
			var channelsFilter = SelectedItemsStrict<Guid>.CreateStrictSelective(cameras);
		    var dbQueryOptions = await _reportSettingsVm.GetQueryOptions();
		    var rawEvents = DbEventFinder.GetAllEventsInTimePeriod(_carContext.PluginToolSet.ArchiveEventsReader,
			    channelsFilter, typeof(ParkingZoneStatusUpdatedEvent).GUID, dbQueryOptions, _dateTimeBeginUtc, _dateTimeEndUtc);

		    // The interval, direction and overdue filters are applied by the generator to the
		    // fetched events, not by the database query.
		    _parkingEntries = _reportDataGenerator.ConvertRawEventsToParkingData(rawEvents, _dateTimeEndUtc,
			    reportFilterParams.MinParkingInterval, reportFilterParams.MaxParkingInterval,
			    reportFilterParams.Directions, reportFilterParams.OnlyOverdueEntries);

		    _presentationVm.FillReportResult(_parkingEntries);
		    _reportSettingsVm.IsReportCreated = true;
		    RaiseSuccesCompletedSync();
		}

		private void Reinitialize()
	    {
		    // Creates a context for the database chosen in the settings, rebuilds every view model
		    // and view, then tells the host the settings control changed.
		    _carContext = CarContext.Create(_reportSettingsVm.CurrentDatabase, _pluginToolSet, PluginId);
		    CreateSettingsReport();
		    RaiseSettingsChanged();
	    }

	    private void OpenArchive(ArchiveOpeningEventArgs archiveOpeningEventArgs)
	    {
		    var channelId = archiveOpeningEventArgs.ChannelId;
		    var openingDateTimeUtc = archiveOpeningEventArgs.OpeningDateTimeUtc;
		    // The viewer is shown, moved to the channel at the given time and told to mark the
		    // plate event once a frame arrives, then presented full screen.
		    this._archiveVideoViewer.Visibility = Visibility.Visible;
		    this._archiveVideoViewer.SwitchToChannel(channelId, openingDateTimeUtc);
		    this._archiveVideoViewer.VisualizeEventAfterFrameCame(PluginDefinition.PlateEventId, openingDateTimeUtc);
		    _reportFullScreenController.Present(this._archiveVideoViewer, false, true, true);
		    // The handler is added on each opening and removes itself in
		    // OnFullScreenControllerClosed, so it fires once per opening.
		    _reportFullScreenController.FullScreenClosed += OnFullScreenControllerClosed;
	    }

	    private void OnFullScreenControllerClosed()
	    {
		    this._archiveVideoViewer.Visibility = Visibility.Collapsed;
		    _reportFullScreenController.FullScreenClosed -= OnFullScreenControllerClosed;
	    }

		#region Regions

	    private Dictionary<Guid, ParkingZoneSettings> _parkingZones;

	    private Dictionary<string, CarRecord> _carRecords;

	    private DateTime _dateTimeBeginUtc;
	    private DateTime _dateTimeEndUtc;

	    /// <summary>
	    /// One viewer is reused for every archive opening and is collapsed whenever full screen
	    /// closes.
	    /// </summary>
	    private readonly ArchiveVideoViewer _archiveVideoViewer = new ArchiveVideoViewer();
		private Task _applyFilter;
	    private ParkingTrafficReportSettings _parkingTrafficReportSettings;

	    private ParkingTrafficReportSettingsVm _reportSettingsVm;
	    private ParkingTrafficReportPresentation _presentation;
	    private ParkingTrafficReportPresentationVm _presentationVm;

	    private ParkingTrafficReportExporter _exporter;
	    private ICarContext _carContext;
	    private IPluginClientToolSet _pluginToolSet;
	    private TrafficReportDataGenerator _reportDataGenerator;
	    private IFullScreenController _reportFullScreenController;

	    private ParkingTrafficReportData _parkingEntries;
		#endregion
    }
}
