namespace ExternalSystemDataSync.Settings
{
    /// <summary>The connection settings of one kind of outside system.</summary>
    public abstract class ExternalSystemSettings
    {
    }
}
