using System;
using System.Threading;
using System.Windows.Threading;

/// <summary>
/// A timer created stopped: once started, it calls its tick every interval on the dispatcher (at the
/// priority given) or, without a dispatcher, on a pool thread; a tick is not started again before the
/// last one ended.
/// </summary>
public class ServerStatusTimer : IDisposable
{
    private readonly TimeSpan _interval;
    private readonly DispatcherPriority _priority;
    private readonly EventHandler _tick;
    private readonly Dispatcher _dispatcher;
    private readonly Timer _timer;
    private int _ticking;

    public ServerStatusTimer(TimeSpan interval, DispatcherPriority priority, EventHandler tick, Dispatcher dispatcher)
    {
        _interval = interval;
        _priority = priority;
        _tick = tick;
        _dispatcher = dispatcher;
        _timer = new Timer(OnTimer);
    }

    public void Start()
    {
        _timer.Change(_interval, _interval);
    }

    public void Stop()
    {
        _timer.Change(Timeout.Infinite, Timeout.Infinite);
    }

    public void Dispose()
    {
        _timer.Dispose();
    }

    private void OnTimer(object state)
    {
        if (Interlocked.Exchange(ref _ticking, 1) == 1)
            return;
        if (_dispatcher == null)
            Tick();
        else
            _dispatcher.BeginInvoke(_priority, new Action(Tick));
    }

    private void Tick()
    {
        try
        {
            _tick(this, EventArgs.Empty);
        }
        finally
        {
            Interlocked.Exchange(ref _ticking, 0);
        }
    }
}
