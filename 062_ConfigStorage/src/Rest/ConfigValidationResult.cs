/// <summary>A rule of the config that a config to save breaks.</summary>
internal class ConfigValidationResult
{
    public ConfigValidationResult(string description)
    {
        Description = description;
    }

    public string Description { get; }
}
