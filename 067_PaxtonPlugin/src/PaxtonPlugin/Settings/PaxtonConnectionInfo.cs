namespace PaxtonPlugin.Settings
{
    /// <summary>The connection the settings dialog loads the object lists with: the general settings being edited.</summary>
    internal class PaxtonConnectionInfo
    {
        public PaxtonConnectionInfo(PaxtonGeneralSettings settings)
        {
            Settings = settings;
        }

        public PaxtonGeneralSettings Settings { get; }
    }
}
