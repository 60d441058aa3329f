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
            InvokeOn(dispatcher, action);
        }

        // Apart so that the callers compile where WindowsBase lacks this overload (Mono).
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void InvokeOn(Dispatcher dispatcher, Action action)
        {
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

        /// <summary>Asks the user to confirm (Yes/No) over the owner window, on the UI thread; true for Yes.</summary>
        public static bool ConfirmDlg(Window owner, string text)
        {
            bool confirmed = false;
            InvokeIfRequired(() => confirmed = (owner != null ? MessageBox.Show(owner, text, string.Empty, MessageBoxButton.YesNo)
                : MessageBox.Show(text, string.Empty, MessageBoxButton.YesNo)) == MessageBoxResult.Yes);
            return confirmed;
        }

        /// <summary>Brings the window of a running configurator (Configurator.exe) forward; false when none runs.</summary>
        public static bool ActivateConfiguratorWindowSpecial()
        {
            return ActivateProcessWindow("Configurator");
        }

        /// <summary>Brings the window of a running client (Client.exe) forward; false when none runs.</summary>
        public static bool ActivateClientWindowSpecial()
        {
            return ActivateProcessWindow("Client");
        }

        private static bool ActivateProcessWindow(string processName)
        {
            foreach (System.Diagnostics.Process process in System.Diagnostics.Process.GetProcessesByName(processName))
            {
                using (process)
                {
                    if (process.MainWindowHandle != IntPtr.Zero)
                    {
                        SetForegroundWindow(process.MainWindowHandle);
                        return true;
                    }
                }
            }
            return false;
        }

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>The WPF application's dispatcher; null without one (also where WPF itself is missing, as under Mono).</summary>
        private static Dispatcher UiDispatcher()
        {
            try
            {
                return ApplicationDispatcher();
            }
            catch (System.IO.FileNotFoundException)
            {
                return null;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static Dispatcher ApplicationDispatcher()
        {
            return Application.Current?.Dispatcher;
        }
    }
}
