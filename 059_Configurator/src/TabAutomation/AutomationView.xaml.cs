/*
 * Code-behind for a view that sets itself up whenever an AutomationVm arrives as its DataContext.
 * It builds the channel tree from the config's root object, hooks the tree's selection, and then
 * signals the view model that loading has finished. Each tree selection is passed to the view
 * model. The tab control that matches the node kind is then checked so that a visible tab stays
 * selected.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using GUISDK;

namespace Configurator.TabAutomation
{
    /// <summary>
    /// Логика взаимодействия для AutomationView.xaml
    /// </summary>
    public partial class AutomationView : UserControl
    {
        /// <summary>
        /// Replaced on every DataContext change; the selection handler relies on it being set.
        /// </summary>
        private AutomationVm _automationVm;

        public AutomationView()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            // A hard cast: a non-null context of another type throws here, while null just stops
            // the setup.
            _automationVm = (AutomationVm) args.NewValue;
            if (_automationVm == null)
            {
                return;
            }

            ChannelsTreeBuilder treeBuilder = new ChannelsTreeBuilder(false, true);
            treeBuilder.BuildChannelsTree(TreeChannelsEditor, _automationVm.CommonConfig.ChannelsConfig.RootSecObject);
            TreeChannelsEditor.GetItemsSelector().SelectionChanged += OnChannelsTreeSelectionChanged;

            // Called last, after the tree is built and hooked; the null-conditional call lets a
            // view model without a subscriber pass.
            _automationVm.FinishLoading?.Invoke();
        }

        private void OnChannelsTreeSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var channel = TreeChannelsEditor.SelectedItem;
            if (channel == null)
            {
                return;
            }

            _automationVm.SelectionChanged((ChannelTreeViewModel)channel);
            // Channel nodes check the local AutomationTab set; any other node type checks the
            // object view's tab control.
            if (channel.TreeItemType == TreeItemType.SecChannel)
            {
                CheckTabControl(AutomationTab);
            }
            else
            {
                CheckTabControl(AutomationViewForSecObject.TabControl);
            }
        }

        private void CheckTabControl(TabControl tabControl)
        {
            try
            {
                // With no selected tab, IndexOf gives -1, the indexer throws, and the catch leaves
                // the selection unchanged.
                int index = tabControl.Items.IndexOf(tabControl.SelectedItem);
                if (((TabItem)tabControl.Items[index]).Visibility == Visibility.Visible)
                {
                    return;
                }

                // The selected tab is hidden, so the first visible tab in item order takes the
                // selection; if none is visible, nothing changes.
                foreach (TabItem item in tabControl.Items)
                {
                    if (item.Visibility == Visibility.Visible)
                    {
                        tabControl.SelectedItem = item;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }
    }
}
