using System;
using System.Windows.Threading;

/// <summary>Creates the timers of the shell's polling.</summary>
public interface ITimerFactory
{
    ServerStatusTimer CreateTimer(TimeSpan interval, DispatcherPriority priority, EventHandler tick, Dispatcher dispatcher);
}
