using Gardalor.Config;

/// <summary>A config a check works on.</summary>
internal class CommonConfigHolder
{
    public CommonConfigHolder(CommonConfig config)
    {
        Config = config;
    }

    public CommonConfig Config { get; }
}
