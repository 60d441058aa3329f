using System;

namespace ParsecPlugin.Settings.GeneralSettings
{
    /// <summary>
    /// The operator's login in one Parsec domain.
    /// </summary>
    [Serializable]
    public class DomainConnectionSettings
    {
        public DomainConnectionSettings()
        {
        }

        public DomainConnectionSettings(string domainName, string login, string password)
        {
            DomainName = domainName;
            Login = login;
            Password = password;
        }

        public string DomainName { get; set; }

        public string Login { get; set; }

        public string Password { get; set; }

        public override bool Equals(object obj)
        {
            return obj is DomainConnectionSettings other && other.DomainName == DomainName && other.Login == Login && other.Password == Password;
        }

        public override int GetHashCode()
        {
            return (DomainName ?? string.Empty).GetHashCode();
        }
    }
}
