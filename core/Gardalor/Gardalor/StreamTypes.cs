namespace Gardalor
{
    /// <summary>
    /// The streams a camera channel gives.
    /// </summary>
    public enum StreamTypes
    {
        MainStream,
        AlternativeStream,
    }
}
