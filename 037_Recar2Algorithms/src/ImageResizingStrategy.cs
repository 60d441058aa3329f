namespace Recar2.Algorithms
{
    /// <summary>Whether a frame is resized before plates are looked for.</summary>
    public enum ImageResizingStrategy
    {
        None,
        ToPreferredPlateWidth
    }
}
