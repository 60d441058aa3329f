namespace Gardalor.Core
{
    /// <summary>
    /// A module of the program that registers what it exports with the plug-in host; the host creates
    /// every builder of the assemblies it loads and builds it.
    /// </summary>
    public abstract class Builder
    {
        protected Builder(string exportName)
        {
            ExportName = exportName;
        }

        /// <summary>The name of what the module exports (its assembly's name).</summary>
        public string ExportName { get; }

        public void Build(IInternalPluginHost pluginHost)
        {
            CustomBuild(pluginHost);
        }

        protected abstract void CustomBuild(IInternalPluginHost pluginHost);
    }
}
