using System;

namespace MiteNo
{
    /// <summary>
    /// A node of the employee group tree was selected or unselected: the group's id (Guid.Empty for a
    /// node that is no group), or the node of all groups.
    /// </summary>
    internal class GroupSelectionChangedEventArgs : EventArgs
    {
        public GroupSelectionChangedEventArgs(bool isSelected, bool allGroupsSelected, Guid selectedGroupId)
        {
            IsSelected = isSelected;
            AllGroupsSelected = allGroupsSelected;
            SelectedGroupId = selectedGroupId;
        }

        public bool IsSelected { get; }

        public bool AllGroupsSelected { get; }

        public Guid SelectedGroupId { get; }
    }
}
