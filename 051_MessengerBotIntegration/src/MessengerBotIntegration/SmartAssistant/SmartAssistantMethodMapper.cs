using System.Collections.Generic;

namespace MessengerBotIntegration.SmartAssistant
{
    /// <summary>The name of each assistant hub method as the hub knows it.</summary>
    public static class SmartAssistantMethodMapper
    {
        public static KeyValuePair<SmartAssistantMethod, string> GetApiMethod(SmartAssistantMethod method)
        {
            return new KeyValuePair<SmartAssistantMethod, string>(method, method.ToString());
        }
    }
}
