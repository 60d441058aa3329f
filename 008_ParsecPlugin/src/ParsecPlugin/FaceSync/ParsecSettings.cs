using System;
using ExternalSystemDataSync.Settings;

namespace ParsecPlugin.FaceSync.Settings
{
    /// <summary>
    /// The face synchronization's connection to the Parsec integration service.
    /// </summary>
    public class ParsecSettings : ExternalSystemSettings
    {
        /// <summary>The id of Parsec among the outside systems.</summary>
        public static readonly Guid Id = new Guid("4F1C8B2D-7E3A-4D96-A05B-9C6E2F8D1B47");

        public string Address { get; set; } = "127.0.0.1";

        public int Port { get; set; } = 10101;

        public string Domain { get; set; }

        public string Login { get; set; }

        public string Password { get; set; }

        public string GetUrl()
        {
            return "http://" + Address + ":" + Port;
        }
    }
}
