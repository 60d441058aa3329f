namespace InteractiveSearch.Common
{
    /// <summary>The layout of a serialized McIndex: V1 holds no class, V2 the class and the class's index.</summary>
    public enum McIndexVersion
    {
        V1Index = 1,
        V2Index = 2,
    }
}
