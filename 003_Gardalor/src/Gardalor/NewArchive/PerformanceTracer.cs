using System.Diagnostics;

namespace Gardalor.NewArchive
{
    /// <summary>Times a step of the archive and logs it when it took longer than the threshold (ms).</summary>
    internal class PerformanceTracer
    {
        private readonly int _thresholdMs;
        private readonly Stopwatch _stopwatch = Stopwatch.StartNew();
        private string _description = string.Empty;

        public PerformanceTracer(int thresholdMs)
        {
            _thresholdMs = thresholdMs;
        }

        public void SetCustomDescription(string description)
        {
            _description = description;
        }

        public void HighSpeedStop(string step)
        {
            _stopwatch.Stop();
            if (_stopwatch.ElapsedMilliseconds > _thresholdMs)
            {
                ApplicationLog.Log.LogInfo(string.Format("{0} {1} took {2} ms", step, _description, _stopwatch.ElapsedMilliseconds));
            }
        }
    }
}
