using System;
using ExternalSystemDataSync.Settings;

namespace OrionPlugin.FaceSync.Settings
{
    /// <summary>
    /// The face synchronization's connection to the Orion Pro integration module.
    /// </summary>
    public class OrionSettings : ExternalSystemSettings
    {
        /// <summary>The id of Orion Pro among the outside systems.</summary>
        public static readonly Guid SynchronizationId = new Guid("8D3E5A0C-2B71-4F6A-9C84-5E17B3D2A9F0");

        public string Address { get; set; } = "127.0.0.1";

        public int Port { get; set; } = 8090;

        public bool UseHttps { get; set; }

        public string Login { get; set; }

        public string Password { get; set; }

        public string GetUrl()
        {
            return (UseHttps ? "https://" : "http://") + Address + ":" + Port;
        }
    }
}
