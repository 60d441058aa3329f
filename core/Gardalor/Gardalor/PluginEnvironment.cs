namespace Gardalor
{
    /// <summary>
    /// What the server hands an analyst for one channel when it starts it: the plug-in's stored settings.
    /// </summary>
    public class PluginEnvironment
    {
        public PluginSettings pluginSettings;
    }
}
