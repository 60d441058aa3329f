using Gardalor;

/// <summary>The interactive search client's log.</summary>
internal static class InteractiveSearchLog
{
    public static IMcLogger GetLogger()
    {
        return LoggerFactory.GetLogger("InteractiveSearch");
    }
}
