/*
 * Wraps a scheduled-report settings editor so it can be used through the report-settings
 * interface. It builds a view model from the parking-zone list, makes it the DataContext and turns
 * the view model's validity-change notifications into SettingsChanged. Settings and validity are
 * read directly from the view model. Capability is fixed at construction and is re-announced only
 * when NotifyCapabilityChanged is called.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Gardalor.ScheduledReports;
using PlateRecognition.Settings;

namespace PlateRecognition.Client.Configurator.ScheduledReports
{
    internal partial class ScheduledReportSettingsControl : UserControl, IScheduledReportCustomSettings
    {
        public ScheduledReportSettingsControl(IEnumerable<ParkingZoneSettings> parkingZonesList, IScheduledReportCapability scheduledReportCapability)
        {
            Capability = scheduledReportCapability;
            InitializeComponent();
            ViewModel = new ScheduledReportSettingsEditorVm(parkingZonesList);
            // The DataContext is assigned after InitializeComponent, so the XAML bindings resolve
            // against this view model once the tree exists.
            DataContext = ViewModel;
            ViewModel.AreAllPropertiesValidChanged += OnAreAllPropertiesValidChanged;
        }

        public event Action<IScheduledReportCapability> CapabilityChanged;

        public ScheduledReportSettingsEditorVm ViewModel { get; }
        public IScheduledReportCapability Capability { get; }
        public event Action SettingsChanged;

        public bool AreSettingsValid => ViewModel.AreAllPropertiesValid;

        public IScheduledReportSettings GetReportSettings()
        {
            return ViewModel.GetReportSettings();
        }

        public void SetReportPeriod(TimeSpan period)
        {
        }

        public void NotifyCapabilityChanged()
        {
            CapabilityChanged?.Invoke(Capability);
        }

        /// <summary>
        /// SettingsChanged is raised only when the view model reports that its overall validity
        /// changed.
        /// </summary>
        private void OnAreAllPropertiesValidChanged()
        {
            SettingsChanged?.Invoke();
        }
    }

}
