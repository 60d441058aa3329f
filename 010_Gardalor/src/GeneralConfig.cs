/// <summary>The program's general settings.</summary>
public class GeneralConfig
{
    /// <summary>Whether a cloud server starts from an empty config, its stored configs removed (ConfigCleanup).</summary>
    public bool ShouldHardRemoveConfigOnStart { get; set; }
}
