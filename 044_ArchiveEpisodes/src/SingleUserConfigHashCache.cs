using Gardalor.Config;

/// <summary>The hash of the last config received.</summary>
internal class SingleUserConfigHashCache
{
    private readonly ConfigHashProvider _hashProvider;

    public SingleUserConfigHashCache(ConfigHashProvider hashProvider)
    {
        _hashProvider = hashProvider;
    }

    public string Hash { get; private set; }

    /// <summary>Stores the config's hash; true when it differs from the one stored before.</summary>
    public bool Update(CommonConfig commonConfig)
    {
        string hash = _hashProvider.GetHash(commonConfig);
        bool changed = hash != Hash;
        Hash = hash;
        return changed;
    }
}
