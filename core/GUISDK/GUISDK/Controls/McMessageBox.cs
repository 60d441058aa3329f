using System.Windows;

namespace GUISDK.Controls
{
    /// <summary>
    /// The program's message boxes, owned by the window of the element given (none when null).
    /// </summary>
    public static class McMessageBox
    {
        public static MessageBoxResult Show(DependencyObject owner, string messageBoxText, string caption = "",
            McMessageBoxButton buttons = McMessageBoxButton.OK, MessageBoxType type = MessageBoxType.Information)
        {
            MessageBoxImage image = type == MessageBoxType.Error ? MessageBoxImage.Error
                : type == MessageBoxType.Warning ? MessageBoxImage.Warning
                : type == MessageBoxType.Question ? MessageBoxImage.Question
                : MessageBoxImage.Information;
            MessageBoxButton button = buttons == McMessageBoxButton.YesNo ? MessageBoxButton.YesNo
                : buttons == McMessageBoxButton.OkCancel ? MessageBoxButton.OKCancel
                : MessageBoxButton.OK;
            return Show(owner, messageBoxText, caption, button, image);
        }

        public static void ShowInfo(DependencyObject owner, string messageBoxText)
        {
            Show(owner, messageBoxText);
        }

        /// <summary>
        /// Asks the user to confirm; true for Yes.
        /// </summary>
        public static bool ConfirmDlg(DependencyObject owner, string messageBoxText)
        {
            return Show(owner, messageBoxText, string.Empty, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
        }

        private static MessageBoxResult Show(DependencyObject owner, string text, string caption, MessageBoxButton buttons, MessageBoxImage image)
        {
            Window window = owner == null ? null : Window.GetWindow(owner);
            return window == null
                ? MessageBox.Show(text, caption, buttons, image)
                : MessageBox.Show(window, text, caption, buttons, image);
        }
    }
}
