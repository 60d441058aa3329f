using System;
using AutoVPRSPlugin;

namespace PlateRecognition.Export
{
    /// <summary>
    /// One row of the plate-event export. The public properties are the columns, in this order;
    /// rows sort by time.
    /// </summary>
    public class AutoVPRSExportResult : IComparable
    {
        public DateTime TimeUtc { get; set; }

        public string PlateText { get; set; }

        public string PlateTextFormat { get; set; }

        public string LastName { get; set; }

        public string FirstName { get; set; }

        public string Patronymic { get; set; }

        public string CarBrand { get; set; }

        public string CarColor { get; set; }

        public string Groups { get; set; }

        public string Channels { get; set; }

        public string Direction { get; set; }

        public string AdditionalInfo { get; set; }

        public double Reliability { get; set; }

        public double Speed { get; set; }

        public Guid ChannelId { get; set; }

        public PlateRecognizedEvent PlateEvent { get; set; }

        public int CompareTo(object obj)
        {
            return TimeUtc.CompareTo(((AutoVPRSExportResult)obj).TimeUtc);
        }
    }
}
