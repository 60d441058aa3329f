using System;

namespace Gardalor
{
    /// <summary>A plug-in class (video analyst or event processor) the server loaded.</summary>
    public class RegisteredPlugin
    {
        public RegisteredPlugin(Type pluginType)
        {
            PluginType = pluginType;
        }

        public Type PluginType { get; }
    }
}
