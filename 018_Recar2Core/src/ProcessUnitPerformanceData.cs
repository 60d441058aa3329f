namespace Recar2.ProcessUnit
{
    /// <summary>The frames a process unit took and dropped, in total and over the last second, and its frame rate.</summary>
    public sealed class ProcessUnitPerformanceData
    {
        public long TotalFrameCount { get; set; }

        public long LastTotalFrameCount { get; set; }

        public long MissingFrameCount { get; set; }

        public long LastMissingFrameCount { get; set; }

        public int Fps { get; set; }
    }
}
