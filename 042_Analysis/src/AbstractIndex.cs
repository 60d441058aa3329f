/// <summary>An object's abstract index, pushed to an index builder and read back by an index extractor; no member of it is used here.</summary>
public class AbstractIndex
{
}
