using System;
using System.Windows;
using FaceRecognition.Client.Common;

namespace FaceRecognition.Client.Report.VisitorReport
{
    /// <summary>The visitors report's settings control (VisitorReportSettingsVm) and its export button.</summary>
    internal partial class VisitorReportSettings
    {
        private VisitorReportSettingsVm _viewModel;

        public VisitorReportSettings()
        {
            InitializeComponent();
        }

        public event Action ReportExported;

        public event Action ReportChanging;

        public FaceDatabaseDescription CurrentDatabase => _viewModel.CurrentDatabase;

        public void Initialize(IFaceContext faceContext)
        {
            _viewModel = new VisitorReportSettingsVm(faceContext);
            _viewModel.ReportChanging += () => ReportChanging?.Invoke();
            DataContext = _viewModel;
        }

        public void InitializeChannelTree()
        {
            _viewModel.InitializeChannelTree(ChannelsTree);
        }

        public bool AreInputParamsInvalid(out string errorMessage)
        {
            return _viewModel.AreInputParamsInvalid(out errorMessage);
        }

        public VisitorsReportSearchOptions GetSearchOptions()
        {
            return _viewModel.GetSearchOptions();
        }

        private void OnExportButtonClick(object sender, RoutedEventArgs e)
        {
            ReportExported?.Invoke();
        }
    }
}
