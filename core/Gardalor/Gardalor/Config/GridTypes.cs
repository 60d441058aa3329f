namespace Gardalor.Config
{
    /// <summary>The grid (cell layout) of a map.</summary>
    public enum GridTypes
    {
        OneByOne
    }
}
