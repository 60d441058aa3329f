/*
 * Spaces out repeated waits. Each call to WaitSettleTimeoutAsync sleeps for whatever is left of
 * the timeout since construction or since the previous call, then restarts the clock. The
 * stopwatch is the only state carried from one call to the next.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

public class DeadlineDelay
{        
    private const int _settleTimeoutMs = 50;

    private readonly long _timeoutMs;
    private readonly Stopwatch _stopwatch;

    public DeadlineDelay(long timeoutMs)
    {
        _timeoutMs = timeoutMs;
        _stopwatch = Stopwatch.StartNew();
    }

    public async Task WaitSettleTimeoutAsync(CancellationToken cancellationToken)
    {
        _stopwatch.Stop();

        try
        {
            long timeElapsedMs = _stopwatch.ElapsedMilliseconds;
            if (timeElapsedMs >= 0d && timeElapsedMs < _timeoutMs)
            {
                double timeRemainingMs = _timeoutMs - timeElapsedMs;
                // Remainders under 50 ms are skipped. With a 200 ms timeout, 170 ms elapsed leaves
                // 30 ms and no wait, while 120 ms elapsed gives an 80 ms delay.
                if (timeRemainingMs >= _settleTimeoutMs)
                {
                    TimeSpan timeSpan = TimeSpan.FromMilliseconds(timeRemainingMs);
                    await Task.Delay(timeSpan, cancellationToken);
                }
            }
        }
        finally
        {
            // This runs even when the delay is cancelled, so the next interval is always measured
            // from this point.
            _stopwatch.Restart();
        }
    }
}
