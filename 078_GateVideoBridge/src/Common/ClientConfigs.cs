using Gardalor.Config;

namespace Gate.VideoBridge.Common
{
    /// <summary>
    /// The configuration the bridge works with: the one its server gave at the last connection (empty
    /// before).
    /// </summary>
    public static class ClientConfigs
    {
        public static CommonConfig ClientCmnConfig { get; set; } = new CommonConfig();
    }
}
