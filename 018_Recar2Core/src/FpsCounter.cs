/*
 * Counts events per second. Increment bumps a counter from any thread, and a one-second timer
 * swaps it back to zero. The timer publishes the old count as Value and raises ValueChanged, on
 * the timer's thread, only when the value differs.
 */
using System;
using System.Threading;

namespace Recar2.Core
{
  public sealed class FpsCounter : IDisposable
  {
    private Timer _timer;
    private int _counter;
    private int _value;

    public event EventHandler ValueChanged;

    public FpsCounter()
    {
      var dueTime = TimeSpan.FromSeconds(1);
      _timer = new Timer(OnTimerTick, null, dueTime, dueTime);
    }

    public int Value
    {
      get { return Volatile.Read(ref _value); }
      private set
      {
        if (Interlocked.Exchange(ref _value, value) != value)
        {
          ValueChanged?.Invoke(this, EventArgs.Empty);
        }
      }
    }

    private void OnTimerTick(object state)
    {
      Value = Interlocked.Exchange(ref _counter, 0);
    }

    public void Increment()
    {
      Interlocked.Increment(ref _counter);
    }

    public void Dispose()
    {
      // The exchange makes a repeated Dispose a no-op.
      Interlocked.Exchange(ref _timer, null)?.Dispose();
    }
  }
}
