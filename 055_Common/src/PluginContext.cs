/*
 * Keeps one static logger named "MotionBlur", taken from the host in Initialize; Logger is null
 * until Initialize runs.
 */
using Gardalor;

public static class PluginContext
{
    private static IMcLogger _logger;

    // Returns plugin logger.
    public static IMcLogger Logger
    {
        get { return _logger; }
        private set { _logger = value; }
    }

    public static void Initialize(IPluginHost host)
    {
        Logger = host.GetLogManager().GetLogger("MotionBlur");
    }
}
