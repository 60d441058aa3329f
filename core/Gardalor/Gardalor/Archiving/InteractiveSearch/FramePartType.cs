namespace Gardalor.Archiving.InteractiveSearch
{
    /// <summary>Which objects a search looks through.</summary>
    public enum FramePartType
    {
        Motion,
        Indexator,
    }
}
