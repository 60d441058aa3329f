using Gardalor.Config;

namespace Gardalor.GUI.Common.ClientConfig
{
    /// <summary>The configs the client's screens work with.</summary>
    public interface IClientConfigsProvider
    {
        CommonConfig CommonConfig { get; }
    }
}
