using System;
using System.Collections.Generic;
using System.Linq;

namespace Gardalor.Config
{
    /// <summary>
    /// The intervals of one day of a schedule, each with its status. Times are kept on StandartDay,
    /// so only the time of day counts.
    /// </summary>
    [Serializable]
    public class DayIntervals
    {
        public static readonly DateTime StandartDay = new DateTime(2000, 1, 1);

        public List<DateTime> From { get; set; } = new List<DateTime>();

        public List<DateTime> To { get; set; } = new List<DateTime>();

        public List<SelectedStatus> Statuses { get; set; } = new List<SelectedStatus>();

        public void AddInterval(DateTime from, DateTime to, SelectedStatus status)
        {
            From.Add(from);
            To.Add(to);
            Statuses.Add(status);
        }

        public void SetAllIntervals(IEnumerable<DateTime> from, IEnumerable<DateTime> to, IEnumerable<SelectedStatus> statuses)
        {
            From = from.ToList();
            To = to.ToList();
            Statuses = statuses.ToList();
        }

        public List<DateTime> GetAllFrom() => From.ToList();

        public List<DateTime> GetAllTo() => To.ToList();

        public List<SelectedStatus> GetAllSelectedStatus() => Statuses.ToList();
    }
}
