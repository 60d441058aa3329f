using System.Threading;

namespace PlateRecognition.Client.Report
{
    partial class AutoMarshallCarReport
    {
        private void CreateSettingsReport()
        {
            if (_carReportSettingsVm != null)
            {
                _carReportSettingsVm.ReportChanging -= Reinitialize;
            }

            var controls = CarReportControls.Create(_carContext, PluginId, _pluginToolSet, _reportFullScreenController, _carPluginReportSettings,
                Reinitialize, () => BuildReportAsync(CancellationToken.None), RaiseSuccesCompletedSync);
            _carReportSettingsVm = controls.SettingsVm;
            _carReportSettings = controls.Settings;
            _carReportPresentation = controls.Presentation;
        }
    }
}
