using System;
using System.Collections.Generic;
using System.Linq;
using PlateRecognition.Client.Common;
using PlateRecognition.Client.Report.Parking.Traffic;
using PlateRecognition.Report.Parking.Counting;
using PlateRecognition.Settings;

namespace PlateRecognition.Client.Report.Parking.Counting
{
    /// <summary>
    /// The counting report's settings: the traffic report's filters and the step of the chart.
    /// </summary>
    internal class ParkingCountingReportSettingsVm : ParkingTrafficReportSettingsVm
    {
        public ParkingCountingReportSettingsVm(ICarContext carContext, Dictionary<Guid, ParkingZoneSettings> zones, Guid pluginId)
            : base(carContext, zones, pluginId)
        {
            ChartSteps = Enum.GetValues(typeof(ChartStep)).Cast<ChartStep>().ToList();
            SelectedChartStep = ChartStep.Hour;
        }

        public IReadOnlyList<ChartStep> ChartSteps { get; }

        public ChartStep SelectedChartStep
        {
            get => NotifyPropertyGet(() => SelectedChartStep);
            set => NotifyPropertySet(() => SelectedChartStep, value);
        }

        public new ParkingCountingReportFilterParams GetSearchOptions()
        {
            ParkingTrafficReportFilterParams filter = base.GetSearchOptions();
            return new ParkingCountingReportFilterParams(filter.ZoneIds, filter.Groups, filter.DateTimeBeginLocal, filter.DateTimeEndLocal,
                filter.FilterPlateString, SelectedChartStep);
        }
    }
}
