namespace Gardalor.Analysis.SearchStructures.IndexatingTree
{
    /// <summary>A node of an indexing tree (IndexNodeInfo.Children); no member of it is used here.</summary>
    public class IndexNode<T>
    {
    }
}
