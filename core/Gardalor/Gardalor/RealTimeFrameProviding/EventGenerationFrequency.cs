namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// How often events of one type are raised, named in <see cref="EventSaveableAttribute"/>.
    /// </summary>
    public enum EventGenerationFrequency
    {
        AdhocAndFrequent,
        High,
        Low,
        Medium,
        Momental,
        NotMoreThanOncePerSecond,
        Often,
        OnceInSecond,
        OncePerSecond,
        Rare,
        Rarely,
        SensitiveEvent,
        Usual,
    }
}
