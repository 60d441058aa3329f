namespace Gardalor.Server
{
    /// <summary>The operating system a server installation is made for.</summary>
    public enum OSType
    {
        Windows,
        Linux
    }
}
