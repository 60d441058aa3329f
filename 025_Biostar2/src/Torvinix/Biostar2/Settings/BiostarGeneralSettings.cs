/*
 * Holds the server address, port, credentials and HTTP/HTTPS choice, and derives from them the
 * host string and base URL that ConsoleTest passes to SimpleHttpClient. Each field starts at a
 * fixed default, and Equals compares the stored values one by one.
 */
namespace Torvinix.Biostar2.Settings
{
    using Gardalor;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Biostar settings that are common to both Channel and Client plugins.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class BiostarGeneralSettings
    {
        // Optional data members set to default values.
        // When loading data from serialized file, missing data members will be set to default.
        private const string DefaultHostName = "127.0.0.1";
        private const int DefaultHttpServerPort = 80;

        private const string DefaultUserName = "admin";
        private const bool DefaultIsSecureConnectionEnabled = false;

        public string ServerPath { get => _serverPath; set => _serverPath = value; }
        public int HttpServerPort { get => _httpServerPort; set => _httpServerPort = value; }
        public string UserName { get => _userName; set => _userName = value; }
        public string Password { get => _password; set => _password = value; }
        public bool IsSecureConnectionEnabled { get => _isSecureConnectionEnabled; set { _isSecureConnectionEnabled = value; } }
        /// <summary>
        /// For ServerPath 'srv' and port 444, Host is 'srv:444'; no trimming or validation is
        /// applied.
        /// </summary>
        public string Host => $"{ServerPath}:{HttpServerPort}";
        /// <summary>
        /// The port is not adjusted for the scheme: enabling HTTPS while the port stays at the
        /// default 80 gives an https URL ending in ':80'.
        /// </summary>
        public string BaseHttpUrl => (IsSecureConnectionEnabled ? "https" : "http") + "://" + Host;

        [OptionalField]
        private string _serverPath = DefaultHostName;
        [OptionalField]
        private int _httpServerPort = DefaultHttpServerPort;
        [OptionalField]
        private string _userName = DefaultUserName;
        [OptionalField]
        private string _password = string.Empty;
        [OptionalField]
        private bool _isSecureConnectionEnabled = DefaultIsSecureConnectionEnabled;

        /// <summary>
        /// This is an overload, not an override of object.Equals, so collections and hashing still
        /// use reference equality. It returns false for null and for any difference in the five
        /// values, including a password-only change. Strings are compared case-sensitively.
        /// </summary>
        public bool Equals(BiostarGeneralSettings updatedSettings)
        {
            if (updatedSettings == null)
                return false;

            if (this.ServerPath != updatedSettings.ServerPath)
                return false;

            if (this.HttpServerPort != updatedSettings.HttpServerPort)
                return false;

            if (this.UserName != updatedSettings.UserName)
                return false;

            if (this.Password != updatedSettings.Password)
                return false;

            if (this.IsSecureConnectionEnabled != updatedSettings.IsSecureConnectionEnabled)
                return false;

            return true;
        }
    }
}
