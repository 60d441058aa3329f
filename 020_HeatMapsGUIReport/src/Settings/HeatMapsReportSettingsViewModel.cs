using System;
using System.Collections.Generic;
using System.Drawing;
using Gardalor;
using GUISDK.Helpers;

namespace HeatMaps.GUI.Report.Settings
{
    /// <summary>
    /// The heat maps report's settings as the user sets them: the days, the time of day from and to, the
    /// pictures' size and the colour legend. Each change is told through SettingsWasChanged.
    /// </summary>
    public class HeatMapsReportSettingsViewModel : BaseViewModel
    {
        private readonly IPluginClientToolSet _clientToolSet;

        public HeatMapsReportSettingsViewModel(IPluginClientToolSet clientToolSet)
        {
            _clientToolSet = clientToolSet;
            StartPeriod = DateTime.Today.AddDays(-1);
            EndPeriod = DateTime.Today;
            TimeMaxHours = 23;
            TimeMaxMinutes = 59;
            ReportSize = new Size(640, 480);
            PropertyChanged += (sender, e) => SettingsWasChanged?.Invoke(this);
        }

        public event Action<HeatMapsReportSettingsViewModel> SettingsWasChanged;

        public DateTime StartPeriod
        {
            get { return NotifyPropertyGet(() => StartPeriod); }
            set { NotifyPropertySet(() => StartPeriod, value); }
        }

        public DateTime EndPeriod
        {
            get { return NotifyPropertyGet(() => EndPeriod); }
            set { NotifyPropertySet(() => EndPeriod, value); }
        }

        public int TimeMinHours
        {
            get { return NotifyPropertyGet(() => TimeMinHours); }
            set { NotifyPropertySet(() => TimeMinHours, value); }
        }

        public int TimeMinMinutes
        {
            get { return NotifyPropertyGet(() => TimeMinMinutes); }
            set { NotifyPropertySet(() => TimeMinMinutes, value); }
        }

        public int TimeMaxHours
        {
            get { return NotifyPropertyGet(() => TimeMaxHours); }
            set { NotifyPropertySet(() => TimeMaxHours, value); }
        }

        public int TimeMaxMinutes
        {
            get { return NotifyPropertyGet(() => TimeMaxMinutes); }
            set { NotifyPropertySet(() => TimeMaxMinutes, value); }
        }

        public Size ReportSize
        {
            get { return NotifyPropertyGet(() => ReportSize); }
            set { NotifyPropertySet(() => ReportSize, value); }
        }

        public HeatMapColorLegendType HmImageGenerator
        {
            get { return NotifyPropertyGet(() => HmImageGenerator); }
            set
            {
                NotifyPropertySet(() => HmImageGenerator, value);
                IsColorLegendTypeChanged = true;
            }
        }

        /// <summary>The settings changed since the report was last built.</summary>
        public bool IsRequestUpdated { get; set; }

        public bool IsColorLegendTypeChanged { get; set; }

        /// <summary>The request for the channels and period (UTC); null when no channel is chosen or the period is empty.</summary>
        public HeatMapRequest FillRequest(Guid displayedChannel, List<Guid> channels, DateTime start, DateTime end)
        {
            if (channels.Count == 0 || start >= end)
            {
                return null;
            }
            IsRequestUpdated = true;
            return new HeatMapRequest(channels.Contains(displayedChannel) ? displayedChannel : channels[0], channels, start, end);
        }

        public HeatMapsReportSettings GetHeatMapReportMultiChannelSettings(List<Guid> channels, HeatMapRequest request, Size reportSize,
            HeatMapColorLegendType colorLegendType)
        {
            return new HeatMapsReportSettings(channels, request, reportSize, colorLegendType);
        }
    }
}
