using System;
using Gardalor.Config;

namespace Gardalor.ActiveDirectory
{
    /// <summary>
    /// A user signed in through Active Directory: known by the full name there (domain\name).
    /// </summary>
    [Serializable, GardalorSerializable]
    public class ActiveDirectoryUser : User
    {
        public string FullUserName { get; set; }

        public ActiveDirectoryUser()
        {
        }

        /// <summary>The domain user (name@domain or domain\name) with the password the domain takes and, once found, its SID.</summary>
        public ActiveDirectoryUser(string fullUserName, string domainPassword, string objectSid = null)
        {
            FullUserName = fullUserName;
            DomainPassword = domainPassword;
            ObjectSid = objectSid;
        }

        /// <summary>The domain part of the full name (after '@', or before '\').</summary>
        public string Domain
        {
            get
            {
                string name = FullUserName ?? string.Empty;
                int at = name.IndexOf('@');
                if (at >= 0)
                    return name.Substring(at + 1);
                int slash = name.IndexOf('\\');
                return slash >= 0 ? name.Substring(0, slash) : string.Empty;
            }
        }

        /// <summary>Kept in memory only: the config's users are stored without it.</summary>
        [Newtonsoft.Json.JsonIgnore]
        public string DomainPassword { get; set; }

        public string ObjectSid { get; set; }
    }
}
