using Gardalor.Config;

namespace Gardalor.ConfigProviding
{
    /// <summary>Gets the config of one user from a server's config storage.</summary>
    public interface ISingleUserConfigProvider
    {
        /// <summary>Throws ConfigProviderException when the server gives no config.</summary>
        CommonConfig GetSingleUserConfig(ClientsConfigPriority priority);
    }
}
