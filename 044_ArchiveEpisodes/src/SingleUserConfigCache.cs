using Gardalor.Config;

/// <summary>The last config received.</summary>
internal class SingleUserConfigCache
{
    public CommonConfig CommonConfig { get; set; }
}
