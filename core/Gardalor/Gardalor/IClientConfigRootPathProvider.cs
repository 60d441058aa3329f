namespace Gardalor
{
    /// <summary>The folder the client-side programs keep their settings in.</summary>
    public interface IClientConfigRootPathProvider
    {
        string ConfigPaths { get; }
    }
}
