namespace Gardalor.Analysis.SearchStructures
{
    /// <summary>The builder an index structure fabric hands out for building in the background; no member of it is used here.</summary>
    public class AsyncStructureBuilder<T>
    {
    }
}
