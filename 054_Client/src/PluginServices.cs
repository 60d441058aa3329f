using Gardalor;

/// <summary>
/// The client's services for the queue counter's client side; set by the plug-in's Initialize.
/// </summary>
internal static class PluginServices
{
    private static IMcLogger _log;

    public static void Initialize(IPluginHost host)
    {
        _log = host.GetLogManager().GetLogger("QueueCounter");
    }

    /// <summary>
    /// The host's log for this plug-in.
    /// </summary>
    public static IMcLogger GetHost()
    {
        return _log;
    }
}
