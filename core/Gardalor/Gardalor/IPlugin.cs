namespace Gardalor
{
    /// <summary>
    /// A plug-in class: the program's plug-in host creates it with its parameterless constructor and
    /// calls Initialize once, where it registers what it offers. Its identity is the class's Guid attribute.
    /// </summary>
    public interface IPlugin
    {
        string Name { get; }

        void Initialize(IPluginHost host);
    }
}
