/// <summary>
/// Marks types that expose a parameterless Flush method with no result.
/// </summary>
internal interface IFlushable
{
    void Flush();
}
