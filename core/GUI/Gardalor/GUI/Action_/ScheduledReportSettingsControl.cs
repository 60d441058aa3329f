using System.Windows;
using System.Windows.Controls;

namespace Gardalor.GUI.Action_
{
    /// <summary>
    /// The host of a scheduled report's settings. Its link to the video analytics settings raises the
    /// bubbling GoToVideoAnalyticsLinkClicked event, which the window around it handles.
    /// </summary>
    public class ScheduledReportSettingsControl : ContentControl
    {
        public static readonly RoutedEvent GoToVideoAnalyticsLinkClickedEvent = EventManager.RegisterRoutedEvent(
            "GoToVideoAnalyticsLinkClicked", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ScheduledReportSettingsControl));

        public static void AddGoToVideoAnalyticsLinkClickedHandler(DependencyObject element, RoutedEventHandler handler)
        {
            (element as UIElement)?.AddHandler(GoToVideoAnalyticsLinkClickedEvent, handler);
        }

        public static void RemoveGoToVideoAnalyticsLinkClickedHandler(DependencyObject element, RoutedEventHandler handler)
        {
            (element as UIElement)?.RemoveHandler(GoToVideoAnalyticsLinkClickedEvent, handler);
        }

        /// <summary>Called by the link: tells the window to open the video analytics settings.</summary>
        public void RaiseGoToVideoAnalyticsLinkClicked()
        {
            RaiseEvent(new RoutedEventArgs(GoToVideoAnalyticsLinkClickedEvent, this));
        }
    }
}
