namespace Gardalor.Analysis.SearchStructures
{
    /// <summary>The saver an index structure fabric hands out; no member of it is used here.</summary>
    public class BlockingStructureSaver<T>
    {
    }
}
