using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace GUISDK
{
    /// <summary>
    /// A search box over a SearchVm data context: the text box edits SearchVm.Text and the list
    /// under it shows SearchVm.SearchListContent; picking an item sets SearchVm.SelectedItem.
    /// </summary>
    public class SearchTextBox : UserControl
    {
        public SearchTextBox()
        {
            var textBox = new TextBox();
            textBox.SetBinding(TextBox.TextProperty, new Binding(nameof(SearchVm.Text)) { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            var list = new ListBox { DisplayMemberPath = "Name" };
            list.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(SearchVm.SearchListContent)));
            list.SetBinding(Selector.SelectedItemProperty, new Binding(nameof(SearchVm.SelectedItem)));
            var panel = new DockPanel();
            DockPanel.SetDock(textBox, Dock.Top);
            panel.Children.Add(textBox);
            panel.Children.Add(list);
            Content = panel;
        }
    }
}
