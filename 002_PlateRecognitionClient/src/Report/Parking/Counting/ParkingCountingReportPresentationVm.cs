using System;
using System.Collections.Generic;
using System.Linq;
using GUISDK.Helpers;
using PlateRecognition.Report.Parking.Counting;

namespace PlateRecognition.Client.Report.Parking.Counting
{
    /// <summary>
    /// The counting report: the entries and exits of each period of the zones, and the cars counted at
    /// each step of the chart.
    /// </summary>
    internal class ParkingCountingReportPresentationVm : BaseViewModel
    {
        public IReadOnlyList<ParkingCountingGeneralRecord> GeneralRecords
        {
            get => NotifyPropertyGet(() => GeneralRecords);
            private set => NotifyPropertySet(() => GeneralRecords, value);
        }

        public IReadOnlyList<ParkingCountingDetailedReportItemVm> DetailedItems
        {
            get => NotifyPropertyGet(() => DetailedItems);
            private set => NotifyPropertySet(() => DetailedItems, value);
        }

        public ChartStep ChartStep
        {
            get => NotifyPropertyGet(() => ChartStep);
            private set => NotifyPropertySet(() => ChartStep, value);
        }

        public DateTime DateTimeBeginLocal
        {
            get => NotifyPropertyGet(() => DateTimeBeginLocal);
            private set => NotifyPropertySet(() => DateTimeBeginLocal, value);
        }

        public DateTime DateTimeEndLocal
        {
            get => NotifyPropertyGet(() => DateTimeEndLocal);
            private set => NotifyPropertySet(() => DateTimeEndLocal, value);
        }

        public void FillReportResult(ParkingCountingReportData reportData, ChartStep chartStep, DateTime dateTimeBeginUtc, DateTime dateTimeEndUtc)
        {
            ChartStep = chartStep;
            DateTimeBeginLocal = dateTimeBeginUtc.ToLocalTime();
            DateTimeEndLocal = dateTimeEndUtc.ToLocalTime();
            GeneralRecords = reportData.GeneralRecords;
            DetailedItems = reportData.CompactRecords.Select(record => new ParkingCountingDetailedReportItemVm(record)).ToList();
        }
    }
}
