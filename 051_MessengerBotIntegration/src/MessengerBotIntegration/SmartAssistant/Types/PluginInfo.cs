using System;

namespace MessengerBotIntegration.SmartAssistant.Types
{
    /// <summary>An analyst plug-in by its id.</summary>
    public class PluginInfo
    {
        public Guid Id { get; set; }
    }
}
