using System.Collections.Generic;

namespace MessengerBotIntegration.SmartAssistant.Types
{
    /// <summary>The analyst plug-ins the system's enabled cameras offer, as the assistant is told.</summary>
    public class PluginsConfiguration
    {
        public IEnumerable<PluginInfo> PluginsConfigurationsCollection { get; set; }
    }
}
