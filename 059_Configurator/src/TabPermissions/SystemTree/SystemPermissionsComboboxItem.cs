namespace Configurator.TabPermissions.SystemTree
{
    /// <summary>One of the choices under a right whose options exclude each other (a combobox right).</summary>
    internal class SystemPermissionsComboboxItem
    {
        public SystemPermissionsComboboxItem(SystemRight systemRight)
        {
            SystemRight = systemRight;
        }

        public SystemRight SystemRight { get; }

        public string Name => SystemRight.Name;
    }
}
