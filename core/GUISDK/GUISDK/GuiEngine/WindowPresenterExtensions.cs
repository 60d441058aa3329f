using System.Windows;

namespace GUISDK.GuiEngine
{
    /// <summary>Shows a ready view (not a view model) in a modal window.</summary>
    public static class WindowPresenterExtensions
    {
        public static bool? ShowContentDialog(this IWindowPresenter windowPresenter, FrameworkElement content, string title,
            ResizeMode resizeMode, SizeToContent sizeToContent, double width, double height, WindowState windowState,
            double maxWidth, double maxHeight, bool showInTaskbar)
        {
            var window = new Window
            {
                Content = content,
                Title = title,
                ResizeMode = resizeMode,
                SizeToContent = sizeToContent,
                WindowState = windowState,
                ShowInTaskbar = showInTaskbar,
                Owner = Helpers.AncestorHelper.FindActiveWindow(),
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            if (width > 0) window.Width = width;
            if (height > 0) window.Height = height;
            if (maxWidth > 0) window.MaxWidth = maxWidth;
            if (maxHeight > 0) window.MaxHeight = maxHeight;
            return window.ShowDialog();
        }
    }
}
