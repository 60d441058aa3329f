/*
 * Plugs the car plate report into the host reporting framework. It supplies the settings and
 * presentation controls, checks the settings before a build, turns them into a
 * CarReportSearchOptions state and hands that state to the presentation, which runs the search.
 * Initialize must run first: it validates its arguments, stores the toolset and creates the car
 * context before the settings report is created. CreateReportState reads the settings view model
 * and blocks while the query options are produced. Reinitialize rebuilds the context for the
 * database chosen in the settings and then raises a settings change.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Controls;

using Gardalor;
using Gardalor.GUI.Reports;
using Gardalor.Archiving;
using Gardalor.RealTimeFrameProviding;
using Gardalor.GUI;
using GUISDK;
using GUISDK.Reports;

using PlateRecognition.Client.Common;
using PlateRecognition.Common;
using Localization;

namespace PlateRecognition.Client.Report
{
    [ReportLocalizedName("AutoVPRSPlugin.AutomarshalFullPluginName")]
    [ReportAttachToPlugin("5E779E1C-6AC9-4561-A004-1F4B11760B31")]
    partial class AutoMarshallCarReport : BasePluginReport<CarReportSearchOptions>
    {
        /// <summary>
        /// This is the same GUID string as in the ReportAttachToPlugin attribute; PluginId and both
        /// CarContext.Create calls parse it.
        /// </summary>
        private const string carPluginId = "5E779E1C-6AC9-4561-A004-1F4B11760B31";

        private CarReportSettings _carReportSettings;
        private CarReportSettingsVm _carReportSettingsVm;
        private CarReportPresentation _carReportPresentation;
        private ICarContext _carContext;
        private IPluginClientToolSet _pluginToolSet;
        private CarPluginReportSettings _carPluginReportSettings;
        private IFullScreenController _reportFullScreenController;

        public override Guid PluginId { get { return Guid.Parse(carPluginId); } }

        public override string ButtonReportText { get { return Strings.AutoVPRSPlugin.Reports.CarReportButton; } }

        public override object GetSettingsControl()
        {
            return _carReportSettings;
        }

        public override object GetPresentationControl()
        {
            return _carReportPresentation;
        }

        public override bool IsAutoBuildReportAtStartup { get { return true; } }
        
        public override bool IsReportContentScrollDisabled
        {
            get { return true; }
        }

        public override void Initialize(
            IPluginClientToolSet pluginToolSet,
            IPluginReportSettings pluginReportSettings, 
            IFullScreenController reportFullScreenController)
        {
            // A null toolset or null settings throw ArgumentNullException before any field is
            // assigned; a null full-screen controller is accepted and stored.
            if (pluginToolSet == null)
            {
                throw new ArgumentNullException("pluginToolSet");
            }
            if (pluginReportSettings == null)
            {
                throw new ArgumentNullException("pluginReportSettings");
            }

            _pluginToolSet = pluginToolSet;
            // The as cast leaves this field null, without an error, when the settings object is of
            // another IPluginReportSettings type.
            _carPluginReportSettings = pluginReportSettings as CarPluginReportSettings;
            _reportFullScreenController = reportFullScreenController;

            // The first context is created with Guid.Empty; Reinitialize replaces it with a
            // context built from the settings view model's CurrentDatabase.
            _carContext = CarContext.Create(pluginToolSet, Guid.Empty, Guid.Parse(carPluginId));

            CreateSettingsReport();
        }
        
        /// <summary>
        /// The report counts as invalid while the settings view model is not ready to search, and
        /// the out exception comes from that view model.
        /// </summary>
        protected override bool IsInvalidInputParams(out ReportBuildingException exception)
        {
            return !_carReportSettingsVm.IsSearchReady(out exception);
        }

        /// <summary>
        /// Collects the selected channels, the query options and the time filter into the state
        /// that BuildReportInBackgroundThread later passes to the presentation.
        /// </summary>
        protected override CarReportSearchOptions CreateReportState()
        {
            var selectedChannels = _carReportSettingsVm.GetSelectedChannels();

            List<RawQueryOptions> queryOptions = null;

            // Task.Run(...).Wait() runs the blocking .Result on a pool thread and holds the caller
            // until the query options exist, so queryOptions is assigned by the time it is used
            // below.
            Task.Run(() =>
            {
                try
                {
                    queryOptions = _carReportSettingsVm.GetQueryOptions().Result;
                }
                catch (Exception e)
                {
                    PlateRecognitionCommon.Logger.LogException(e, "CreateReportState");
                    // On failure the search still runs with a single empty RawQueryOptions,
                    // because the archive provider issues one query per list entry.
                    queryOptions = new List<RawQueryOptions> { new RawQueryOptions() };
                }
            }).Wait();

            var selectedChannelsStrict = selectedChannels;
            var selectedCategories = SelectedItems<EventCategories>.CreateNothing();
            // Only events with the car report event id are requested.
            var eventIds = SelectedItemsStrict<Guid>.CreateStrictSelective(new List<Guid> {CarReportArchiveProvider.EventId});

            var options = new UnifiedLogEventsSearchParams(selectedChannelsStrict, selectedCategories,
                eventIds,
                _carReportSettingsVm.IsUseTimeFilter ? _carReportSettingsVm.FilterDateTimeLocalStart.ToUniversalTime() : DateTime.MinValue,
                _carReportSettingsVm.IsUseTimeFilter ? _carReportSettingsVm.FilterDateTimeLocalEnd.ToUniversalTime() : DateTime.UtcNow,
                SelectedItems<EventInitiatorTypes>.CreateNothing(),
                SelectedItems<Guid>.CreateNothing(),
                _carReportSettingsVm.FilterIsUseBackwardOrder,
                0,
                105,
                null,
                default(ArchiveDbDataComparisonTypes));

            return new CarReportSearchOptions(queryOptions, options);
        }

        protected override void BuildReportInBackgroundThread(
            CarReportSearchOptions pluginCarReportState, 
            IReportBuildingContext reportBuildingContext)
        {
            // The presentation control receives the whole state object and does the searching.
            _carReportPresentation.StartSearch(pluginCarReportState);
        }

        /// <summary>
        /// The context is replaced before the settings report is rebuilt, and only then is the
        /// settings change raised, so listeners see the new database.
        /// </summary>
        private void Reinitialize()
        {
            _carContext = CarContext.Create(_carReportSettingsVm.CurrentDatabase, _pluginToolSet, this.PluginId);

            CreateSettingsReport();

            RaiseSettingsChanged();
        }
    }
}
