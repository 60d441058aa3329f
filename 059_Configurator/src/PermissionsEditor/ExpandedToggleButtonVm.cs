/*
 * Backs a toggle button that expands or collapses every permission tree supplied by
 * IExpandedTreeBuilder at once. ExpandAllCommand stores the requested state in
 * AreAllElementsExpanded and calls ExpandAll on each tree. TreeItemOnExpandedChanged works the
 * other way: it resets the flag when all trees are fully expanded or all fully collapsed, and
 * leaves it as is for a mixed state.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Input;
using Gardalor.GUI;
using GUISDK.Helpers;

namespace Configurator.TabPermissions
{
    internal class ExpandedToggleButtonVm : BaseViewModel
    {
        private readonly IExpandedTreeBuilder _getTreeItems;
        
        public bool AreAllElementsExpanded
        {
            get { return NotifyPropertyGet(() => AreAllElementsExpanded); }
            set { NotifyPropertySet(() => AreAllElementsExpanded, value); }
        }

        public ICommand ExpandAllCommand { get; set; }

        public ExpandedToggleButtonVm(IExpandedTreeBuilder getTreeItems)
        {
            _getTreeItems = getTreeItems;
            // The button starts in the expanded state.
            AreAllElementsExpanded = true;
            // The command parameter must be a boxed bool; ExpandAllTree unboxes it with a cast, so
            // any other value throws.
            ExpandAllCommand = new RelayCommand((expand) => ExpandAllAndSetCheckedState(expand));
        }

        void ExpandAllAndSetCheckedState(object expand)
        {
            ExpandAllTree(expand);
        }
        
        void ExpandAllTree(object expand)
        {
            AreAllElementsExpanded = (bool) expand;
            List<IExpandedTree> treeItems = _getTreeItems.GetCurrentPermission();
            if (treeItems.Count > 0)
            {
                foreach (var tree in treeItems)
                {
                    tree.ExpandAll((bool)expand);
                }
            } 
        }

        /// <summary>
        /// Вызывает проверку, нужно ли сменить состояние кнопки разворота дерева в зависимости от того, все ли элементы развернуты/свернуты
        /// </summary>
        public void TreeItemOnExpandedChanged()
        {
            List<IExpandedTree> treeItems = _getTreeItems.GetCurrentPermission();
            if(treeItems.Count == 0)
                return;
            // Both flags start true and are ANDed per tree, so one partly expanded tree clears the
            // matching flag.
            bool areAllExpanded = true;
            bool areAllCollapsed = true;
            foreach (var tree in treeItems)
            {
                areAllExpanded = areAllExpanded && tree.AreAllExpanded();
                areAllCollapsed = areAllCollapsed && tree.AreAllCollapsed();
            }
            
            if (areAllExpanded)
            {
                AreAllElementsExpanded = true;
            }
            // Checked after the expanded case, so if both flags hold, the button ends up in the
            // collapsed state.
            if (areAllCollapsed)
            {
                AreAllElementsExpanded = false;
            }
        }
    }
}
