namespace Gardalor.Server
{
    /// <summary>The processor architecture a server installation is made for.</summary>
    public enum Platforms
    {
        x86,
        x64
    }
}
