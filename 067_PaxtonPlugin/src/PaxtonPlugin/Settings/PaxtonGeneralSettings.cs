using System;

namespace PaxtonPlugin.Settings
{
    /// <summary>
    /// Where the Paxton server's REST API is and who signs in; the channels with equal settings share
    /// one live-event connection.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class PaxtonGeneralSettings
    {
        public string ServerPath { get; set; } = "127.0.0.1";

        public int RestServerPort { get; set; } = 8080;

        public string UserName { get; set; } = string.Empty;

        public string Password { get; set; } = string.Empty;

        public string ClientId { get; set; } = string.Empty;

        public string BaseUrl => $"http://{ServerPath}:{RestServerPort}";

        public bool Equals(PaxtonGeneralSettings other)
        {
            return other != null && ServerPath == other.ServerPath && RestServerPort == other.RestServerPort && UserName == other.UserName
                && Password == other.Password && ClientId == other.ClientId;
        }
    }
}
