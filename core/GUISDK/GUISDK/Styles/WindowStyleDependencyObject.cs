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
    }
}
