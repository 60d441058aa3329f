using System;

namespace Gardalor.Config
{
    /// <summary>
    /// When a replication server copies the archive: a start time and a longest duration in hours,
    /// either one pair for every day (StartTime, MaxDurationInHoursD) or one per weekday (1 is Monday).
    /// </summary>
    [Serializable, GardalorSerializable]
    public class ReplicationSheduler
    {
        /// <summary>The schedule is in force (replication starts by it).</summary>
        public bool IsActive { get; set; }

        public DateTime StartTime { get; set; }
        public double MaxDurationInHoursD { get; set; }
        public DateTime StartTime1 { get; set; }
        public double MaxDurationInHoursD1 { get; set; }
        public DateTime StartTime2 { get; set; }
        public double MaxDurationInHoursD2 { get; set; }
        public DateTime StartTime3 { get; set; }
        public double MaxDurationInHoursD3 { get; set; }
        public DateTime StartTime4 { get; set; }
        public double MaxDurationInHoursD4 { get; set; }
        public DateTime StartTime5 { get; set; }
        public double MaxDurationInHoursD5 { get; set; }
        public DateTime StartTime6 { get; set; }
        public double MaxDurationInHoursD6 { get; set; }
        public DateTime StartTime7 { get; set; }
        public double MaxDurationInHoursD7 { get; set; }
    }
}
