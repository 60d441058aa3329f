using System;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace Gardalor.GUI
{
    /// <summary>
    /// A small window that tells the user an operation is running: a status text and a progress bar
    /// (running without end until a progress is set).
    /// </summary>
    public class WaitDialog : Window, IDisposable, IWaitDialogProgress
    {
        /// <summary>The operation run while the dialog shows; its result is what Run returns.</summary>
        public delegate object WaitDialogAction(WaitDialog host);

        private readonly WaitDialogAction _action;

        private readonly TextBlock _statusText = new TextBlock { TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 0, 0, 8) };
        private readonly ProgressBar _progressBar = new ProgressBar { Height = 16, Minimum = 0, Maximum = 100, IsIndeterminate = true };

        public WaitDialog()
        {
            Width = 400;
            SizeToContent = SizeToContent.Height;
            ResizeMode = ResizeMode.NoResize;
            WindowStyle = WindowStyle.ToolWindow;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            var panel = new StackPanel { Margin = new Thickness(16) };
            panel.Children.Add(_statusText);
            panel.Children.Add(_progressBar);
            Content = panel;
        }

        /// <summary>A dialog with the text that runs the action (see Run); the owner may be null.</summary>
        public WaitDialog(Window owner, string statusText, WaitDialogAction action) : this()
        {
            Owner = owner;
            WindowStartupLocation = owner == null ? WindowStartupLocation.CenterScreen : WindowStartupLocation.CenterOwner;
            SetStatusText(statusText);
            _action = action;
        }

        /// <summary>
        /// A dialog that shows its loading indicator or not. The dialog is always modal and shown at
        /// once, so the delay and modality its callers name change nothing.
        /// </summary>
        public WaitDialog(Window owner, string statusText, WaitDialogAction action, bool showLoadingIndicator, int showDelayMs, bool isModal)
            : this(owner, statusText, action)
        {
            SetLoadingIndicatorVisible(showLoadingIndicator);
        }

        /// <summary>A dialog over the window that holds the element (a view inside a window); the element may be null.</summary>
        public WaitDialog(FrameworkElement owner, string statusText, WaitDialogAction action)
            : this(owner == null ? null : Window.GetWindow(owner), statusText, action)
        {
        }

        /// <summary>
        /// Shows the dialog while the action runs on a worker and closes it when the action ends;
        /// returns the action's result or throws its exception.
        /// </summary>
        public object Run()
        {
            object result = null;
            Exception error = null;
            Loaded += async (sender, args) =>
            {
                try
                {
                    result = await Task.Run(() => _action(this));
                }
                catch (Exception e)
                {
                    error = e;
                }
                Close();
            };
            ShowDialog();
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
            Result = result;
            return result;
        }

        /// <summary>What the action returned in the last Run.</summary>
        public object Result { get; private set; }

        public void Dispose()
        {
            if (IsLoaded)
            {
                Close();
            }
        }

        public void SetStatusText(string text)
        {
            _statusText.Text = text;
        }

        /// <summary>The progress in percent; from the first call on the bar shows it instead of running.</summary>
        public void SetProgress(double percent)
        {
            _progressBar.IsIndeterminate = false;
            _progressBar.Value = percent;
        }

        /// <summary>Shows or hides the running bar (for operations without a known progress).</summary>
        public void SetLoadingIndicatorVisible(bool isVisible)
        {
            _progressBar.Visibility = isVisible ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
