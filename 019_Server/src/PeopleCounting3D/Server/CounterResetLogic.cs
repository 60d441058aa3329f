/*
 * Decides when periodic counter resets fall due, on a grid of whole periods counted from a start
 * time. The caller asks NeedToResetCounters, then snaps to the grid point with
 * CalculateNewLastResetTime and stores that point with SetLastResetTime.
 */
using System;

namespace PeopleCounting3D.Server
{
    internal sealed class CounterResetLogic
    {
        private readonly DateTime _startTimeUtc;
        private readonly TimeSpan _resetPeriod;

        private DateTime _lastTimeResetUtc;
        private bool _hasResetOnce;

        public CounterResetLogic(DateTime startTimeUtc, TimeSpan resetPeriod)
        {
            _startTimeUtc = startTimeUtc;
            // Backdating by one period makes the first check at or after the start time report a
            // reset.
            _lastTimeResetUtc = startTimeUtc - resetPeriod;
            _resetPeriod = resetPeriod;
        }

        public bool NeedToResetCounters(DateTime nowUtc)
        {
            if (_lastTimeResetUtc > nowUtc)
            {
                return false;
            }

            // A zero period resets once and then never again.
            if (_hasResetOnce && _resetPeriod.Equals(TimeSpan.Zero))
            {
                return false;
            }

            bool result = _lastTimeResetUtc + _resetPeriod <= nowUtc;

            _hasResetOnce |= result;

            return result;
        }

        public void SetLastResetTime(DateTime timeUtc)
        {
            _lastTimeResetUtc = timeUtc;
        }

        public DateTime CalculateNewLastResetTime(DateTime utcNow)
        {
            double elapsedTotalSeconds = (utcNow - _startTimeUtc).TotalSeconds;
            double resetPeriodSeconds = _resetPeriod.TotalSeconds;

            // Truncates to whole periods: start 00:00, period 1 h, now 02:30 gives 9000 / 3600 =
            // 2.5, cut to 2, so 7200 s and a result of 02:00.
            double secondsFromLastReset = (int)(elapsedTotalSeconds / resetPeriodSeconds) * resetPeriodSeconds;

            return _startTimeUtc.AddSeconds(secondsFromLastReset);
        }
    }
}
