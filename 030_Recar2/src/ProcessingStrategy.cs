namespace Recar2
{
    /// <summary>How plates are looked for in a frame.</summary>
    public enum ProcessingStrategy
    {
        Base,
        PreLocalization,
        Lite
    }
}
