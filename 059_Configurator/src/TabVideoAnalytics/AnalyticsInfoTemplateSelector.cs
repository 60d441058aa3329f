/*
 * Shows per-analytic camera-count rows (AnalyticInfoChannelsString) with AnalyticsItemTemplate and
 * every other info row, including null, with InfoStringItemTemplate.
 */
using System.Windows;
using System.Windows.Controls;

namespace Configurator.TabVideoAnalytics
{
    internal class AnalyticsInfoTemplateSelector : DataTemplateSelector
    {
        public DataTemplate AnalyticsItemTemplate { get; set; }
        public DataTemplate InfoStringItemTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (!(item is AnalyticInfoChannelsString))
            {
                return InfoStringItemTemplate;
            }

            return AnalyticsItemTemplate;
        }
    }
}
