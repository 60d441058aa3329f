using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Tracking.Common.Events.StatusEvents;

namespace Tracking.Client
{
    /// <summary>
    /// The warnings the tracker reports about itself (module missing, GPU failing, low frame rate):
    /// one line per kind, the newest one kept; a normal frame rate clears the low-rate line.
    /// </summary>
    internal class AlertListViewModel
    {
        private readonly Dictionary<Type, string> _shown = new Dictionary<Type, string>();

        public ObservableCollection<string> Messages { get; } = new ObservableCollection<string>();

        public void PutMessage(StatusEvent statusEvent)
        {
            string message = GetMessage(statusEvent);
            if (message == null)
                return;

            Type kind = statusEvent.GetType();
            if (_shown.TryGetValue(kind, out string previous))
            {
                Messages.Remove(previous);
                _shown.Remove(kind);
            }

            if (statusEvent is FpsEvent fpsEvent && !fpsEvent.IsLow)
                return;

            _shown[kind] = message;
            Messages.Add(message);
        }

        public void Clear()
        {
            Messages.Clear();
            _shown.Clear();
        }

        private static string GetMessage(StatusEvent statusEvent)
        {
            if (statusEvent is FpsEvent fpsEvent)
                return Localization.Strings.Tracker.Visualisator.LowFps + ": " + fpsEvent.Fps.ToString("0.#");
            if (statusEvent is ModuleNotInstalledEvent)
                return Localization.Strings.Tracker.Visualisator.ModuleNotInstalled;
            if (statusEvent is NnEngineNotInitializedEvent)
                return Localization.Strings.Tracker.Visualisator.NnEngineNotInitialized;
            if (statusEvent is GpuNotWorkingEvent)
                return Localization.Strings.Tracker.Visualisator.GpuNotWorking;
            return null;
        }
    }
}
