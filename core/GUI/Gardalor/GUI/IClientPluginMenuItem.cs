namespace Gardalor.GUI
{
    /// <summary>
    /// An entry a plug-in adds to the client's menu (registered with IPluginHost.RegisterClientMenuItem);
    /// shown while HasActivePlugins says so, ShowWindow opens the plug-in's window.
    /// </summary>
    public interface IClientPluginMenuItem
    {
        string Header { get; }

        /// <summary>The name of the entry's image among the client's images.</summary>
        string ImageName { get; }

        bool HasActivePlugins(IPluginClientToolSet pluginToolSet);

        void ShowWindow(IPluginClientToolSet pluginToolSet);
    }
}
