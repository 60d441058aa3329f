using System;
using FaceRecognition.Client.Common;
using FaceRecognition.Client.FaceDatabase;
using FaceRecognition.Client.Report.Export;
using Gardalor;
using Gardalor.GUI;
using Gardalor.GUI.Reports;
using GUISDK.Helpers;
using GUISDK.Reports;

namespace FaceRecognition.Client.Report
{
    /// <summary>
    /// The face event report of a face analyst (complete or light): the face events of its channels in
    /// a time span, with the persons of the database and their photos from the archive, filtered by
    /// groups or one record (as the face database opens it), exported to PDF, CSV or XLS.
    /// </summary>
    internal abstract class FaceReport : BasePluginReport<FaceReportSearchOptions>
    {
        private IFaceContext _faceContext;
        private FaceReportSettingsVm _settingsVm;
        private FaceReportSettings _settings;
        private FaceReportPresentation _presentation;
        private FaceReportPresentationVm _presentationVm;

        public override string ButtonReportText => Localization.Strings.FaceRecognitionPlugin.Reports.ReportButton;

        public override bool IsAutoBuildReportAtStartup => true;

        public override bool IsReportContentScrollDisabled => true;

        public override object GetSettingsControl() => _settings;

        public override object GetPresentationControl() => _presentation;

        public override void Initialize(IPluginClientToolSet pluginToolSet, IPluginReportSettings pluginReportSettings, IFullScreenController reportFullScreenController)
        {
            _faceContext = FaceContext.Create(PluginId, pluginToolSet, Guid.Empty);
            _settingsVm = new FaceReportSettingsVm(_faceContext, (pluginReportSettings as FacePluginReportSettings)?.RecordId ?? Guid.Empty);
            _settingsVm.ExportRequested += Export;
            _presentationVm = new FaceReportPresentationVm(new FaceReportArchiveProvider(_faceContext, pluginToolSet, false), PluginId);
            _settings = new FaceReportSettings { DataContext = _settingsVm };
            _presentation = new FaceReportPresentation { DataContext = _presentationVm };
        }

        public override void Dispose()
        {
            _presentationVm?.ArchiveProvider.Dispose();
            _presentation?.Dispose();
        }

        protected override bool IsInvalidInputParams(out ReportBuildingException exception)
        {
            string error = _settingsVm.GetError();
            exception = error == null ? null : new ReportBuildingException(error);
            return exception != null;
        }

        protected override FaceReportSearchOptions CreateReportState()
        {
            return _settingsVm.GetSearchOptions();
        }

        protected override void BuildReportInBackgroundThread(FaceReportSearchOptions reportState, IReportBuildingContext reportBuildingContext)
        {
            _presentationVm.ArchiveProvider.SetParams(reportState, reportBuildingContext, false, true);
            Invoking.InvokeIfRequired(() =>
            {
                _presentation.ListView.StartSearch(_presentationVm.ArchiveProvider);
                RaiseSuccesCompletedSync();
            });
        }

        private void Export(FaceReportExportFormat format)
        {
            var dialog = new Microsoft.Win32.SaveFileDialog { FileName = "FaceReport", DefaultExt = "." + format.ToString().ToLowerInvariant() };
            if (dialog.ShowDialog() == true)
            {
                _presentationVm.Export(format, dialog.FileName, _settingsVm.IsShortFormat, false);
            }
        }
    }

    /// <summary>The complete module's face report.</summary>
    [ReportAttachToPlugin("F5F3730A-715B-402D-A660-EAAE2832A613")]
    [ReportLocalizedName("Plugins.FaceRecognitionComplete.PluginName")]
    internal sealed class CompleteFaceReport : FaceReport
    {
        public override Guid PluginId => ClientFaceUtils.CompleteAnalystId;
    }

    /// <summary>The light module's face report.</summary>
    [ReportAttachToPlugin("74C3C7B3-21CC-440d-9AE4-8A041EADC240")]
    [ReportLocalizedName("Plugins.FaceRecognitionLight.PluginName")]
    internal sealed class LightFaceReport : FaceReport
    {
        public override Guid PluginId => ClientFaceUtils.LightAnalystId;
    }
}
