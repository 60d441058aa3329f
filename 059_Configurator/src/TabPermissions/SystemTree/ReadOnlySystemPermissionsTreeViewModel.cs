using GUISDK;

namespace Configurator.TabPermissions.SystemTree
{
    /// <summary>A right in the read-only tree of the selected group, with whether the group has it.</summary>
    internal class ReadOnlySystemPermissionsTreeViewModel : TreeViewModel
    {
        public ReadOnlySystemPermissionsTreeViewModel(SystemRight systemRight, bool isGranted) : base(systemRight.Name)
        {
            ModelContent = systemRight;
            IsGranted = isGranted;
        }

        public bool IsGranted { get; }
    }
}
