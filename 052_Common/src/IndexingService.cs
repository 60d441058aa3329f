using Gardalor.Analysis;
using InteractiveSearch.Common;

/// <summary>Reads indexes of the search's own format (McIndex).</summary>
public class IndexingService : IIndexingService
{
    public MotionObjectIndex DeserializeIndex(byte[] indexData)
    {
#pragma warning disable 618
        var index = new McIndex();
#pragma warning restore 618
        return index.Deserialize(indexData) ? index : null;
    }
}
