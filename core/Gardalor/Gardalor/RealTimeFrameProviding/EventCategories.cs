namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// The kind of an archived event: a plain event, or an alert raised by a rule.
    /// </summary>
    public enum EventCategories
    {
        None,
        NonSpecified = None,
        Simple,
        Alert,
        Latency,
        Storage,
    }
}
