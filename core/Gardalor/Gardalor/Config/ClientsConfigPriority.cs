namespace Gardalor.Config
{
    /// <summary>Which config a client asks the config storage for.</summary>
    public enum ClientsConfigPriority
    {
        Default,
        Main,
        AllUsersAllChannels,
        ChekPrimary,
        AdvancedConfig
    }
}
