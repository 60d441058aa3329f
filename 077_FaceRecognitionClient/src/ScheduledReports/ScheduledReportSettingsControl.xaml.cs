using System;
using System.Windows.Controls;
using FaceRecognition.Client.Common;
using FaceRecognition.Settings;
using Gardalor.ScheduledReports;

namespace FaceRecognition.Client.ScheduledReports
{
    /// <summary>The face analysts' part of the configurator's scheduled report page: the face groups to report on.</summary>
    internal partial class ScheduledReportSettingsControl : UserControl, IScheduledReportCustomSettings
    {
        public ScheduledReportSettingsControl(IFaceContext faceContext, FaceRecognitionScheduledReportSettings settings, IScheduledReportCapability capability)
        {
            Capability = capability;
            InitializeComponent();
            ViewModel = new ScheduledReportSettingsEditorVm();
            DataContext = ViewModel;
            Loading = ViewModel.InitializeAsync(faceContext, settings);
        }

        public event Action<IScheduledReportCapability> CapabilityChanged;

        public event Action SettingsChanged;

        public ScheduledReportSettingsEditorVm ViewModel { get; }

        public System.Threading.Tasks.Task Loading { get; }

        public IScheduledReportCapability Capability { get; }

        public bool AreSettingsValid => true;

        public IScheduledReportSettings GetReportSettings()
        {
            return ViewModel.GetReportSettings();
        }

        /// <summary>The period doesn't change these settings.</summary>
        public void SetReportPeriod(TimeSpan period)
        {
        }

        public void NotifyCapabilityChanged()
        {
            CapabilityChanged?.Invoke(Capability);
            SettingsChanged?.Invoke();
        }
    }
}
