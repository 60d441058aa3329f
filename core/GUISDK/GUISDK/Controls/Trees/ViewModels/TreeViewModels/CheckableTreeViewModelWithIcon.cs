using System.Collections.Generic;
using System.Linq;

namespace GUISDK.Controls.Trees.ViewModels.TreeViewModels
{
    /// <summary>
    /// A tree node with a check box and an icon. Checking or unchecking a node does the same to every
    /// checkable node under it; a node whose checkable children differ shows the mixed state (null).
    /// </summary>
    public class CheckableTreeViewModelWithIcon : TreeViewModel
    {
        private bool _isUpdatingFromChildren;

        public CheckableTreeViewModelWithIcon(string name, string iconName) : base(name)
        {
            IconName = iconName;
            IsChecked = false;
        }

        public string IconName { get; }

        public bool? IsChecked
        {
            get => NotifyPropertyGet(() => IsChecked);
            set
            {
                NotifyPropertySet(() => IsChecked, value);
                if (_isUpdatingFromChildren)
                {
                    return;
                }

                if (value.HasValue)
                {
                    foreach (CheckableTreeViewModelWithIcon child in CheckableChildren())
                    {
                        child.SetCheckedFromParent(value.Value);
                    }
                }

                (Parent as CheckableTreeViewModelWithIcon)?.UpdateFromChildren();
            }
        }

        private IEnumerable<CheckableTreeViewModelWithIcon> CheckableChildren()
        {
            return Children.OfType<CheckableTreeViewModelWithIcon>();
        }

        private void SetCheckedFromParent(bool isChecked)
        {
            _isUpdatingFromChildren = true;
            IsChecked = isChecked;
            _isUpdatingFromChildren = false;
            foreach (CheckableTreeViewModelWithIcon child in CheckableChildren())
            {
                child.SetCheckedFromParent(isChecked);
            }
        }

        /// <summary>Checks the node (and so every checkable node under it).</summary>
        public void SetIsChecked()
        {
            IsChecked = true;
        }

        /// <summary>Gives every node that has checkable children the state its children say (checked, unchecked or mixed).</summary>
        public void VerifyTreeModel()
        {
            foreach (CheckableTreeViewModelWithIcon child in CheckableChildren().ToList())
            {
                child.VerifyTreeModel();
            }

            if (CheckableChildren().Any())
            {
                UpdateFromChildren();
            }
        }

        private void UpdateFromChildren()
        {
            List<bool?> states = CheckableChildren().Select(child => child.IsChecked).Distinct().ToList();
            _isUpdatingFromChildren = true;
            IsChecked = states.Count == 1 ? states[0] : null;
            _isUpdatingFromChildren = false;
            (Parent as CheckableTreeViewModelWithIcon)?.UpdateFromChildren();
        }
    }
}
