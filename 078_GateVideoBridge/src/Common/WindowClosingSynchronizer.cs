using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;

namespace Gate.VideoBridge.Common
{
    /// <summary>
    /// Closes a window when the Observer process that asked for it ends. A window registered again
    /// follows the process of its latest request.
    /// </summary>
    public class WindowClosingSynchronizer
    {
        private readonly Dictionary<Window, Process> _observers = new Dictionary<Window, Process>();

        public void SynchronizeClosing(Window window, int observerProcessId)
        {
            Process observer;
            try
            {
                observer = Process.GetProcessById(observerProcessId);
                observer.EnableRaisingEvents = true;
            }
            catch (ArgumentException)
            {
                Logger.Debug($"The Observer process {observerProcessId} has already ended; its window stays open.");
                return;
            }

            lock (_observers)
            {
                Process previous;
                if (_observers.TryGetValue(window, out previous))
                {
                    previous.Dispose();
                }
                else
                {
                    window.Closed += (sender, args) => Forget(window);
                }
                _observers[window] = observer;
            }

            observer.Exited += (sender, args) =>
            {
                lock (_observers)
                {
                    Process current;
                    if (!_observers.TryGetValue(window, out current) || current != observer)
                    {
                        return;
                    }
                }
                window.Dispatcher.BeginInvoke(new Action(window.Close));
            };
        }

        private void Forget(Window window)
        {
            lock (_observers)
            {
                Process observer;
                if (_observers.TryGetValue(window, out observer))
                {
                    observer.Dispose();
                    _observers.Remove(window);
                }
            }
        }
    }
}
