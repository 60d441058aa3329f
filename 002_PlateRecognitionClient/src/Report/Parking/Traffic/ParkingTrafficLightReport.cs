/*
 * Declares one concrete parking traffic report, bound to its plugin by the attribute and by
 * PluginId, and the fixed filter parameters that BaseParkingTrafficReport gets from
 * CreateReportState and uses in ApplyFilter.
 */
using System;
using System.Collections.Generic;
using Gardalor.GUI.Reports;

namespace PlateRecognition.Client.Report.Parking.Traffic
{
    /// <summary>
    /// The attribute and PluginId hold the same identifier string; PluginId also picks the general
    /// settings that supply the parking zones, so both must change together.
    /// </summary>
    [ReportAttachToPlugin("5E779E1C-6AC9-4561-A004-1F4B11760B31")]
    [ReportLocalizedName("AutoVPRSPlugin.Reports.TrafficReportLightTitle")]
    internal class ParkingTrafficLightReport : BaseParkingTrafficReport
    {
        /// <summary>
        /// <see cref="BaseParkingTrafficReport.PluginId"/>
        /// </summary>
        public override Guid PluginId =>
            System.Guid.Parse("5E779E1C-6AC9-4561-A004-1F4B11760B31");
    }

    /// <summary>
    /// Представление данных поиска - параметров фильтра отчёта.
    /// </summary>
    internal class ParkingTrafficReportFilterParams
    {
        /// <summary>
        /// Begin and end are local times; ApplyFilter converts them to UTC before querying.
        /// </summary>
        public ParkingTrafficReportFilterParams(
            List<Guid> groups, IReadOnlyList<Guid> zoneIds,
            DateTime dateTimeBeginLocal, DateTime dateTimeEndLocal, string filterPlateString,
            bool onlyOverdueEntries, IReadOnlyList<int> directions,
            TimeSpan minInterval, TimeSpan maxInterval)
        {
            Groups = groups;
            ZoneIds = zoneIds;
            DateTimeBeginLocal = dateTimeBeginLocal;
            DateTimeEndLocal = dateTimeEndLocal;
            FilterPlateString = filterPlateString;
            OnlyOverdueEntries = onlyOverdueEntries;
            Directions = directions;
            MinParkingInterval = minInterval;
            MaxParkingInterval = maxInterval;
        }

        public List<Guid> Groups { get; }

        public IReadOnlyList<Guid> ZoneIds { get; }

        public DateTime DateTimeBeginLocal { get; }

        public DateTime DateTimeEndLocal { get; }

        public string FilterPlateString { get; }

        public bool OnlyOverdueEntries { get; }

        public IReadOnlyList<int> Directions { get; }

        /// <summary>
        /// MinParkingInterval, MaxParkingInterval, Directions and OnlyOverdueEntries go to the data
        /// generator, not to the event query.
        /// </summary>
        public TimeSpan MinParkingInterval { get; }

        public TimeSpan MaxParkingInterval { get; }
    }
}
