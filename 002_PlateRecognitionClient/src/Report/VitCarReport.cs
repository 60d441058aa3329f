/*
 * Car report that lists plate recognition events from the archive and builds itself on startup.
 * Initialize checks its arguments, keeps the tool set, report settings and full-screen controller,
 * creates a car context and calls CreateSettingsReport. IsInvalidInputParams asks the settings
 * view model whether the search is ready, and CreateReportState turns that view model's channels,
 * query options and time filter into CarReportSearchOptions. BuildReportInBackgroundThread hands
 * those options to the presentation, which runs the search. Reinitialize creates a new context for
 * the database picked in the settings and rebuilds the controls.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.GUI;
using Gardalor.GUI.Reports;
using Gardalor.RealTimeFrameProviding;
using GUISDK.Reports;
using PlateRecognition.Client.Common;
using PlateRecognition.Common;

namespace PlateRecognition.Client.Report
{
    [ReportAttachToPlugin("B102C212-4E53-3BA0-83A3-E761274BCBA9")]
    [ReportLocalizedName("AutoVPRSPlugin.VitFullPluginName")]
    internal partial class VitCarReport : BasePluginReport<CarReportSearchOptions>
    {
        private CarReportSettings _carReportSettings;
        private CarReportSettingsVm _carReportSettingsVm;
        private CarReportPresentation _carReportPresentation;

        private ICarContext _carContext;

        private IPluginReportSettings _pluginReportSettings;
        private IFullScreenController _reportFullScreenController;
        private IPluginClientToolSet _pluginToolSet;

        /// <summary>
        /// Стандартный конструктор.
        /// </summary>
        public VitCarReport()
        {
        }

        /// <summary>
        /// <see cref="BasePluginReport{IPluginReportState}.PluginId"/>
        /// </summary>
        public override Guid PluginId => Guid.Parse("B102C212-4E53-3BA0-83A3-E761274BCBA9");

        /// <summary>
        /// <see cref="IReport.ButtonReportText"/>
        /// </summary>
        public override string ButtonReportText => Strings.AutoVPRSPlugin.Reports.CarReportButton;

        /// <summary>
        /// <see cref="BaseReport{IPluginReportState}.GetSettingsControl"/>
        /// </summary>
        public override object GetSettingsControl()
        {
            return _carReportSettings;
        }

        /// <summary>
        /// <see cref="BaseReport{IPluginReportState}.GetPresentationControl"/>
        /// </summary>
        public override object GetPresentationControl()
        {
            return _carReportPresentation;
        }

        /// <summary>
        /// <see cref="BaseReport{IPluginReportState}.IsAutoBuildReportAtStartup"/>
        /// </summary>
        public override bool IsAutoBuildReportAtStartup => true;

        public override bool IsReportContentScrollDisabled => true;

        /// <summary>
        /// <see cref="IPluginToolSet.Initialize(IPluginClientToolSet, IPluginReportSettings, IFullScreenController)"/>
        /// </summary>
        /// <param name="pluginToolSet">Интерфейс методов инструментария плагина.</param>
        /// <param name="pluginReportSettings">Плагин словаря.</param>
        /// <param name="reportFullScreenController">Контроллер, обеспечивающий работу системы в полноэкранном режиме окна по требованию плагина отчета.</param>
        public override void Initialize(IPluginClientToolSet pluginToolSet,
            IPluginReportSettings pluginReportSettings, IFullScreenController reportFullScreenController)
        {
            if (pluginToolSet == null)
            {
                throw new ArgumentNullException("pluginToolSet");
            }
            if (pluginReportSettings == null)
            {
                throw new ArgumentNullException("pluginReportSettings");
            }

            _pluginToolSet = pluginToolSet;
            _pluginReportSettings = pluginReportSettings;
            _reportFullScreenController = reportFullScreenController;
            // The context starts on Guid.Empty; Reinitialize replaces it with one for the database
            // chosen in the settings.
            _carContext = CarContext.Create(pluginToolSet, Guid.Empty, PluginId);
            CreateSettingsReport();
        }

        protected override bool IsInvalidInputParams(out ReportBuildingException exception)
        {
            // A build is refused while the settings view model says the search is not ready, and
            // the exception it supplies is passed out.
            return !_carReportSettingsVm.IsSearchReady(out exception);
        }

        protected override CarReportSearchOptions CreateReportState()
        {
            var selectedChannels =
                _carReportSettingsVm.GetSelectedChannels();

            // GetQueryOptions runs inside Task.Run so its continuations do not need the calling
            // thread's synchronization context, and Wait blocks until the list is assigned.
            List<RawQueryOptions> rawQueryOptions = null;
            Task.Run(() =>
                {
                    try
                    {
                        rawQueryOptions = _carReportSettingsVm.GetQueryOptions().Result;
                    }
                    catch (Exception exception)
                    {
                        PlateRecognitionCommon.Logger.LogException(exception, nameof(CreateReportState));
                        // On failure the search still runs, with a single default RawQueryOptions.
                        rawQueryOptions = new List<RawQueryOptions> { new RawQueryOptions() };
                    }
                })
                .Wait();

            // Only events with CarReportArchiveProvider.EventId on the selected channels are
            // searched; categories, initiator types and the other Guid filter are passed as
            // CreateNothing selections. With the time filter off the period runs from
            // DateTime.MinValue to the current UTC time; with it on, the local start and end are
            // converted to UTC.
            var unifiedLogEventsSearchParams = new UnifiedLogEventsSearchParams(
                selectedChannels,
                SelectedItems<EventCategories>.CreateNothing(),
                SelectedItemsStrict<Guid>.CreateStrictSelective(
                    new List<Guid>
                    {
                        CarReportArchiveProvider.EventId
                    }),
                _carReportSettingsVm.IsUseTimeFilter
                    ? _carReportSettingsVm.FilterDateTimeLocalStart.ToUniversalTime()
                    : DateTime.MinValue,
                _carReportSettingsVm.IsUseTimeFilter
                    ? _carReportSettingsVm.FilterDateTimeLocalEnd.ToUniversalTime()
                    : DateTime.UtcNow, // hack for InfiniteFuture
                SelectedItems<EventInitiatorTypes>.CreateNothing(),
                SelectedItems<Guid>.CreateNothing(),
                _carReportSettingsVm.FilterIsUseBackwardOrder,
                0,
                105);

            return new CarReportSearchOptions(rawQueryOptions, unifiedLogEventsSearchParams);
        }

        protected override void BuildReportInBackgroundThread(CarReportSearchOptions pluginCarReportState,
            IReportBuildingContext reportBuildingContext)
        {
            // The presentation runs the search with these options.
            _carReportPresentation.StartSearch(pluginCarReportState);
        }

        private void Reinitialize()
        {
            // Creates a context for the database chosen in the settings view model, rebuilds the
            // controls and tells the host the settings changed.
            _carContext = Common.CarContext.Create(_carReportSettingsVm.CurrentDatabase, _pluginToolSet, PluginId);
            CreateSettingsReport();

            RaiseSettingsChanged();
        }
    }
}
