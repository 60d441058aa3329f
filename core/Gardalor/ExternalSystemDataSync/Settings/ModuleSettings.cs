namespace ExternalSystemDataSync.Settings
{
    /// <summary>Which face module receives the synchronized persons, and the REST API account that writes to it.</summary>
    public class ModuleSettings
    {
        public ModuleSettings(string login, string password, ModuleName moduleName)
        {
            Login = login;
            Password = password;
            ModuleName = moduleName;
        }

        public static ModuleSettings DefaultSettings => new ModuleSettings(string.Empty, string.Empty, ModuleName.Basic);

        public string Login { get; set; }

        public string Password { get; set; }

        public ModuleName ModuleName { get; set; }
    }
}
