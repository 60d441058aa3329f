namespace Configurator.TabPermissions
{
    /// <summary>One row of the selected user's or group's info: what it is and its value.</summary>
    internal class UserInfoItemVm
    {
        public UserInfoItemVm(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public string Value { get; }
    }
}
