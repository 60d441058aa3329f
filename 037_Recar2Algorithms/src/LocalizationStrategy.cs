namespace Recar2.Algorithms
{
    /// <summary>How plates are looked for in a frame.</summary>
    public enum LocalizationStrategy
    {
        Base,
        PreLocalization,
        Lite
    }
}
