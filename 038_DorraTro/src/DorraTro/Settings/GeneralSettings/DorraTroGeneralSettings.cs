/*
 * Holds the connection settings for the external server, each field starting from a default, and
 * derives the host text and base URL from the address, port and secure flag. Equals compares the
 * six stored values one field at a time.
 */
using System;
using Gardalor;

namespace DorraTro.Settings.GeneralSettings
{
    [Serializable]
    [GardalorSerializable]
    public class DorraTroGeneralSettings
    {
        private const string DefaultHostName = "127.0.0.1";
        private const int DefaultHttpServerPort = 80;
        private const string DefaultUserName = "admin";
        private const bool DefaultIsSecureConnectionEnabled = false;
        /// <summary>
        /// Default period of 1000 ms, that is one second.
        /// </summary>
        private const int DefaultPollingPeriodMs = 1000;

        /// <summary>
        /// OptionalField lets serialized data that lacks this field still load. Every field below
        /// carries the same marking.
        /// </summary>
        [System.Runtime.Serialization.OptionalField]
        private string _serverPath = DefaultHostName;

        [System.Runtime.Serialization.OptionalField]
        private int _httpServerPort = DefaultHttpServerPort;

        [System.Runtime.Serialization.OptionalField]
        private string _userName = DefaultUserName;

        [System.Runtime.Serialization.OptionalField]
        private string _password = string.Empty;

        [System.Runtime.Serialization.OptionalField]
        private bool _isSecureConnectionEnabled = DefaultIsSecureConnectionEnabled;

        [System.Runtime.Serialization.OptionalField]
        private int _pollingPeriodMs = DefaultPollingPeriodMs;

        /// <summary>
        /// The port is always appended, even the default one: ServerPath "server" with port 80
        /// gives "server:80".
        /// </summary>
        public string Host => $"{ServerPath}:{HttpServerPort}";

        public string BaseHttpUrl => (IsSecureConnectionEnabled ? "https" : "http") + "://" + Host;

        public string ServerPath
        {
            get => _serverPath;
            set => _serverPath = value;
        }

        public int HttpServerPort
        {
            get => _httpServerPort;
            set => _httpServerPort = value;
        }

        public string UserName
        {
            get => _userName;
            set => _userName = value;
        }

        public string Password
        {
            get => _password;
            set => _password = value;
        }

        public bool IsSecureConnectionEnabled
        {
            get => _isSecureConnectionEnabled;
            set => _isSecureConnectionEnabled = value;
        }

        public int PollingPeriodMs
        {
            get => _pollingPeriodMs;
            set => _pollingPeriodMs = value;
        }

        /// <summary>
        /// Overloads rather than overrides object.Equals, so == and GetHashCode are unaffected.
        /// Strings are compared ordinally and case-sensitively, and a null argument gives false. A
        /// field added to the class is not compared until a line is added here.
        /// </summary>
        public bool Equals(DorraTroGeneralSettings updatedSettings)
        {
            if (updatedSettings == null) return false;

            if (ServerPath != updatedSettings.ServerPath) return false;
            if (HttpServerPort != updatedSettings.HttpServerPort) return false;
            if (UserName != updatedSettings.UserName) return false;
            if (Password != updatedSettings.Password) return false;
            if (IsSecureConnectionEnabled != updatedSettings.IsSecureConnectionEnabled) return false;
            if (PollingPeriodMs != updatedSettings.PollingPeriodMs) return false;

            return true;
        }
    }
}
