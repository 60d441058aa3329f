/*
 * Connection and polling settings for reaching the Lanviza server over FTP. Each value starts from
 * a default and can be set freely; no setter checks ranges or nulls. The Equals overload compares
 * all six values, so a caller can tell whether updated settings differ from the current ones.
 */
using System;

namespace Lanviza.Settings.GeneralSettings
{
    [Serializable]
    [GardalorSerializable]
    public class LanvizaGeneralSettings
    {
        /// <summary>
        /// By default the host is the local machine on port 21, the standard FTP control port.
        /// </summary>
        private const string DefaultFtpServerHostName = "127.0.0.1";
        private const int DefaultFtpServerPort = 21;
        private const string DefaultUserName = "user";
        /// <summary>
        /// The period is in milliseconds, so the default of 1000 polls once per second. No lower
        /// bound is enforced, so zero or negative values are kept as given.
        /// </summary>
        private const int DefaultPollingPeriodMs = 1000;
        private const bool DefaultIsSecureConnectionEnabled = false;

        private string _ftpServerHost = DefaultFtpServerHostName;
        private int _ftpServerPort = DefaultFtpServerPort;
        private string _userName = DefaultUserName;
        private string _password = string.Empty;
        private int _pollingPeriodMs = DefaultPollingPeriodMs;
        private bool _isSecureConnectionEnabled = DefaultIsSecureConnectionEnabled;

        public int PollingPeriodMs
        {
            get
            {
                return _pollingPeriodMs;
            }
            set
            {
                _pollingPeriodMs = value;
            }
        }

        public string FtpServerHost
        {
            get
            {
                return _ftpServerHost;
            }
            set
            {
                _ftpServerHost = value;
            }
        }

        public int FtpServerPort
        {
            get
            {
                return _ftpServerPort;
            }
            set
            {
                _ftpServerPort = value;
            }
        }

        public string UserName
        {
            get
            {
                return _userName;
            }
            set
            {
                _userName = value;
            }
        }

        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
            }
        }

        public bool IsSecureConnectionEnabled
        {
            get
            {
                return _isSecureConnectionEnabled;
            }
            set
            {
                _isSecureConnectionEnabled = value;
            }
        }

        /// <summary>
        /// This is a new overload and does not override object.Equals, so GetHashCode and == are
        /// unchanged. A null argument gives false. Strings are compared with ==, which is ordinal
        /// and case-sensitive, so "Host" and "host" count as different.
        /// </summary>
        public bool Equals(LanvizaGeneralSettings updatedSettings)
        {
            if (updatedSettings == null) return false;

            if (FtpServerHost != updatedSettings.FtpServerHost) return false;
            if (FtpServerPort != updatedSettings.FtpServerPort) return false;
            if (UserName != updatedSettings.UserName) return false;
            if (Password != updatedSettings.Password) return false;
            if (PollingPeriodMs != updatedSettings.PollingPeriodMs) return false;
            if (IsSecureConnectionEnabled != updatedSettings.IsSecureConnectionEnabled) return false;

            return true;
        }
    }
}
