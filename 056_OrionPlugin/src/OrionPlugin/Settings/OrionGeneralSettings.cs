using System;

namespace OrionPlugin.Settings
{
    /// <summary>
    /// The event processor's connection to the Orion Pro integration module: its base URL and the
    /// operator's login.
    /// </summary>
    [Serializable]
    public class OrionGeneralSettings
    {
        public string Address { get; set; } = "http://127.0.0.1:8090";

        public string Login { get; set; }

        public string Password { get; set; }
    }
}
