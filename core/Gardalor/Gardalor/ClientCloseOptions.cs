namespace Gardalor
{
    /// <summary>How the client content closes.</summary>
    public enum ClientCloseOptions
    {
        AsyncEnd
    }
}
