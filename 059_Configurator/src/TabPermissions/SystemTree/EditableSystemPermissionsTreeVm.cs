/*
 * Stage view model for editing one group's system rights: Reinitialize builds the editable tree
 * through PermissionsTreeBuilder, and SaveChanges walks that tree and writes each node's state
 * back to the group. The builder must be assigned before either call, or both do nothing. The tree
 * has an invisible root holding a single "all system rights" header, under which the rights from
 * SystemTreeBuilder sit.
 */
using System.Linq;
using Gardalor.Config;
using GUISDK;
using GUISDK.Helpers;
using Localization.Strings.Configurator;

namespace Configurator.TabPermissions.SystemTree
{
    internal class EditableSystemPermissionsTreeVm : BaseViewModel, IStage
    {
        private readonly UserGroup _currentGroup;
        private readonly IDisabledFeaturesInfo _disabledFeaturesInfo;
        public bool IsStageChecked
        {
            get { return NotifyPropertyGet(() => IsStageChecked); }
            set { NotifyPropertySet(() => IsStageChecked, value); }
        }

        public string Name
        {
            get { return NotifyPropertyGet(() => Name); }
            private set { NotifyPropertySet(() => Name, value); }
        }

        public PermissionsTreeBuilder PermissionsTreeBuilder { get; set; }

        public EditableSystemPermissionsTreeVm(UserGroup currentGroup,
            IDisabledFeaturesInfo disabledFeaturesInfo)
        {
            Name = PermissionsEditor.SystemRigths1;
            _currentGroup = currentGroup;
            _disabledFeaturesInfo = disabledFeaturesInfo;
        }

        public void SaveChanges()
        {
            // Without a builder there is no tree to read, so nothing is saved.
            if (PermissionsTreeBuilder == null)
                return;

            var systemPermissionsNodes =
                PermissionsTreeBuilder.GetAllNodes<EditableSystemPermissionsTreeViewModel>();
            // Seeded with the nodes from GetAllNodes; each processed node then queues its
            // children, so the walk is breadth-first.
            var systemPermissionsNodesToSave =
                new System.Collections.Generic.Queue<EditableSystemPermissionsTreeViewModel>();
            foreach (var node in systemPermissionsNodes)
            {
                systemPermissionsNodesToSave.Enqueue(node);
            }

            while (systemPermissionsNodesToSave.Count > 0)
            {
                var node = systemPermissionsNodesToSave.Dequeue();
                var systemRight = (SystemRight) node.ModelContent;
                // An indeterminate checkbox (null) counts as not granted.
                var right = node.IsChecked.HasValue && node.IsChecked.Value;

                // For a checked node with options, every option's right is first saved false and
                // only the selected one true; e.g. options A, B, C with B selected end as A false,
                // B true, C false.
                if (right && node.PermissionOptions.Count > 0)
                {
                    foreach (var systemPermissionsComboboxItem in
                        node.PermissionOptions.Cast<SystemPermissionsComboboxItem>())
                    {
                        systemPermissionsComboboxItem.SystemRight.SaveRightAction(false, _currentGroup);
                    }

                    node.SelectedPermissionOption.SystemRight
                            .SaveRightAction(true, _currentGroup);
                }

                // Header nodes reach this too; their save delegate is a no-op, so nothing is
                // written for them.
                systemRight.SaveRightAction(right, _currentGroup);

                // The counted value is saved whether or not the right itself is checked.
                if (node.IsRightWithCountedValue)
                {
                    systemRight.SaveCountedValueAction(node.CountedValue, _currentGroup);
                }

                foreach (var child in node.Children)
                {
                    systemPermissionsNodesToSave.Enqueue(child as EditableSystemPermissionsTreeViewModel);
                }
            }
        }

        public void Reinitialize()
        {
            System.Collections.Generic.List<SystemRight> allSystemRights =
                SystemTreeBuilder.CreateSystemTree(_disabledFeaturesInfo, _currentGroup);

            //Group node for this permissions tree
            var allSystemRightsHeader = SystemRight.CreateHeaderRight(PermissionsEditor.AllSystemRigths);

            // Nameless root above the visible header, as the builder takes a queue starting at one
            // root.
            var invisibleRoot = SystemRight.CreateHeaderRight("");
            invisibleRoot.Children.Add(allSystemRightsHeader);
            var queue = new System.Collections.Generic.Queue<SystemRight>();
            allSystemRightsHeader.Children.AddRange(allSystemRights);
            queue.Enqueue(invisibleRoot);
            PermissionsTreeBuilder?.BuildEditableSystemTree(queue, _currentGroup);
        }
    }
}
