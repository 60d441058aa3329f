using Gardalor;

/// <summary>The interactive search client's log.</summary>
internal static class _VNoTG3axkYHf2Sk5cNW0MFeBC2f
{
    public static IMcLogger _R76QtZnWVhcQ2oKWLxOIml9sfEC()
    {
        return LoggerFactory.GetLogger("InteractiveSearch");
    }
}
