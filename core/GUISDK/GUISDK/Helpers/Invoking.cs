using System;
using System.Windows;

namespace GUISDK.Helpers
{
    /// <summary>
    /// Runs code on the UI thread from any thread.
    /// </summary>
    public static class Invoking
    {
        /// <summary>
        /// Runs the action at once on the UI thread, or waits while the UI thread runs it; without an
        /// application it runs on the calling thread.
        /// </summary>
        public static void InvokeIfRequired(Action action)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                dispatcher.Invoke(action);
            }
        }

        /// <summary>Runs the action at once on the UI thread, else queues it to the UI thread without waiting.</summary>
        public static void BeginInvokeIfRequired(Action action)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                dispatcher.BeginInvoke(action);
            }
        }
    }
}
