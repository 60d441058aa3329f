using System.Windows;

namespace GUISDK.Styles
{
    /// <summary>
    /// Style switches of the program's windows, set as attached properties on the window.
    /// </summary>
    public static class WindowStyleDependencyObject
    {
        /// <summary>Whether the window may be minimized (on by default).</summary>
        public static readonly DependencyProperty MinimizeEnabledProperty = DependencyProperty.RegisterAttached(
            "MinimizeEnabled", typeof(bool), typeof(WindowStyleDependencyObject), new PropertyMetadata(true));

        /// <summary>Whether the window has the small title bar of a dialog.</summary>
        public static readonly DependencyProperty IsSmallTitleProperty = DependencyProperty.RegisterAttached(
            "IsSmallTitle", typeof(bool), typeof(WindowStyleDependencyObject), new PropertyMetadata(false));

        public static void SetMinimizeEnabled(DependencyObject window, bool value)
        {
            window.SetValue(MinimizeEnabledProperty, value);
        }

        public static void SetIsSmallTitle(DependencyObject window, bool value)
        {
            window.SetValue(IsSmallTitleProperty, value);
            if (value && window is Window styledWindow)
            {
                styledWindow.WindowStyle = WindowStyle.ToolWindow;
            }
        }
    }
}
