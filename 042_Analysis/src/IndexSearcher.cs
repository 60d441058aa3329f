/// <summary>The index searcher an index manager hands out; no member of it is used here.</summary>
public class IndexSearcher
{
}
