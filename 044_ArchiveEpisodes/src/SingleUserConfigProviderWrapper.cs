using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;

/// <summary>
/// Gets a user's config through the provider and keeps it: when the config received is the same as
/// the one kept (same hash), the kept object is returned, so callers see an unchanged config as the
/// same object.
/// </summary>
internal class SingleUserConfigProviderWrapper : ISingleUserConfigProvider
{
    private readonly ISingleUserConfigProvider _provider;
    private readonly SingleUserConfigHashCache _hashCache;
    private readonly SingleUserConfigCache _configCache;

    public SingleUserConfigProviderWrapper(ISingleUserConfigProvider provider, SingleUserConfigHashCache hashCache,
        SingleUserConfigCache configCache, ServerUrls serverUrls, AuthInfo authInfo)
    {
        _provider = provider;
        _hashCache = hashCache;
        _configCache = configCache;
        ServerUrls = serverUrls;
        AuthInfo = authInfo;
    }

    public ServerUrls ServerUrls { get; }

    public AuthInfo AuthInfo { get; }

    public CommonConfig GetSingleUserConfig(ClientsConfigPriority priority)
    {
        CommonConfig received = _provider.GetSingleUserConfig(priority);
        if (_hashCache.Update(received) || _configCache.CommonConfig == null)
        {
            _configCache.CommonConfig = received;
        }
        return _configCache.CommonConfig;
    }
}
