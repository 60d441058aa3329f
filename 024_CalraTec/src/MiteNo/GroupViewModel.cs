/*
 * Tree node for one employee group, with its direct employees and its nested groups. New nodes are
 * selectable and may hold selectable employees; synthetic nodes turn either flag off.
 */
using System.Collections.Generic;
using CalraTec;

namespace MiteNo
{
    internal class GroupViewModel
    {
        public bool IsSelected { get; set; }

        public List<EmployeeViewModel> Employees { get; private set; }
        public List<GroupViewModel> ChildGroups { get; set; }
        public AcsEmployeeGroup Group { get; set; }

        public bool IsSelectable { get; set; }

        public bool CanContainEmployeesToSelect { get; set; }

        public GroupViewModel()
        {
            Employees = new List<EmployeeViewModel>();
            ChildGroups = new List<GroupViewModel>();
            IsSelectable = true;
            CanContainEmployeesToSelect = true;
        }
    }
}
