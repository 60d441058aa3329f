using System;

namespace HoneywellProWatchPlugin.Settings
{
    /// <summary>
    /// Where the Pro-Watch server's SignalR endpoint is and who signs in; equal settings share one
    /// subscription (ProWatchClientFacade), changed ones replace it.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    internal class ProWatchGeneralSettings
    {
        /// <summary>The SignalR endpoint, for example http://server:8734/signalr.</summary>
        public string ServerUrl { get; set; } = "http://127.0.0.1:8734/signalr";

        public string UserName { get; set; } = string.Empty;

        public string Password { get; set; } = string.Empty;

        public bool Equals(ProWatchGeneralSettings other)
        {
            return other != null && ServerUrl == other.ServerUrl && UserName == other.UserName && Password == other.Password;
        }
    }
}
