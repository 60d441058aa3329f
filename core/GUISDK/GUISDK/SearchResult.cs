using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace GUISDK
{
    /// <summary>
    /// The list of found items of a search, over the data context's SearchVm: picking an item sets
    /// SearchVm.SelectedItem. It hides while nothing is found.
    /// </summary>
    public class SearchResult : UserControl
    {
        public SearchResult()
        {
            var list = new ListBox { DisplayMemberPath = "Name" };
            list.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(SearchVm.SearchListContent)));
            list.SetBinding(Selector.SelectedItemProperty, new Binding(nameof(SearchVm.SelectedItem)));
            list.SetBinding(VisibilityProperty, new Binding(nameof(SearchVm.SearchListContent) + ".Count")
            {
                Converter = new CountToVisibilityConverter()
            });
            Content = list;
        }

        private class CountToVisibilityConverter : IValueConverter
        {
            public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                return value is int count && count > 0 ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            }

            public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                throw new System.NotSupportedException();
            }
        }
    }
}
