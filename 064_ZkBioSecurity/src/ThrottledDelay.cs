/*
 * Spaces successive operations at least a set interval apart. Each WaitAsync sleeps for whatever
 * part of the interval has not passed since the previous call returned, or since construction, and
 * then restarts the clock.
 */
using Newtonsoft.Json;
using System;
using System.Threading;
using System.Threading.Tasks;

internal class ThrottledDelay
{
    private const int MinDelayMilliseconds = 50;
    private readonly long _intervalMilliseconds;
    private readonly System.Diagnostics.Stopwatch _stopwatch;
    public ThrottledDelay(long intervalMilliseconds)
    {
        _intervalMilliseconds = intervalMilliseconds;
        _stopwatch = System.Diagnostics.Stopwatch.StartNew();
    }
    public async System.Threading.Tasks.Task WaitAsync(System.Threading.CancellationToken cancellationToken)
    {
        TimeSpan delay;
        try
        {
            _stopwatch.Stop();
            long elapsed = _stopwatch.ElapsedMilliseconds;
            // With an interval of 1000, an elapsed time of 300 waits 700 ms. An elapsed time of
            // 980 leaves 20, which is under 50, so there is no wait.
            if (
                elapsed >= 0 &&
                elapsed < _intervalMilliseconds)
            {
                long remaining =
                    _intervalMilliseconds - elapsed;
                if (remaining >= MinDelayMilliseconds)
                {
                    delay = System.TimeSpan.FromMilliseconds(
                        remaining);
                    await System.Threading.Tasks.Task.Delay(delay, cancellationToken);
                }
            }
        }
        finally
        {
            // Runs even when the delay is cancelled, so the next interval always counts from this
            // return.
            _stopwatch.Restart();
        }
    }
}
