using Gardalor.Config.ConfigProviding;

/// <summary>Services the client's tool sets share.</summary>
internal static class ToolSetSingleton
{
    public static IServerForChannelResolver ServerForChannelResolver { get; private set; }

    public static void SetServerForChannelResolver(IServerForChannelResolver serverForChannelResolver)
    {
        ServerForChannelResolver = serverForChannelResolver;
    }
}
