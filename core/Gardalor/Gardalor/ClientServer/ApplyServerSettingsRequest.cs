using System;
using Gardalor.Config;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Applies new settings to a server. It carries the shape version of the settings type the sender
    /// was built with, so a server refuses settings from an outdated configurator.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class ApplyServerSettingsRequest : CommandRequest
    {
        public ApplyServerSettingsRequest(ServerUrls serverUrls, ServerSettings serverSettings, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
            ServerSettings = serverSettings;
            ServerSettingsSchemaVersion = SchemaVersionProvider.GetTypeFingerprint(typeof(ServerSettings));
        }

        public ServerSettings ServerSettings { get; set; }

        public int ServerSettingsSchemaVersion { get; set; }

        /// <summary>The user name the request is made under.</summary>
        public string Login
        {
            get { return AuthInfo == null ? null : AuthInfo.UserName; }
        }
    }
}
