/*
 * View model listing pending configuration changes, where each entry is identified by its Id and
 * Category pair. Adds and removals are routed through Invoking.BeginInvokeIfRequired rather than
 * applied directly, so the collection may change after the public call returns. Adding a change
 * whose key is already listed replaces the old entry unless IsEqual reports the two as the same.
 * Removing deletes the first entry with that key.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Configurator.MainMenu.SettingsChange;
using GUISDK.Helpers;

namespace Configurator.TabApplying
{
    internal class SettingsChangesTableVm : BaseViewModel
    {
        public SettingsChangesTableVm()
        {
            ConfigChanges = new ObservableCollection<ModificationInfo>();
        }

        public ObservableCollection<ModificationInfo> ConfigChanges
        {
            get { return NotifyPropertyGet(() => ConfigChanges); }
            private set { NotifyPropertySet(() => ConfigChanges, value); }
        }

        public void AddItemOfChange(ModificationInfo itemOfChange)
        {
            Invoking.BeginInvokeIfRequired(() => AddItemOfChangeIfNeeded(itemOfChange));
        }

        public void RemoveItemOfChange(ModificationInfo itemOfChange)
        {
            Invoking.BeginInvokeIfRequired(() => RemoveItemOfChangeIfNeeded(itemOfChange));
        }

        private void AddItemOfChangeIfNeeded(ModificationInfo itemOfChange)
        {
            if (ItemAlreadyInCollection(itemOfChange))
            {
                ReplaceItemIfNeeded(itemOfChange);
                return;
            }
            ConfigChanges.Add(itemOfChange);
        }

        /// <summary>
        /// Replacement removes the old entry and then adds the new one, so a replaced change moves
        /// to the end of the list.
        /// </summary>
        private void ReplaceItemIfNeeded(ModificationInfo itemOfChange)
        {
            var foundItem = ConfigChanges.FirstOrDefault(item => ItemsIdAndCategoryEquals(item, itemOfChange));
            if (foundItem == null || foundItem.IsEqual(itemOfChange))
                return;
            ConfigChanges.Remove(foundItem);
            ConfigChanges.Add(itemOfChange);
        }

        private void RemoveItemOfChangeIfNeeded(ModificationInfo itemOfChange)
        {
            var foundItem = ConfigChanges.FirstOrDefault(item=> ItemsIdAndCategoryEquals(itemOfChange, item));
            if (foundItem != null)
                ConfigChanges.Remove(foundItem);
        }

        private bool ItemAlreadyInCollection(ModificationInfo itemOfChange)
        {
            return ConfigChanges.Any(item => ItemsIdAndCategoryEquals(item, itemOfChange));
        }

        /// <summary>
        /// The comparison is symmetric in its arguments, so callers may pass them in either order.
        /// </summary>
        private static bool ItemsIdAndCategoryEquals(ModificationInfo itemOfChange, ModificationInfo item)
        {
            return item.Id == itemOfChange.Id && item.Category == itemOfChange.Category;
        }
    }
}
