/*
 * Code-behind for the scenario list, which shows user scenarios and system scenarios in two
 * separate list boxes. Clicking a scenario clears the selection in the other box, so at most one
 * selection remains across both. Double-clicking a user scenario runs that item's edit command.
 */
using Gardalor.GUI;
using GUISDK.Helpers;
using System.Windows.Controls;
using System.Windows.Input;

namespace Configurator.TabAutomation.TabScenario
{
    public partial class ScenarioList : UserControl
    {
        public ScenarioList()
        {
            InitializeComponent();
        }

        /// <summary>Выделить сценарий в списке.</summary>
        private void OnScenarioSelected(object sender, MouseButtonEventArgs e)
        {
            var border = sender as Border;
            // The sender is expected to be a Border inside an item, so the ListBoxItem is found by
            // walking up to its ancestor. Any other sender, or no ancestor, leaves the selection
            // unchanged.
            ListBoxItem scenarioItem = border is null ? null : AncestorHelper.FindAncestor<ListBoxItem>(border);
            if (scenarioItem is null)
            {
                return;
            }

            ScenarioItem scenarioItemVm = scenarioItem.Content as ScenarioItem;
            ((scenarioItemVm?.ScenarioType == ScenarioType.System) ? UserScenariosListBox : SystemScenariosListBox)
                .SelectedIndex = -1;
        }

        private void OnScenarioDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ScenarioItem scenarioItem = (sender as ListBoxItem)?.Content as ScenarioItem;
            // System scenarios and non-scenario content are not opened for editing from here.
            if (scenarioItem is null || scenarioItem.ScenarioType != ScenarioType.User)
            {
                return;
            }

            scenarioItem.EditScenarioCommand?.Execute(scenarioItem);
        }
    }
}
