namespace Gardalor.Analysis.SearchStructures
{
    /// <summary>The searcher an index structure fabric hands out; no member of it is used here.</summary>
    public class BlockingStructureSearcher<T>
    {
    }
}
