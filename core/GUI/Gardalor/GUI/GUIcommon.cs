using System;
using System.Windows;
using System.Windows.Threading;

namespace Gardalor.GUI
{
    /// <summary>Runs code on the WPF application's UI thread and shows the user short messages.</summary>
    public static class GUIcommon
    {
        /// <summary>The sound capture device (its driver Guid) the user chose to send sound to cameras from.</summary>
        public static Guid SoundCaptureDevicePreferredId { get; set; }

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

        /// <summary>The application's active window (the owner new dialogs open over), or null.</summary>
        public static Window FindActiveWindow()
        {
            return GUISDK.Helpers.AncestorHelper.FindActiveWindow();
        }

        /// <summary>Shows the text to the user in a message box on the UI thread.</summary>
        public static void ShowInfo(string text)
        {
            ShowInfo(null, text);
        }

        /// <summary>
        /// Shows the text (a format filled with args when any are given) in a message box over the
        /// owner's window, on the UI thread.
        /// </summary>
        public static void ShowInfo(System.Windows.Media.Visual owner, string text, params object[] args)
        {
            var message = args != null && args.Length > 0 ? string.Format(text, args) : text;
            InvokeIfRequired(() =>
            {
                var window = owner as Window ?? (owner is DependencyObject element ? Window.GetWindow(element) : null);
                if (window != null)
                {
                    MessageBox.Show(window, message);
                }
                else
                {
                    MessageBox.Show(message);
                }
            });
        }

        private static Dispatcher UiDispatcher()
        {
            return Application.Current?.Dispatcher;
        }
    }
}
