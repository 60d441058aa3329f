using System;
using System.Windows;
using System.Windows.Threading;

namespace Gardalor.GUI
{
    /// <summary>Runs code on the WPF application's UI thread.</summary>
    public static class GUIcommon
    {
        /// <summary>Runs the action on the UI thread and waits; on the UI thread, or without a WPF application, runs it at once.</summary>
        public static void InvokeIfRequired(Action action)
        {
            Dispatcher dispatcher = UiDispatcher();
            if (dispatcher == null || dispatcher.CheckAccess())
            {
                action();
                return;
            }
            dispatcher.Invoke(action);
        }

        /// <summary>Queues the action on the UI thread; on the UI thread, or without a WPF application, runs it at once.</summary>
        public static void BeginInvokeIfRequired(Action action)
        {
            Dispatcher dispatcher = UiDispatcher();
            if (dispatcher == null || dispatcher.CheckAccess())
            {
                action();
                return;
            }
            dispatcher.BeginInvoke(action);
        }

        private static Dispatcher UiDispatcher()
        {
            return Application.Current?.Dispatcher;
        }
    }
}
