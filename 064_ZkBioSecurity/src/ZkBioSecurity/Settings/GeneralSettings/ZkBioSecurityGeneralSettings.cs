/*
 * Serializable connection settings: server address, port, access token, HTTPS flag and polling
 * period, each with a default. Host and BaseHttpUrl are built from the current values on every
 * read, so changing any part changes the URL at once. Equals compares all five stored values one
 * by one.
 */
using Gardalor;
using System;
using System.Runtime.Serialization;

namespace ZkBioSecurity.Settings.GeneralSettings
{
    [Serializable]
    [GardalorSerializable]
    public class ZkBioSecurityGeneralSettings
    {
        /// <summary>
        /// OptionalField lets serialized data that lacks this field still deserialize. The
        /// initializer values apply to instances built with new.
        /// </summary>
        [field: OptionalField()]
        private string _serverPath = DefaultHostName;

        [field: OptionalField()]
        private int _httpServerPort = DefaultHttpServerPort;

        [field: OptionalField()]
        private string _accessToken = string.Empty;

        [field: OptionalField()]
        private bool _isSecureConnectionEnabled = DefaultIsSecureConnectionEnabled;

        [field: OptionalField()]
        private int _pollingPeriodMs = DefaultPollingPeriodMs;

        const string DefaultHostName = "127.0.0.1";
        const int DefaultHttpServerPort = 8098;
        const bool DefaultIsSecureConnectionEnabled = false;
        const int DefaultPollingPeriodMs = 1000;

        public string ServerPath
        {
            get { return _serverPath; }
            set { _serverPath = value; }
        }

        public int HttpServerPort
        {
            get { return _httpServerPort; }
            set { _httpServerPort = value; }
        }

        public string AccessToken
        {
            get { return _accessToken; }
            set { _accessToken = value; }
        }

        public bool IsSecureConnectionEnabled
        {
            get { return _isSecureConnectionEnabled; }
            set { _isSecureConnectionEnabled = value; }
        }

        public int PollingPeriodMs
        {
            get { return _pollingPeriodMs; }
            set { _pollingPeriodMs = value; }
        }

        public string Host => $"{ServerPath}:{HttpServerPort}";

        public string BaseHttpUrl =>
            (IsSecureConnectionEnabled ? "https" : "http") +
            "://" +
            Host;

        /// <summary>
        /// Overloads rather than overrides object.Equals. It returns false on null or on the first
        /// differing value, comparing the strings ordinally.
        /// </summary>
        public bool Equals(ZkBioSecurityGeneralSettings updatedSettings)
        {
            if (updatedSettings == null)
                return false;
            if (ServerPath != updatedSettings.ServerPath)
                return false;
            if (HttpServerPort != updatedSettings.HttpServerPort)
                return false;
            if (AccessToken != updatedSettings.AccessToken)
                return false;
            if (IsSecureConnectionEnabled != updatedSettings.IsSecureConnectionEnabled)
                return false;
            if (PollingPeriodMs != updatedSettings.PollingPeriodMs)
                return false;
            return true;
        }
    }
}
