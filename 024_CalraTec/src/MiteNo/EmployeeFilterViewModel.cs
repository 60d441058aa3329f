/*
 * Builds and edits an employee filter shown as a tree: a fixed root holds an all-employees group
 * and a wrapper over the real groups loaded from the server, and the selections are turned back
 * into settings. LoadEmployeeFilterViewModelAsync must run before BuildTree, which hands the
 * loaded settings to the builder, and BuildTree must run before GetSettings, which asks that
 * builder for the allowed group IDs. Employees are picked through AllEmployeesGroup, and the
 * builder's selection events keep SelectedGroup in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GUISDK.Helpers;
using CalraTec;
using Strings = Localization.Strings.Plugins.Integration.RusGuard.Settings.ChannelSettingsTab;

namespace MiteNo
{
    internal class EmployeeFilterViewModel : BaseViewModel
    {
        private EmployeeFilterSettings _settings;
        private ExtendedTreeBuilder _treeBuilder;
        /// <summary>
        /// Synthetic group that collects every loaded employee; its Employees list is where
        /// employee selection is read back.
        /// </summary>
        private readonly GroupViewModel _allEmployees;
        /// <summary>
        /// Flat list of every loaded group at any depth, used to look groups up by ID and handed to
        /// the tree builder.
        /// </summary>
        private readonly List<GroupViewModel> _allGroups = new List<GroupViewModel>();

        public EmployeeFilterViewModel()
        {
            _allEmployees = GetAllEmployees();
            var rootGroup = GetRoot();
            rootGroup.ChildGroups.Add(AllEmployeesGroup);
            Groups = new List<GroupViewModel>();
            // Groups must exist before the wrapper is made, because the wrapper takes this same
            // list as its ChildGroups, so groups added later by loading appear under it.
            var allEmployeeGroupsWrapper = GetAllEmployeeGroupsWrapper();
            rootGroup.ChildGroups.Add(allEmployeeGroupsWrapper);
            RootGroup = new List<GroupViewModel> {rootGroup};
        }

        public List<GroupViewModel> Groups { get; }
        public List<GroupViewModel> RootGroup { get => NotifyPropertyGet(() => RootGroup); set => NotifyPropertySet(() => RootGroup, value); }
        public GroupViewModel SelectedGroup { get => NotifyPropertyGet(() => SelectedGroup); set => NotifyPropertySet(() => SelectedGroup, value); }

        public GroupViewModel AllEmployeesGroup => _allEmployees;

        public bool AllEmployeesAllowed
        {
            get => NotifyPropertyGet(() => AllEmployeesAllowed);
            set => NotifyPropertySet(() => AllEmployeesAllowed, value);
        }

        public async Task LoadEmployeeFilterViewModelAsync(EmployeeFilterSettings employeeFilterSettings, RusGuardClient authorizedClient)
        {
            // The selection flags of new nodes are read from these settings as the groups are
            // added.
            _settings = employeeFilterSettings;
            AllEmployeesAllowed = _settings.AllowAll;
            var groups = await authorizedClient.GetAcsEmployeeGroupsAsync();
            var employeeGroups = groups.GetAcsEmployeeGroupsResult;
            foreach (var e in employeeGroups)
                await AddEmployeeGroupAsync(authorizedClient, Groups, e);
        }

        public EmployeeFilterSettings GetSettings()
        {
            // Reads the selected employees from the all-employees group, which shares its
            // EmployeeViewModel instances with the individual groups; Guid.Parse throws if an ID
            // is not a GUID.
            var allowedEmployees = AllEmployeesGroup.Employees
                .Where(e => e.IsSelected)
                .Select(e => Guid.Parse(e.Employee.ID))
                .ToList();

            // The group IDs come from the builder, so this fails if BuildTree has not run.
            var allowedGropIds = new List<Guid>(_treeBuilder.GetAllowedGroupIds());
            return new EmployeeFilterSettings
            {
                AllowAll = AllEmployeesAllowed,
                AllowedEmployees = allowedEmployees,
                AllowedGroups = allowedGropIds
            };
        }

        public void BuildTree(ExtendedTreeBuilder treeBuilder)
        {
            // Detaching from the previous builder stops its events from changing SelectedGroup
            // after a switch.
            if (_treeBuilder != null)
                UnsubscribeFromTreeBuilder();

            _treeBuilder = treeBuilder;
            _treeBuilder.BuildTree(_allGroups, _settings);
            _treeBuilder.GroupSelectionChanged += OnGroupSelectionChanged;
        }

        public void Dispose()
        {
            if (_treeBuilder == null)
                return;

            UnsubscribeFromTreeBuilder();
            _treeBuilder.Dispose();
        }

        private void UnsubscribeFromTreeBuilder()
        {
            _treeBuilder.GroupSelectionChanged -= OnGroupSelectionChanged;
        }

        /// <summary>
        /// Maps tree selection events to SelectedGroup. A selection sets it to the all-employees
        /// group, to nothing for an empty ID, or to the loaded group with the matching ID, which is
        /// null if none matches. A deselection clears it only when the event concerns the group
        /// currently shown.
        /// </summary>
        private void OnGroupSelectionChanged(object sender, GroupSelectionChangedEventArgs e)
        {
            if (e.IsSelected)
            {
                if (e.AllGroupsSelected)
                {
                    SelectedGroup = AllEmployeesGroup;
                }
                else if (e.SelectedGroupId == Guid.Empty)
                {
                    SelectedGroup = null;
                }
                else
                {
                    var selectedGroup = _allGroups.FirstOrDefault(item => Guid.Parse(item.Group.ID) == e.SelectedGroupId);
                    SelectedGroup = selectedGroup;
                }
            }
            else
            {
                // Groups whose record has no ID skip the parse. For example, if group G is shown,
                // deselecting G clears the selection, while deselecting another group leaves it.
                if (SelectedGroup?.Group?.ID != null)
                {
                    if (e.SelectedGroupId == Guid.Parse(SelectedGroup.Group.ID))
                    {
                        SelectedGroup = null;
                        return;
                    }
                }

                if (e.AllGroupsSelected && SelectedGroup == AllEmployeesGroup)
                    SelectedGroup = null;
            }
        }

        /// <summary>
        /// Adds one group node with its selection taken from the settings. It loads the group's
        /// employees into both this node and the all-employees group, then recurses into the nested
        /// groups.
        /// </summary>
        private async Task AddEmployeeGroupAsync(CalraTec.LNetworkServiceClient client, ICollection<GroupViewModel> parentsChildGroups, AcsEmployeeGroup employeeGroup)
        {
            var guid = Guid.Parse(employeeGroup.ID);

            var groupViewModel = new GroupViewModel
            {
                Group = employeeGroup,
                IsSelected = _settings.AllowedGroups.Contains(guid)
            };
            _allGroups.Add(groupViewModel);
            parentsChildGroups.Add(groupViewModel);
            var childrenEmployee = await client.GetAcsEmployeesByGroupAsync(employeeGroup.ID, false);
            foreach (var employee in childrenEmployee.GetAcsEmployeesByGroupResult)
            {
                var id = Guid.Parse(employee.ID);
                var empl = new EmployeeViewModel
                {
                    Employee = employee,
                    IsSelected =  _settings.AllowedEmployees.Contains(id)
                };
                // Both lists share one instance, so ticking an employee in its group also ticks it
                // in the all-employees group.
                AllEmployeesGroup.Employees.Add(empl);
                groupViewModel.Employees.Add(empl);
            }

            var childrenEmployeeGroups = employeeGroup.EmployeeGroups;
            foreach (var childrenEmployeeGroup in childrenEmployeeGroups)
                await AddEmployeeGroupAsync(client, groupViewModel.ChildGroups, childrenEmployeeGroup);
        }

        private GroupViewModel GetAllEmployeeGroupsWrapper()
        {
            return new GroupViewModel
            {
                Group = new AcsEmployeeGroup {Name = Strings.EmployeesGroupsFakeGroupName},
                ChildGroups = Groups,
                IsSelectable = false,
                CanContainEmployeesToSelect = false,
            };
        }

        private static GroupViewModel GetRoot()
        {
            return new GroupViewModel
            {
                Group = new AcsEmployeeGroup {Name = Strings.RootEmployeeGroupName},
                IsSelectable = false,
                CanContainEmployeesToSelect = false,

            };
        }

        /// <summary>
        /// Unlike the root and the wrapper, this node keeps CanContainEmployeesToSelect true, since
        /// employee selection is read from it.
        /// </summary>
        private static GroupViewModel GetAllEmployees()
        {
            return new GroupViewModel
            {
                Group = new AcsEmployeeGroup {Name = Strings.AllEmployeesGroupName},
                IsSelectable = false,
            };
        }
    }
}
