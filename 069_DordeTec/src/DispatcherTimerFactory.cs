using System;
using System.Windows.Threading;

/// <summary>The shell's timers: ServerStatusTimer on the dispatcher given.</summary>
public class DispatcherTimerFactory : ITimerFactory
{
    public ServerStatusTimer CreateTimer(TimeSpan interval, DispatcherPriority priority, EventHandler tick, Dispatcher dispatcher)
    {
        return new ServerStatusTimer(interval, priority, tick, dispatcher);
    }
}
