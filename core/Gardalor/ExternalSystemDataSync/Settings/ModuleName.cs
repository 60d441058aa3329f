namespace ExternalSystemDataSync.Settings
{
    /// <summary>The server's face module that synchronized persons go to.</summary>
    public enum ModuleName
    {
        Basic,
        Light,
        Complete
    }
}
