namespace Gardalor.Analysis
{
    /// <summary>An object an indexing pass described (InteractiveSearchIndexesNotifyEvent); no member of it is used here.</summary>
    public interface IMotionObjectDescription
    {
    }
}
