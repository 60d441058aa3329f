using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ConfigProviding;

/// <summary>Makes providers of a user's config on a server.</summary>
public interface ConfigProviderFactory
{
    ISingleUserConfigProvider CreateSingleUserConfigProvider(ServerUrls serverUrls, AuthInfo authInfo);
}
