using System;
using System.Collections.Generic;
using System.Linq;

namespace ParsecPlugin.Settings.GeneralSettings
{
    /// <summary>
    /// The Parsec server the event processors connect to, and the login of each domain.
    /// </summary>
    [Serializable]
    public class ParsecGeneralConnectionSettings
    {
        public string Address { get; set; } = "127.0.0.1";

        public uint Port { get; set; } = 10101;

        public List<DomainConnectionSettings> ConnectionSettingsToDomains { get; set; } = new List<DomainConnectionSettings>();

        public override bool Equals(object obj)
        {
            return obj is ParsecGeneralConnectionSettings other && other.Address == Address && other.Port == Port
                   && other.ConnectionSettingsToDomains.SequenceEqual(ConnectionSettingsToDomains);
        }

        public override int GetHashCode()
        {
            return (Address ?? string.Empty).GetHashCode() ^ (int)Port;
        }
    }
}
