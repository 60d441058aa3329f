using System;
using Gardalor;
using Gardalor.GUI;
using GUISDK.Reports;
using PlateRecognition.Client.Common;
using PlateRecognition.Common;

namespace PlateRecognition.Client.Report
{
    /// <summary>
    /// The settings panel and the presentation of a plate report (both engines' reports), built for a
    /// car context: the settings start from the plate filter the report was opened with.
    /// </summary>
    internal sealed class CarReportControls
    {
        private CarReportControls(CarReportSettingsVm settingsVm, CarReportSettings settings, CarReportPresentation presentation)
        {
            SettingsVm = settingsVm;
            Settings = settings;
            Presentation = presentation;
        }

        public CarReportSettingsVm SettingsVm { get; }

        public CarReportSettings Settings { get; }

        public CarReportPresentation Presentation { get; }

        /// <param name="reinitialize">Run when the user picks another database.</param>
        /// <param name="buildReport">Run when the settings ask for the report to be built again.</param>
        /// <param name="searchFinished">Run when the presentation finished a search.</param>
        public static CarReportControls Create(ICarContext carContext, Guid pluginId, IPluginClientToolSet pluginToolSet,
            IFullScreenController fullScreenController, CarPluginReportSettings openedWith, Action reinitialize, Action buildReport,
            Action searchFinished)
        {
            var settingsVm = new CarReportSettingsVm(carContext, pluginId) { FilterPlateString = openedWith?.FilterString };
            settingsVm.ReportChanging += reinitialize;
            settingsVm.ShouldStartBuildReport += () =>
            {
                try
                {
                    buildReport();
                }
                catch (ReportBuildingException e)
                {
                    PlateRecognitionCommon.Logger.LogException(e, "The plate report was not built");
                }
            };
            var presentation = new CarReportPresentation(carContext, fullScreenController, pluginToolSet, pluginId, settingsVm);
            presentation.SearchFinished += searchFinished;
            return new CarReportControls(settingsVm, new CarReportSettings { DataContext = settingsVm }, presentation);
        }
    }
}
