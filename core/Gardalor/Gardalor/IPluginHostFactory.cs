namespace Gardalor
{
    /// <summary>
    /// Handed to each plug-in by <see cref="IPluginHost.CreatePluginHostFabric"/>; plug-ins keep it for later use.
    /// </summary>
    public interface IPluginHostFactory
    {
    }
}
