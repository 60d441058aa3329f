namespace Gardalor.Analysis.VideoAnalysts
{
    /// <summary>
    /// Whether an analyst can run on this server, as it reports it after initialization.
    /// </summary>
    public enum Supported
    {
        Supported,
        NotSupported,
        NnEngineNotInitializedError,
    }
}
