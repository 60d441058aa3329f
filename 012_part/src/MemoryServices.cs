using Gardalor;
using Gardalor.Services;

/// <summary>
/// The host's services for the queue counter's analyst and counters; set by the plug-in's Initialize.
/// </summary>
internal static class MemoryServices
{
    private static IMcLogger _logger;
    private static readonly ImageOperation ImageOperation = new ImageOperation();

    public static void Initialize(IPluginHost host)
    {
        _logger = host.GetLogManager().GetLogger("QueueCounter");
    }

    public static IMcLogger GetLogger()
    {
        return _logger;
    }

    public static ImageOperation GetImageOperation()
    {
        return ImageOperation;
    }
}
